/*
 * Handles payment-screen updates. Each cash payment's sum goes through the decimal validator, and
 * an error popup appears for every cash payment that fails the check. A further popup follows
 * whenever SettingsResult records a failed settings initialization. The popup text depends on the
 * order's other payments and on the RoundingPrecision setting.
 */
using System;
using System.Linq;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.RoundingUAPlugin.Enums;
using Resto.Front.Api.RoundingUAPlugin.Interfaces;
using Resto.Front.Api.RoundingUAPlugin.Model;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.RoundingUAPlugin.Helper
{
    internal class PaymentScreenUpdated : IPaymentScreenUpdated
    {
        private readonly IDecimalValidator _decimalValidator;

        public PaymentScreenUpdated(IDecimalValidator decimalValidator)
        {
            _decimalValidator = decimalValidator;
        }

        public void ScreenUpdated(IPaymentScreenUpdatedContext context, IViewManager viewManager)
        {
            // The popup appears once per failing cash payment, so two failing cash payments show
            // the same message twice.
            foreach (var cashPayment in context.Payments.Where(x => x.Type.Kind == PaymentTypeKind.Cash))
            {
                if (_decimalValidator.HasInexactFraction(cashPayment.Sum))
                {
                    var errorMessage = GetErrorMessage(context);
                    viewManager.ShowErrorPopup(errorMessage);
                }
            }

            // SettingsResult is set once in the plugin constructor, so while it holds a failure
            // this popup repeats on every screen update.
            if (!SettingsResult.IsSuccess)
            {
                viewManager.ShowErrorPopup(SettingsResult.Error);
            }
        }

        private static string GetErrorMessage(IPaymentScreenUpdatedContext context)
        {
            var bankCardPaymentsCount = context.Payments.Where(x => x.Type.Kind == PaymentTypeKind.Card).Count();
            // Any card payment in the order takes priority over the precision check, so the
            // message asks the user to finish with the card.
            if (bankCardPaymentsCount > 0)
            {
                return Resource.Resource.PleaseCompleteThisOrderUsingTheBankCard;
            }

            // If parsing fails, roundingPrecision gets the enum's default value, and that value
            // decides the message.
            Enum.TryParse(Properties.Settings.Default.RoundingPrecision, true, out RoundingPrecision roundingPrecision);
            // The .50 wording appears only under ToHalf, which matches the half-unit rule the
            // validator applies.
            if (roundingPrecision != RoundingPrecision.ToHalf)
            {
                return Resource.Resource.PleaseAdjustTheCashPayment;
            }
            return Resource.Resource.PleaseAdjustTheCashPayment50;
        }
    }
}
