namespace Resto.Front.Api.RoundingUAPlugin.Enums
{
    /// <summary>
    /// ToTenths is the default value, which a failed parse falls back to.
    /// </summary>
    internal enum RoundingPrecision
    {
        ToTenths,
        ToHalf
    }
}
