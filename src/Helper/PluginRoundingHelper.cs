using System;
using Resto.Front.Api.RoundingUAPlugin.Enums;
using Resto.Front.Api.RoundingUAPlugin.Interfaces;
using Resto.Front.Api.RoundingUAPlugin.Model;

namespace Resto.Front.Api.RoundingUAPlugin.Helper
{
    internal class PluginRoundingHelper : IPluginRoundingHelper
    {
        private RoundingPrecision _roundingPrecision;

        /// <summary>
        /// Reads both settings. On failure, error holds the text of each one that failed.
        /// </summary>
        public bool TryInitSettings(out string error)
        {
            var isPrecisionValid = PluginEnumHelper.GetRoundingPrecision(out _roundingPrecision, out var precisionError);
            var isModeValid = PluginEnumHelper.GetRoundingMode(out _, out var modeError);
            error = (precisionError + " " + modeError).Trim();

            return isPrecisionValid && isModeValid;
        }

        /// <summary>
        /// ToTenths rounds to a multiple of 0.10, ToHalf to a multiple of 0.50. A midpoint is
        /// rounded away from zero, as Mathematical, the only rounding mode, says.
        /// </summary>
        public RoundingResult Rounding(decimal sum)
        {
            var rounded = _roundingPrecision == RoundingPrecision.ToHalf
                ? Math.Round(sum * 2m, 0, MidpointRounding.AwayFromZero) / 2m
                : Math.Round(sum, 1, MidpointRounding.AwayFromZero);

            return new RoundingResult {Difference = rounded - sum, Rounded = rounded};
        }
    }
}
