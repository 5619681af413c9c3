using System;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;


namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    ///  A dummy implementation of <see cref="IEasyAEClient"/> interface; it does not perform any actions.
    /// </summary>
    internal class DummyEasyAEClient : IEasyAEClient, IServiceProvider
    {
        #region // IServiceProvider interface

        [CanBeNull]
        public object GetService([NotNull] Type serviceType)
        {
            // The argument is checked even though no service is ever returned, so a null type is
            // reported here rather than hidden behind the null result.
            NoContract.RequiresNotNull(serviceType, "serviceType");

            // The result is always null because this client offers no services, and any lookup
            // through it finds nothing.
            return null;
        }

        #endregion

        #region // IEasyAEClient interface

        #region Parties

        /// <summary>
        /// Gets the handle ranges owned by the default client.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Int32Range> HandleRanges
        {
            get
            {
                // The result is never null, so callers can enumerate it without a null check.
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<System.Collections.Generic.IEnumerable<Int32Range>>() != null);
                // An empty sequence means this client owns no handle ranges, so no handle falls
                // inside any of its ranges.
                return System.Linq.Enumerable.Empty<Int32Range>();
            }
        }

        #endregion

        #region Descriptions

        /// <summary>
        /// None advertises no OPC technology, so callers that filter by technology find nothing to
        /// use here.
        /// </summary>
        public OpcTechnologies SupportedTechnologies { get { return OpcTechnologies.None; } }

        #endregion

        #region // Lifecycle

        public bool IsKnownEventSubscriptionHandle(int handle)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Conditions

        /// <summary>
        /// Gets condition-related data.
        /// </summary>
        /// <param name="serverDescriptor">
        /// OPC server descriptor.</param>
        /// <param name="sourceDescriptor">
        /// Source descriptor.</param>
        /// <param name="conditionName">
        /// Condition name.</param>
        /// <param name="attributes">
        /// Array of attributes to be fetched.</param>
        /// <returns></returns>
        public AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
            string conditionName, long[] attributes)
        {
            // All four arguments must be non-null. An attributes array with no elements is not
            // rejected here, only a null one.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(attributes != null, "attributes");

            throw new NotImplementedException();
        }

        /// <summary>
        /// Acknowledges a condition.
        /// </summary>
        /// <param name="serverDescriptor">
        /// OPC server descriptor.</param>
        /// <param name="sourceDescriptor">
        /// Source descriptor.</param>
        /// <param name="conditionName">
        /// Condition name.</param>
        /// <param name="activeTime">
        /// UTC active time.</param>
        /// <param name="cookie">
        /// Cookie.</param>
        /// <param name="acknowledgerId">
        /// Acknowledger identifier.</param>
        /// <param name="comment">
        /// Comment.</param>
        public void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
            string conditionName, DateTime activeTime, long cookie, string acknowledgerId, string comment)
        {
            // Every reference argument must be non-null. For the two strings only null is
            // rejected, and their contents are not checked.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
            // activeTime must carry DateTimeKind.Utc. A value of Local or Unspecified kind is
            // rejected even if its clock reading is already UTC, so convert it with
            // ToUniversalTime or SpecifyKind before calling.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentException>
                (activeTime.Kind == DateTimeKind.Utc, "The arguments activeTime must be in UTC.");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(acknowledgerId != null, "acknowledgerId");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(comment != null, "comment");

            throw new NotImplementedException();
        }

        #endregion

        #region Browsing

        /// <summary>
        /// Browses the specified location.
        /// </summary>
        /// <param name="location">
        /// Location.</param>
        /// <param name="technologies">
        /// Technologies.</param>
        /// <returns>
        /// The server browse element collection.</returns>
        public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
        {
            // Only a null location is rejected, and the technologies flags are not validated.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(location != null, "location");

            throw new NotImplementedException();
        }

        /// <summary>
        /// Browses OPC A&amp;E server nodes.
        /// </summary>
        /// <param name="serverDescriptor">
        /// OPC server descriptor.</param>
        /// <param name="parentNodeDescriptor">
        /// The parent node descriptor.</param>
        /// <param name="browseParameters">
        /// The browse parameters.</param>
        /// <returns>
        /// The OPC A&amp;E server address space node browse element collection.</returns>
        public AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, AENodeDescriptor parentNodeDescriptor, AEBrowseParameters browseParameters)
        {
            // The parent node descriptor must be non-null, so browsing always starts from an
            // explicit node descriptor.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters");

            throw new NotImplementedException();
        }

        #endregion

        #region Queries

        /// <summary>
        /// Queries the event categories.
        /// </summary>
        /// <param name="serverDescriptor">
        /// OPC server descriptor.</param>
        /// <param name="eventTypes">
        /// Event types.</param>
        /// <returns>
        /// The event category element collection.</returns>
        public AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor, AEEventType eventTypes)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>((object)eventTypes != null, "eventTypes");

            throw new NotImplementedException();
        }

        /// <summary>
        /// Queries single condition.
        /// </summary>
        /// <param name="serverDescriptor">
        /// OPC server descriptor.</param>
        /// <param name="sourceNodeDescriptor">
        /// Source node descriptor.</param>
        /// <returns>
        /// The event condition element collection.</returns>
        public AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor, AENodeDescriptor sourceNodeDescriptor)
        {
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(sourceNodeDescriptor != null, "sourceNodeDescriptor");
            // Beyond being non-null, the source node descriptor must carry a qualified name. This
            // precondition raises a general contract failure rather than ArgumentNullException.
            System.Diagnostics.Contracts.Contract.Requires(sourceNodeDescriptor == null || sourceNodeDescriptor.QualifiedName != null);

            throw new NotImplementedException();
        }

        #endregion

        #region Eventing

        /// <summary>
        /// Occurs when a new notification comes from the server.
        /// </summary>
        [field: NonSerialized]
        public event EasyAENotificationEventHandler Notification;


        /// <summary>
        /// Subscribes to an OPC server events.
        /// </summary>
        /// <param name="serverDescriptor">
        /// OPC server descriptor.</param>
        /// <param name="subscriptionParameters">
        /// Subscription parameters.</param>
        /// <param name="refreshWhenActive">
        /// <c>True</c> if refresh should be initiated automatically when the subscription is to become active.</param>
        /// <param name="callback">
        /// Method to be called when notifications arrive. If <c>null</c> is specified, the events are enqueued internally and must be pulled using one of the Pull methods.</param>
        /// <param name="state">
        /// Optional client state to be passed to the optional <paramref name="callback"/>.</param>
        /// <returns>
        /// The client-assigned handle of the subscription.</returns>
        public int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters,
            bool refreshWhenActive, EasyAENotificationEventHandler callback, Object state)
        {
            // callback and state are not checked. Per the docs, a null callback selects queued
            // delivery through the pull methods.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(subscriptionParameters != null, "subscriptionParameters");

            throw new NotImplementedException();
        }

        /// <summary>
        /// Changes an event subscription; handy for activating an inactive subscription.
        /// </summary>
        /// <param name="handle">
        /// Client handle of the subscription.</param>
        /// <param name="notificationRate">
        /// New notification rate (in milliseconds) or <c>0</c> if next event should be reported as soon as possible.</param>
        /// <param name="filter">
        /// Event filter parameters.</param>
        /// <param name="active">
        /// <c>True</c> if notifications should be enabled.</param>
        public void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
        {
            // The rate is checked before the filter, so an invalid rate is reported as
            // ArgumentOutOfRangeException even when the filter is also null. Per the docs, 0 asks
            // for the next event as soon as possible.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidNotificationRate(notificationRate), "notificationRate");
            System.Diagnostics.Contracts.Contract.Requires<ArgumentNullException>(filter != null, "filter");

            throw new NotImplementedException();
        }

        /// <summary>
        /// Refreshes a previously established event subscription.
        /// </summary>
        /// <param name="handle">
        /// Client handle of the subscription.</param>
        public void RefreshEventSubscription(int handle)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unsubscribes from an OPC server event subscription.
        /// </summary>
        /// <param name="handle">
        /// Client handle of the subscription.</param>
        public void UnsubscribeEvents(int handle)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unsubscribes from all OPC server event subscriptions.
        /// </summary>
        public void UnsubscribeAllEvents()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pulls a single notification.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// Maximum time to wait, in milliseconds, or <c>-1</c> to wait forever until a notification arrives.</param>
        /// <returns>
        /// The notification.</returns>
        public EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
        {
            // Whether a timeout is valid is decided by TimeoutUtilities.IsValidTimeout, and the
            // docs allow -1 for an unbounded wait. A failure raises ArgumentException without a
            // parameter name.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentException>(
                BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

            throw new NotImplementedException();
        }

        /// <summary>
        /// Pulls all notifications that are currently in the queue.
        /// At least one notification in the returned array will always be present.
        /// </summary>
        /// <param name="millisecondsTimeout">
        /// Maximum time to wait, in milliseconds, or <c>-1</c> to wait forever until notifications come.</param>
        /// <returns>
        /// Array of all available notifications at the time of the call.
        /// Can be <c>null</c> if timeout expired.</returns>
        public EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
        {
            // This uses the same timeout rule as PullNotification, so both pull methods accept
            // identical values.
            System.Diagnostics.Contracts.Contract.Requires<ArgumentException>(
                BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

            throw new NotImplementedException();
        }

        /// <summary>
        /// field: NonSerialized targets the compiler-generated delegate field, so handlers attached
        /// to this event are left out if the object is serialized.
        /// </summary>
        [System.ComponentModel.Description("Raised when a failure in the eventing infrastructure occurs.")]
        [field: NonSerialized]
        public event FailureEventHandler EventingFailure;

        #endregion

        #endregion
    }
}
