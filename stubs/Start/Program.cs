// The start program, a stand-in for the host: it starts the plug-in, runs one order through what
// the plug-in registered, and stops it. Usage: Start.exe SUM KIND:SUM[:NAME] ...
using System;
using System.Globalization;
using System.Linq;
using Resto.Front.Api.Data.Payments;

namespace Resto.Front.Api.Start
{
    /// <summary>
    /// Parses the order sum and KIND:SUM[:NAME] payments from the arguments, builds the host, then
    /// the plug-in, runs rounding, a payment-screen update and a cheque print, disposes the plug-in
    /// and counts registrations left.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: Start.exe SUM KIND:SUM[:NAME] ...   for example: 100.37 Cash:50.37 Card:50 3:10:Voucher");
                return 1;
            }

            var order = new Order(decimal.Parse(args[0], CultureInfo.InvariantCulture), args.Skip(1).Select(ParsePayment).ToArray());
            var host = new Host();
            var plugin = new RoundingUAPlugin.RoundingUAPlugin();

            var difference = host.Round(order);
            Console.WriteLine($"Rounding difference: {difference}, sum to pay: {order.ResultSum + difference}");

            host.UpdatePaymentScreen(order);
            Console.WriteLine($"Payment screen updated, pop-ups shown: {host.Popups.Count}");

            var refusal = host.PrintCheque(order);
            Console.WriteLine(refusal == null ? "Cheque printed" : "Cheque refused: " + refusal);

            plugin.Dispose();
            var left = host.ChequeTaskProcessors.Count + host.RoundingHandlers.Count + (host.HasPaymentScreenSubscribers ? 1 : 0);
            Console.WriteLine($"Plug-in stopped, registrations left: {left}, shutdown requested: {host.ShutdownRequested}");
            return 0;
        }

        private static PaymentItem ParsePayment(string arg)
        {
            var parts = arg.Split(':');
            var kind = (PaymentTypeKind)Enum.Parse(typeof(PaymentTypeKind), parts[0], true);
            return new PaymentItem(kind, decimal.Parse(parts[1], CultureInfo.InvariantCulture), parts.Length > 2 ? parts[2] : null);
        }
    }
}
