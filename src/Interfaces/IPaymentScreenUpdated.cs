/*
 * Declares a payment-screen update handler that gets the screen context and a view manager.
 */
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.RoundingUAPlugin.Interfaces
{
    internal interface IPaymentScreenUpdated
    {
        void ScreenUpdated(IPaymentScreenUpdatedContext context, IViewManager viewManager);
    }
}
