/*
 * Parses the RoundingPrecision and RoundingMode string settings into their enums, ignoring case.
 * Both methods follow one pattern. On failure they log the raw setting, add a host error message
 * tagged RoundingUAPlugin, return the same text through error, and return false. On success they
 * return true with error set to an empty string.
 */
using Resto.Front.Api.RoundingUAPlugin.Enums;
using System;

namespace Resto.Front.Api.RoundingUAPlugin.Helper
{
    internal static class PluginEnumHelper
    {
        internal static bool GetRoundingPrecision(out RoundingPrecision roundingPrecision, out string error)
        {
            // error is assigned first so that a caller gets an empty string, not an unassigned
            // value, when parsing succeeds.
            error = string.Empty;
            // TryParse always assigns its out parameter, so on failure roundingPrecision holds the
            // enum's default value.
            if (!Enum.TryParse(Properties.Settings.Default.RoundingPrecision, true, out roundingPrecision))
            {
                PluginContext.Log.Error("Enum.TryParse(enumName, out RoundingPrecision), enumName is :" + Properties.Settings.Default.RoundingPrecision);
                PluginContext.Operations.AddErrorMessage($"Unknown setting value RoundingPrecision. '{Properties.Settings.Default.RoundingPrecision}' Please check and correct the setting.", "RoundingUAPlugin");
                error = $"Unknown setting value RoundingPrecision. '{Properties.Settings.Default.RoundingPrecision}' Please check and correct the setting.";

                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Follows the same flow as GetRoundingPrecision, but for the RoundingMode setting.
        /// </summary>
        internal static bool GetRoundingMode(out RoundingMode roundingMode, out string error)
        {
            error = string.Empty;
            if (!Enum.TryParse(Properties.Settings.Default.RoundingMode, true, out roundingMode))
            {
                PluginContext.Log.Error("Enum.TryParse(enumName, out RoundingMode), enumName is :" + Properties.Settings.Default.RoundingMode);
                PluginContext.Operations.AddErrorMessage($"Unknown setting value RoundingMode. '{Properties.Settings.Default.RoundingMode}' Please check and correct the setting.", "RoundingUAPlugin");
                error = $"Unknown setting value RoundingMode. '{Properties.Settings.Default.RoundingMode}' Please check and correct the setting.";
                
                return false;
            }

            return true;
        }

    }
}
