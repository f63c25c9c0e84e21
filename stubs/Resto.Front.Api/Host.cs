// Stand-in for the host program's side, shared by the start program and the tests: it hands the
// plug-in its services through PluginContext, keeps what the plug-in registers until the
// registration is disposed, records and prints messages, pop-ups and log lines, publishes
// payment-screen updates and records a shutdown request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Devices;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public sealed class Host : ILog, IOperationService, INotificationService, IViewManager
    {
        private readonly Subject<(IPaymentScreenUpdatedContext, IViewManager)> _paymentScreenUpdated =
            new Subject<(IPaymentScreenUpdatedContext, IViewManager)>();

        public Host()
        {
            PluginContext.Log = this;
            PluginContext.Operations = this;
            PluginContext.Notifications = this;
            PluginContext.Host = this;
        }

        public List<IChequeTaskProcessor> ChequeTaskProcessors { get; } = new List<IChequeTaskProcessor>();
        public List<Func<IOrder, decimal>> RoundingHandlers { get; } = new List<Func<IOrder, decimal>>();
        public List<string> Messages { get; } = new List<string>();
        public List<string> Popups { get; } = new List<string>();
        public List<string> LogLines { get; } = new List<string>();
        public bool ShutdownRequested { get; internal set; }
        public bool HasPaymentScreenSubscribers => _paymentScreenUpdated.HasObservers;

        public IObservable<(IPaymentScreenUpdatedContext, IViewManager)> PaymentScreenUpdated => _paymentScreenUpdated;

        public void Info(string message) => Record(LogLines, "LOG INFO " + message);
        public void Error(string message) => Record(LogLines, "LOG ERROR " + message);
        public void Error(string message, Exception exception) => Error(message + " " + exception);

        public IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor) =>
            Register(ChequeTaskProcessors, chequeTaskProcessor);

        public IDisposable RegisterCustomRoundingHandler(Func<IOrder, decimal> roundingHandler) =>
            Register(RoundingHandlers, roundingHandler);

        public void AddNotificationMessage(string message, string source) => Record(Messages, $"NOTIFICATION ({source}) {message}");
        public void AddErrorMessage(string message, string source) => Record(Messages, $"ERROR MESSAGE ({source}) {message}");
        public void ShowErrorPopup(string message) => Record(Popups, "POP-UP " + message);

        /// <summary>
        /// Returns the difference that the registered rounding handlers add to the order's sum.
        /// </summary>
        public decimal Round(IOrder order) => RoundingHandlers.Sum(handler => handler(order));

        public void UpdatePaymentScreen(Order order) => _paymentScreenUpdated.OnNext((order, this));

        /// <summary>
        /// Returns null when the cheque printed, else the message of the processor that refused it.
        /// </summary>
        public string PrintCheque(Order order)
        {
            try
            {
                foreach (var chequeTaskProcessor in ChequeTaskProcessors.ToList())
                    chequeTaskProcessor.BeforePrint(new ChequeTask(order.Payments));
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static IDisposable Register<T>(List<T> registered, T item)
        {
            registered.Add(item);
            return Disposable.Create(() => registered.Remove(item));
        }

        private static void Record(List<string> lines, string line)
        {
            lines.Add(line);
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// An order, which is also the context of its payment screen.
    /// </summary>
    public sealed class Order : IOrder, IPaymentScreenUpdatedContext
    {
        public Order(decimal resultSum, params PaymentItem[] payments)
        {
            ResultSum = resultSum;
            Payments = payments;
        }

        public Guid Id { get; } = Guid.NewGuid();
        public int Number { get; } = 1;
        public decimal ResultSum { get; }
        public IReadOnlyList<IPaymentItem> Payments { get; }
    }

    public sealed class PaymentItem : IPaymentItem
    {
        public PaymentItem(PaymentTypeKind kind, decimal sum, string name = null)
        {
            Type = new PaymentType {Kind = kind, Name = name ?? kind.ToString()};
            Sum = sum;
        }

        public IPaymentType Type { get; }
        public decimal Sum { get; }
    }

    public sealed class PaymentType : IPaymentType
    {
        public PaymentTypeKind Kind { get; set; }
        public string Name { get; set; }
    }
}
