namespace Resto.Front.Api.RoundingUAPlugin.Model
{
    /// <summary>
    /// Result holds the difference returned to the host. Rounded holds the rounded sum.
    /// </summary>
    internal struct RoundingResult
    {
        internal decimal Result { get; set; }
        internal decimal Rounded { get; set; }
    }
}
