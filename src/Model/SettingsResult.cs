/*
 * Static outcome of settings initialization, read when the payment screen updates.
 */
namespace Resto.Front.Api.RoundingUAPlugin.Model
{
    internal static class SettingsResult
    {
        internal static bool IsSuccess { get; set; }
        
        internal static string Error { get; set; }
    }
}
