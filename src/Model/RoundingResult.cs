namespace Resto.Front.Api.RoundingUAPlugin.Model
{
    /// <summary>
    /// Difference is returned to the host, which adds it to the sum. Rounded holds the rounded sum.
    /// </summary>
    internal struct RoundingResult
    {
        internal decimal Difference { get; set; }
        internal decimal Rounded { get; set; }
    }
}
