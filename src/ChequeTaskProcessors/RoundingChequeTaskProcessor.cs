/*
 * Guards cheque printing. Before a cheque prints, any cash payment whose sum the validator calls
 * inexact makes the processor log all payments and throw, so the cheque is not printed and the
 * exception carries the cashier's message. Non-cash payments never cause a refusal.
 */
using System;
using System.Linq;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Devices;
using Resto.Front.Api.RoundingUAPlugin.Enums;
using Resto.Front.Api.RoundingUAPlugin.Interfaces;

namespace Resto.Front.Api.RoundingUAPlugin.ChequeTaskProcessors
{
    internal class RoundingChequeTaskProcessor : IChequeTaskProcessor
    {
        private readonly IDecimalValidator _decimalValidator;
        private readonly IPluginLog _pluginLog;

        public RoundingChequeTaskProcessor(IDecimalValidator decimalValidator, IPluginLog pluginLog)
        {
            _decimalValidator = decimalValidator;
            _pluginLog = pluginLog;
        }

        /// <summary>
        /// Refuses the cheque, by throwing with the cashier's message, when a cash payment is not
        /// exact. Otherwise the cheque prints unchanged.
        /// </summary>
        public void BeforePrint(ChequeTask chequeTask)
        {
            // Any gives false for an empty payment list, so a cheque with no payments always
            // prints.
            if (!chequeTask.Payments.Any(x => x.Type.Kind == PaymentTypeKind.Cash && _decimalValidator.HasInexactFraction(x.Sum)))
                return;

            _pluginLog.Error("Cheque refused: a cash payment is not exact.", chequeTask.Payments);

            // The setting is parsed ignoring case, so "tohalf" also selects the half-unit prompt;
            // when parsing fails, roundingPrecision keeps the enum's default value.
            Enum.TryParse(Properties.Settings.Default.RoundingPrecision, true, out RoundingPrecision roundingPrecision);
            throw new InvalidOperationException(roundingPrecision == RoundingPrecision.ToHalf
                ? Resource.Resource.PleaseAdjustTheCashPayment50
                : Resource.Resource.PleaseAdjustTheCashPayment);
        }
    }
}
