namespace Resto.Front.Api.RoundingUAPlugin.Enums
{
    internal enum RoundingMode
    {
        /// <summary>
        /// A midpoint is rounded away from zero.
        /// </summary>
        Mathematical
    }
}
