/*
 * Declares settings loading that reports failure through an error out-parameter, and rounding of a
 * sum.
 */
using Resto.Front.Api.RoundingUAPlugin.Model;

namespace Resto.Front.Api.RoundingUAPlugin.Interfaces
{
    internal interface IPluginRoundingHelper
    {
        bool TryInitSettings(out string error);

        RoundingResult Rounding(decimal sum);
    }
}
