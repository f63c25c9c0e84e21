using System;
using System.Collections.Specialized;
using System.Linq;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.RoundingUAPlugin.Properties;
using Xunit;
using Strings = Resto.Front.Api.RoundingUAPlugin.Resource.Resource;

namespace Resto.Front.Api.RoundingUAPlugin.Tests
{
    /// <summary>
    /// Each test starts the plug-in in the stand-in host, as the host does, with the settings it gives.
    /// </summary>
    public sealed class RoundingUAPluginTests : IDisposable
    {
        private readonly Host _host = new Host();
        private RoundingUAPlugin _plugin;

        /// <summary>
        /// All three keys are written on every call, so values set by an earlier test, or changed
        /// within one, never carry into the next start.
        /// </summary>
        private void Start(string precision = "ToTenths", bool cashOnly = true, string whitelisted = "")
        {
            Settings.Default["RoundingPrecision"] = precision;
            Settings.Default["CashOnly"] = cashOnly;
            // The whitelist is a one-item collection of non-cash payment names that CashOnly mode
            // treats like cash.
            Settings.Default["WhitelistOfNonCashPayments"] = new StringCollection {whitelisted};
            _plugin = new RoundingUAPlugin();
        }

        /// <summary>
        /// The null check covers a test whose Start threw before _plugin was assigned.
        /// </summary>
        public void Dispose() => _plugin?.Dispose();

        private static PaymentItem Cash(decimal sum) => new PaymentItem(PaymentTypeKind.Cash, sum);

        /// <summary>
        /// The raw number is cast to PaymentTypeKind so tests can build non-cash kinds; name is
        /// what the whitelist is matched against.
        /// </summary>
        private static PaymentItem Other(int kind, decimal sum, string name = null) => new PaymentItem((PaymentTypeKind)kind, sum, name);

        // Start and stop

        [Fact]
        public void StartRegistersEverythingAndStopReleasesIt()
        {
            Start();
            Assert.Contains($"NOTIFICATION (RoundingUAPlugin) {Strings.PluginStartedSuccessfully}", _host.Messages);
            Assert.Single(_host.ChequeTaskProcessors);
            Assert.Single(_host.RoundingHandlers);
            Assert.True(_host.HasPaymentScreenSubscribers);

            _plugin.Dispose();
            Assert.Empty(_host.ChequeTaskProcessors);
            Assert.Empty(_host.RoundingHandlers);
            Assert.False(_host.HasPaymentScreenSubscribers);
            // Stopping writes a final "finished" info line, after everything else the plug-in
            // logged.
            Assert.Equal("LOG INFO RoundingUAPlugin :: finished", _host.LogLines.Last());
        }

        [Fact]
        public void FailedStartIsReportedLoggedAndShutsDown()
        {
            // With notifications gone, start hits a NullReferenceException, which the plug-in
            // catches, reports, logs and answers with a shutdown request.
            PluginContext.Notifications = null;
            Start();
            Assert.Contains($"ERROR MESSAGE (RoundingUAPlugin) {Strings.PluginFailedToStart}", _host.Messages);
            Assert.Contains(_host.LogLines, line => line.StartsWith("LOG ERROR Plugin not started  ERROR System.NullReferenceException"));
            Assert.True(_host.ShutdownRequested);
        }

        // Rounding an order's total

        [Fact]
        public void RoundingHandlerRoundsTheCashPart()
        {
            Start();
            // Only the cash part rounds: 50.37 to tenths is 50.40, a difference of 0.03; the
            // kind-2 payment is left as it is.
            Assert.Equal(0.03m, _host.Round(new Order(100.37m, Cash(50.37m), Other(2, 50m))));
        }

        [Fact]
        public void CashOnlyRoundsOnlyCashOrWhitelistedPaymentsWithoutBlockingKinds()
        {
            Start(whitelisted: "Voucher");
            // A kind-3 payment next to cash stops rounding altogether, unlike kind 2 in the
            // previous test.
            Assert.Equal(0m, _host.Round(new Order(100.37m, Cash(50.37m), Other(3, 50m))));
            // A non-cash, non-whitelisted payment alone gives no rounding in CashOnly mode.
            Assert.Equal(0m, _host.Round(new Order(100.37m, Other(2, 100.37m))));
            // The payment named Voucher is whitelisted, so it rounds like cash: 10.37 to 10.40
            // gives 0.03.
            Assert.Equal(0.03m, _host.Round(new Order(100.37m, Other(2, 90m), Other(2, 10.37m, "Voucher"))));
        }

        [Fact]
        public void AllPaymentsModeRoundsTheWholeTotal()
        {
            Start(cashOnly: false);
            // With CashOnly off, the kind-3 payment no longer blocks, and 100.37 rounds to 100.40.
            Assert.Equal(0.03m, _host.Round(new Order(100.37m, Cash(50.37m), Other(3, 50m))));
        }

