/*
 * Declares the check that flags a decimal sum with an inexact fraction.
 */
namespace Resto.Front.Api.RoundingUAPlugin.Interfaces
{
    internal interface IDecimalValidator
    {
        bool HasInexactFraction(decimal value);
    }
}
