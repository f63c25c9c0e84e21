/*
 * Exposes the host's PluginContext.Operations as an injectable instance property.
 */
using Resto.Front.Api.RoundingUAPlugin.Interfaces;

namespace Resto.Front.Api.RoundingUAPlugin.Helper
{
    internal class PluginOperationsWrapper
    {
        public IOperationService Operations => PluginContext.Operations;
    }
}
