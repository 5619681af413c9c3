using System;
using System.Diagnostics;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;


namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// An BriviNex.EasyOpc client that is able to pull notifications after they are enqueued.
    /// </summary>
    /// <remarks>
    /// <p><strong>Threading:</strong> Objects of this class are <b>not</b> thread-safe for modification (for example, setting of property values), but are thread-safe for using at the same time from multiple threads.</p>
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(false)]
    [BriviNex.BaseLib.Annotations.DesignableAttribute(false)]
    [BriviNex.BaseLib.Testing.InheritTestersAttribute(false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Enqueuing")]
    public partial class EnqueuingEasyAEClient : DelegatingEasyAEClient, IEasyAEClientEnqueuing
    {
        #region Constants

        /// <summary>
        /// Capacity of event pull queue for notifications.
        /// </summary>
        public const int DefaultPullNotificationQueueCapacity = 0;

        #endregion

        #region Private Fields

        /// <summary>
        /// The object invariant requires this field to be non-null, and readonly keeps it from
        /// being replaced after construction.
        /// </summary>
        [NotNull]
        private readonly BriviNex.BaseLib.Algorithms.Enqueuer<EasyAENotificationEventArgs>
            _notificationEnqueuer;

        private int _pullNotificationQueueCapacity;

        #endregion


        /// <summary>
        /// Pulls all notifications that are currently in the queue.
        /// At least one notification in the returned array will always be present.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// Maximum time to wait, in milliseconds, or <c>-1</c> to wait forever until notifications come.</param>
        /// <returns>
        /// Array of all available notifications at the time of the call.
        /// Can be <c>null</c> if timeout expired.</returns>
        public override EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentException>(
                BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
            // Postcondition: the result is either null, meaning the timeout expired, or an array
            // in which no element is null.
            System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<EasyAENotificationEventArgs[]>() == null ||
                System.Diagnostics.Contracts.Contract.ForAll(System.Diagnostics.Contracts.Contract.Result<EasyAENotificationEventArgs[]>(), obj => obj != null));

            EasyAENotificationEventArgs[] result;
            // The wait and the draining of the queue happen inside the enqueuer, and this method
            // adds no locking of its own.
            result = _notificationEnqueuer.PullMultiple(millisecondsTimeout);

            return result;
        }


        /// <summary>
        /// Pulls a single notification.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// Maximum time to wait, in milliseconds, or <c>-1</c> to wait forever until a notification arrives.</param>
        /// <returns>
        /// The notification.</returns>
        public override EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentException>(
                BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

            EasyAENotificationEventArgs result;
            // This waits up to millisecondsTimeout inside the enqueuer. Per the docs, -1 waits
            // until a notification arrives.
            result = _notificationEnqueuer.Pull(millisecondsTimeout);

            return result;
        }

        /// <summary>
        /// Capacity of event pull queue for notifications.
        /// </summary>
        /// <value>
        /// Event notification queue capacity.</value>
        /// <remarks>
        /// If <c>0</c> (default) is specified, the notification queue will be unlimited in size.</remarks>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [BriviNex.BaseLib.Testing.ValidValueAttribute(0)]
        [BriviNex.BaseLib.Testing.ValidValueAttribute(1)]
        [BriviNex.BaseLib.Testing.ValidValueAttribute(2222)]
        [BriviNex.BaseLib.Testing.ValidValueAttribute(33333333)]
        [BriviNex.BaseLib.Testing.ValidValueAttribute(int.MaxValue)]
        [BriviNex.BaseLib.Testing.InvalidValueAttribute(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.InvalidValueAttribute(-1, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
        [System.ComponentModel.DefaultValue(DefaultPullNotificationQueueCapacity)]
        [System.ComponentModel.Description("Capacity of the event pull queue for notifications.")]
        public int PullNotificationQueueCapacity
        {
            get
            {
                // This holds because the setter rejects negatives and the object invariant
                // requires the field to be at least 0.
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<int>() >= 0);
                int result = _pullNotificationQueueCapacity;
                return result;
            }
            set
            {
                // Negative capacities such as -1 or int.MinValue throw
                // ArgumentOutOfRangeException. 0 means unlimited, and int.MaxValue is accepted.
                System.Diagnostics.Contracts.Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

                // This is a plain field write with no synchronization, which is why the class
                // remarks call modification not thread-safe.
                _pullNotificationQueueCapacity = value;
            }
        }

        /// <summary>
        /// Gets object of the specified type.
        /// </summary>
        /// <param name="serviceType">
        /// The type of service object to get.</param>
        /// <returns>
        /// Object of the specified type, or <c>null</c> if no such service is available.</returns>
        protected override object GetService(Type serviceType)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

            // Do we intercept this type?
            object result;
            // Only the enqueuing interface is answered by this wrapper itself, so callers get this
            // object's pull queue. Every other service type is passed to the underlying client.
            if (serviceType == typeof(IEasyAEClientEnqueuing))
            {
                result = this;
            }
            else
            {
                // Delegate to the underlying client
                result = base.GetService(serviceType);
            }

            return result;
        }

        private void BaseClientOnNotification([NotNull] object sender, [NotNull] EasyAENotificationEventArgs notificationEventArgs)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(sender != null, "sender");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(notificationEventArgs != null, "notificationEventArgs");

            // Every notification passed to this handler is queued for later Pull or PullMultiple
            // calls.
            _notificationEnqueuer.Push(notificationEventArgs);
        }

        private void NotificationEnqueuerOnOverflow([NotNull] object sender, [NotNull] EventArgs eventArgs)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(sender != null, "sender");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
        }

        private void NotificationEnqueuerOnOverflowClearing([NotNull] object sender, [NotNull] EventArgs eventArgs)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(sender != null, "sender");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
        }

        private int OnGetPullNotificationQueueCapacity()
        {
            // This reads through the public property, so it returns the same non-negative value
            // that callers see.
            int result = PullNotificationQueueCapacity;
            return result;
        }

        #region Object Invariant

        /// <summary>
        /// Because of Conditional, calls to this method are removed unless CONTRACTS_FULL is
        /// defined, so the invariants are checked only in contract-enabled builds.
        /// </summary>
        [Conditional("CONTRACTS_FULL")]
        [System.Diagnostics.Contracts.ContractInvariantMethod]
        private void ObjectInvariant()
        {
            System.Diagnostics.Contracts.Contract.Invariant(_notificationEnqueuer != null);
            System.Diagnostics.Contracts.Contract.Invariant(_pullNotificationQueueCapacity >= 0);
        }

        #endregion

    }
}