        [Theory]
        [InlineData("ToTenths", "12.25", "0.05")]
        [InlineData("ToHalf", "12.25", "0.25")]
        public void PrecisionsRoundAMidpointAwayFromZero(string precision, string sum, string difference)
        {
            // 12.25 is a midpoint in both cases: to tenths it becomes 12.30 (difference 0.05), and
            // to halves it becomes 12.50 (difference 0.25).
            Start(precision);
            Assert.Equal(decimal.Parse(difference), _host.Round(new Order(decimal.Parse(sum), Cash(decimal.Parse(sum)))));
        }

        [Fact]
        public void UnknownSettingIsReportedAndThePluginStillStarts()
        {
            // "Tenths" names no precision, yet start still succeeds and the rounding handler is
            // registered.
            Start("Tenths");
            Assert.Contains(_host.Messages, message => message.StartsWith("ERROR MESSAGE (RoundingUAPlugin) Unknown setting value RoundingPrecision. 'Tenths'"));
            Assert.Contains($"NOTIFICATION (RoundingUAPlugin) {Strings.PluginStartedSuccessfully}", _host.Messages);
            Assert.Single(_host.RoundingHandlers);
        }

        // Payment-screen warnings

        [Fact]
        public void PaymentScreenWarnsAboutAnInexactCashSum()
        {
            Start();
            // 12.35 is not a whole number of tenths, so the cashier is asked to adjust the cash
            // sum.
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.35m)));
            Assert.Equal(new[] {"POP-UP " + Strings.PleaseAdjustTheCashPayment}, _host.Popups);
        }

        [Fact]
        public void PaymentScreenChoosesTheMessageByPaymentsAndPrecision()
        {
            Start();
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.30m)));
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.35m), Other(2, 5m)));
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.35m), Cash(1.01m)));
            // The precision is changed between updates, in different casing, and the last expected
            // prompt is the half-unit one, so the setting is read at each update and case is
            // ignored.
            Settings.Default["RoundingPrecision"] = "toHalf";
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.50m)));
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.30m)));

            // Five updates must yield exactly these four pop-ups, in this order.
            var expected = new[] {Strings.PleaseCompleteThisOrderUsingTheBankCard, Strings.PleaseAdjustTheCashPayment,
                Strings.PleaseAdjustTheCashPayment, Strings.PleaseAdjustTheCashPayment50};
            Assert.Equal(expected.Select(message => "POP-UP " + message), _host.Popups);
        }

        [Fact]
        public void SettingsErrorIsShownAfterTheOtherPopupsOnEveryUpdate()
        {
            Start("Tenths");
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.35m)));
            // Even the exact 12.30 update shows the settings error, so it is raised on every
            // update, after any payment prompt.
            _host.UpdatePaymentScreen(new Order(10m, Cash(12.30m)));

            var settingsError = "POP-UP Unknown setting value RoundingPrecision. 'Tenths' Please check and correct the setting.";
            Assert.Equal(new[] {"POP-UP " + Strings.PleaseAdjustTheCashPayment, settingsError, settingsError}, _host.Popups);
        }

        // Cheque checks

        [Fact]
        public void ChequeWithAnInexactCashSumIsRefusedAndLogged()
        {
            Start();
            // An exact cash sum and an inexact non-cash sum both print, which the host reports as
            // null.
            Assert.Null(_host.PrintCheque(new Order(20.3m, Cash(20.30m))));
            Assert.Null(_host.PrintCheque(new Order(20.35m, Other(2, 20.35m))));
            Assert.Equal(Strings.PleaseAdjustTheCashPayment, _host.PrintCheque(new Order(20.35m, Cash(20.35m))));

            // Only the refused cheque logs an error; the line carries the caller file and function
            // from the log's caller attributes and the serialized payment data.
            var logLine = _host.LogLines.Single(line => line.StartsWith("LOG ERROR"));
            Assert.StartsWith("LOG ERROR (File:RoundingChequeTaskProcessor.cs , line ", logLine);
            Assert.Contains("Function:: BeforePrint :: ", logLine);
            Assert.Contains("\"Sum\": 20.35", logLine);
        }

        [Fact]
        public void ChequeRefusalUnderToHalfAsksForHalves()
        {
            // The lowercase "tohalf" is accepted: 12.50 is whole halves and prints, while 12.30 is
            // refused with the half-unit prompt.
            Start("tohalf");
            Assert.Null(_host.PrintCheque(new Order(12.5m, Cash(12.50m))));
            Assert.Equal(Strings.PleaseAdjustTheCashPayment50, _host.PrintCheque(new Order(12.3m, Cash(12.30m))));
        }
    }
}
