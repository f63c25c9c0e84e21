// Stand-in for the host's API assembly (Resto.Front.Api), which no registry serves: only the
// members that the plug-in calls, written from its callers. Host.cs beside it plays the host.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Devices;
using Resto.Front.Api.OperationContexts;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// The services that the host hands to the plug-in.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
        public static INotificationService Notifications { get; set; }
        internal static Host Host { get; set; }

        public static void Shutdown() => Host.ShutdownRequested = true;
    }

    public interface ILog
    {
        void Info(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor);
        /// <summary>
        /// The handler returns the difference that the host adds to the order's sum.
        /// </summary>
        IDisposable RegisterCustomRoundingHandler(Func<IOrder, decimal> roundingHandler);
        void AddNotificationMessage(string message, string source);
        void AddErrorMessage(string message, string source);
    }

    public interface INotificationService
    {
        IObservable<(IPaymentScreenUpdatedContext, IViewManager)> PaymentScreenUpdated { get; }
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId) => ModuleId = moduleId;

        public int ModuleId { get; }
    }
}

namespace Resto.Front.Api.Exceptions
{
    public class PluginSettingsException : Exception
    {
        public PluginSettingsException(string message) : base(message)
        {
        }
    }
}

namespace Resto.Front.Api.Data.Payments
{
    /// <summary>
    /// Only Cash and Card are named; the plug-in reads the kinds 3 to 9 by number.
    /// </summary>
    public enum PaymentTypeKind
    {
        Cash = 1,
        Card = 2,
    }

    public interface IPaymentType
    {
        PaymentTypeKind Kind { get; }
        string Name { get; }
    }

    public interface IPaymentItem
    {
        IPaymentType Type { get; }
        decimal Sum { get; }
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
        Guid Id { get; }
        int Number { get; }
        decimal ResultSum { get; }
        IReadOnlyList<IPaymentItem> Payments { get; }
    }
}

namespace Resto.Front.Api.OperationContexts
{
    public interface IPaymentScreenUpdatedContext
    {
        IReadOnlyList<IPaymentItem> Payments { get; }
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        void ShowErrorPopup(string message);
    }
}

namespace Resto.Front.Api.Devices
{
    /// <summary>
    /// The cheque that the host is about to print.
    /// </summary>
    public sealed class ChequeTask
    {
        public ChequeTask(IReadOnlyList<IPaymentItem> payments) => Payments = payments;

        public IReadOnlyList<IPaymentItem> Payments { get; }
    }

    /// <summary>
    /// Called before each cheque prints. When it throws, the cheque is not printed and the host
    /// shows the exception's message.
    /// </summary>
    public interface IChequeTaskProcessor
    {
        void BeforePrint(ChequeTask chequeTask);
    }
}
