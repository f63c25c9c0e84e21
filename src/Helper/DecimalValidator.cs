/*
 * Decides whether a sum has a fraction that the configured rounding precision does not allow,
 * reading the RoundingPrecision setting again on every call.
 */
using System;
using Resto.Front.Api.RoundingUAPlugin.Enums;
using Resto.Front.Api.RoundingUAPlugin.Interfaces;

namespace Resto.Front.Api.RoundingUAPlugin.Helper
{
    internal class DecimalValidator : IDecimalValidator
    {
        public bool HasInexactFraction(decimal value)
        {
            var fraction = value % 1.0m;
            // This parse ignores case, as startup validation does. On failure, roundingPrecision is the enum's default value.
            Enum.TryParse(Properties.Settings.Default.RoundingPrecision, true, out RoundingPrecision roundingPrecision);
            // Under ToHalf, only whole amounts and .50 pass: 7.50 returns false and 7.25 returns
            // true.
            if (roundingPrecision == RoundingPrecision.ToHalf)
            {
                if (fraction == 0m)
                {
                    return false;
                }

                if (fraction == 0.50m)
                {
                    return false;
                }

                return true;
            }
            
            // Every other precision accepts whole tenths only: 12.30 gives 30 % 10 = 0, so false;
            // 12.35 gives 35 % 10 = 5, so true.
            return (fraction * 100m) % 10m != 0m;
        }
    }
}
