/*
 * Plugin entry point. The constructor builds a DI container, stores the outcome of settings
 * initialization in SettingsResult, and then registers a cheque task processor, a payment-screen
 * subscription and a custom rounding handler. Each registration goes onto a stack that Dispose
 * unwinds. The rounding handler returns only the difference that the host adds to the order sum.
 * Any startup exception adds an error message and shuts the plugin down.
 */
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.Devices;
using Resto.Front.Api.RoundingUAPlugin.Helper;
using Resto.Front.Api.RoundingUAPlugin.Interfaces;
using Resto.Front.Api.RoundingUAPlugin.Model;
using Resto.Front.Api.RoundingUAPlugin.ChequeTaskProcessors;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.RoundingUAPlugin
{
    [PluginLicenseModuleId(21055501)]
    public sealed class RoundingUAPlugin : IFrontPlugin
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IPluginRoundingHelper _pluginRoundingHelper;
        private readonly IPaymentScreenUpdated _paymentScreenUpdated;
        
        /// <summary>
        /// Names are compared exactly with payment type names, and a missing collection becomes an
        /// empty sequence, so no payment is whitelisted.
        /// </summary>
        private readonly IEnumerable<string> _whitelistOfNonCashPayments =
            Properties.Settings.Default.WhitelistOfNonCashPayments?.Cast<string>() ?? Array.Empty<string>();
        
        private readonly IServiceCollection _services = new ServiceCollection();
        /// <summary>
        /// A stack makes Dispose release the registrations in the reverse order of their creation.
        /// </summary>
        private readonly Stack<IDisposable> _subscriptions = new Stack<IDisposable>();
        
        public RoundingUAPlugin()
        {
            PluginContext.Log.Info("RoundingUAPlugin:: Start");

            try
            {
                if (!IsLicenseValid())
                    throw new PluginSettingsException("DeveloperLicenseIsNotSupported");

                ConfigureService(_services);
                _serviceProvider = _services.BuildServiceProvider();

                _pluginRoundingHelper = _serviceProvider.GetRequiredService<IPluginRoundingHelper>();
                _paymentScreenUpdated = _serviceProvider.GetRequiredService<IPaymentScreenUpdated>();
                
                // A settings failure does not stop startup; the result is stored so that the
                // payment-screen handler can show its error.
                SettingsResult.IsSuccess = _pluginRoundingHelper.TryInitSettings(out var error);
                SettingsResult.Error = error;

                var chequeTaskProcessor = _serviceProvider.GetRequiredService<IChequeTaskProcessor>();
                _subscriptions.Push(PluginContext.Operations.RegisterChequeTaskProcessor(chequeTaskProcessor));

                // The notification delivers a tuple holding the screen context and the view
                // manager.
                _subscriptions.Push(PluginContext.Notifications.PaymentScreenUpdated.Subscribe(vArg => _paymentScreenUpdated.ScreenUpdated(vArg.Item1, vArg.Item2)));
                _subscriptions.Push(PluginContext.Operations.RegisterCustomRoundingHandler(RegisterCustomRoundingHandler));

                PluginContext.Operations.AddNotificationMessage(Resource.Resource.PluginStartedSuccessfully ?? "", "RoundingUAPlugin");
            }
            catch (Exception ex)
            {
                // Registrations pushed before the exception stay on the stack, and Dispose
                // releases them.
                PluginContext.Operations.AddErrorMessage(Resource.Resource.PluginFailedToStart ?? "", "RoundingUAPlugin");

                PluginContext.Log.Error("Plugin not started  ERROR", ex);
                PluginContext.Shutdown();
            }

            PluginContext.Log.Info("RoundingUAPlugin :: started");
        }

        private bool IsLicenseValid()
        {
            return true;
        }

        private void ConfigureService(IServiceCollection service)
        {
            // Every service is a singleton, so each resolve returns the same instance for the
            // container's lifetime.
            service.AddSingleton<IChequeTaskProcessor, RoundingChequeTaskProcessor>();
            service.AddSingleton<IPaymentScreenUpdated, PaymentScreenUpdated>();
            service.AddSingleton<IPluginRoundingHelper, PluginRoundingHelper>();
            service.AddSingleton<IDecimalValidator, DecimalValidator>();
            service.AddSingleton<PluginOperationsWrapper>();
            service.AddSingleton<IPluginLog, PluginLog>();
        }

        private decimal RegisterCustomRoundingHandler(IOrder order)
        {
            // Difference starts at zero, so any path that skips rounding returns 0 and leaves the
            // order sum unchanged.
            var rounding = new RoundingResult {Difference = 0, Rounded = 0};

            if (Properties.Settings.Default.DebugMode)
                PluginContext.Log.Info($"RegisterCustomRoundingHandler :: CashOnly = {Properties.Settings.Default.CashOnly}.");

            if (Properties.Settings.Default.CashOnly)
            {
                // Rounding happens only when no payment has any of the seven kinds listed by
                // number, and either some payment is cash or any payment in the order carries a
                // whitelisted name.
                if (!order.Payments.Any(p => p.Type.Kind == (PaymentTypeKind)3 ||
                                             p.Type.Kind == (PaymentTypeKind)6 ||
                                             p.Type.Kind == (PaymentTypeKind)8 ||
                                             p.Type.Kind == (PaymentTypeKind)7 ||
                                             p.Type.Kind == (PaymentTypeKind)9 ||
                                             p.Type.Kind == (PaymentTypeKind)5 ||
                                             p.Type.Kind == (PaymentTypeKind)4) 
                    && order.Payments.Any(p => p.Type.Kind == PaymentTypeKind.Cash || IsWhitelistNonCash(order.Payments)))
                { //Если присутствует наличная или whitelist безналичная
                    // For example, a ResultSum of 105.37 with a 50.00 payment that is neither cash
                    // nor whitelisted rounds only 55.37, and the 50.00 stays exact.
                    decimal sumWithoutCash = order.Payments.Where(x => x.Type.Kind != PaymentTypeKind.Cash && !IsWhitelistNonCash(new[] {x})).Sum(x => x.Sum);
                    // The difference is computed on the cash-and-whitelist part alone, but it is
                    // returned as the adjustment for the whole order.
                    rounding = _pluginRoundingHelper.Rounding(order.ResultSum - sumWithoutCash);
                    
                    if (Properties.Settings.Default.DebugMode)
                        PluginContext.Log.Info($"RegisterCustomRoundingHandler (Cash only) :: Order No. {order.Number} ({order.Id}) ResultSum: {order.ResultSum} / ResultSum after rounding: {rounding.Rounded} / Difference : {rounding.Difference} .");
                }
                else
                {
                    if (Properties.Settings.Default.DebugMode)
                        PluginContext.Log.Info($"RegisterCustomRoundingHandler (Cash only) :: Order No. {order.Number} ({order.Id}) ResultSum: {order.ResultSum}. Disable rounding. No cash or mixed payment.");
                }
            }
            else
            {
                // Without CashOnly, the full result sum of every order is rounded whatever its
                // payment types.
                rounding = _pluginRoundingHelper.Rounding(order.ResultSum);
                if (Properties.Settings.Default.DebugMode)
                    PluginContext.Log.Info($"RegisterCustomRoundingHandler (All payments) :: Order No. {order.Number} ({order.Id}) ResultSum: {order.ResultSum} / ResultSum after rounding: {rounding.Rounded} / Difference : {rounding.Difference} .");
            }

            return rounding.Difference;
        }

        private bool IsWhitelistNonCash(IReadOnlyList<IPaymentItem> payments)
        {
            // Returns true when any payment's type name equals a whitelist entry; string ==
            // compares ordinally and is case-sensitive.
            if (payments.Any(paymentItem => _whitelistOfNonCashPayments.Any(nonCashPaymentName => nonCashPaymentName == paymentItem.Type.Name)))
            {
                return true;
            }

            return false;
        }
        
        public void Dispose()
        {
            // Each registration is disposed on its own, and a RemotingException from one is
            // swallowed so that the rest are still released.
            while (_subscriptions.Any())
            {
                var disposable = _subscriptions.Pop();

                try
                {
                    disposable.Dispose();
                }
                catch (RemotingException)
                {
                    //ignored
                }
            }    
            
            PluginContext.Log.Info("RoundingUAPlugin :: finished");
        }
    }
}
