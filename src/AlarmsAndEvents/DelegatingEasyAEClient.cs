namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    #region Using directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Diagnostics.Contracts;

    using JetBrains.Annotations;
    using BriviNex.BaseLib.Annotations;
    using BriviNex.BaseLib.Testing;
    using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

    #endregion

    /// <summary>
    /// Forwarding OPC AE .NET client also allowing to transparently specify subscription callback for each subscription object.
    /// </summary>
    [ComVisible(false)]
    [Designable]
    [InheritTesters(false)]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    public partial class DelegatingEasyAEClient : ForwardingEasyAEClient
    {
        /// <summary>
        /// Delegates event handler callback from wrapping event subscription arguments.
        /// </summary>
        /// <param name="eventsSubscriptionArguments">The wrapped event subscription arguments.</param>
        /// <param name="baseClientCallback">The callback to be used by the base client.</param>
        /// <returns>Event subscription arguments.</returns>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public static EasyAEEventsSubscriptionArguments DelegateArguments([NotNull] EasyAEEventsSubscriptionArguments eventsSubscriptionArguments, [NotNull] EasyAENotificationEventHandler baseClientCallback)
        {
            // Validate arguments
            Contract.Requires<ArgumentNullException>(eventsSubscriptionArguments != null, "eventsSubscriptionArguments");
            // The base client callback replaces the caller's callback on the outgoing arguments,
            // so it must exist whenever the caller's one does.
            Contract.Requires<ArgumentNullException>(baseClientCallback != null, "baseClientCallback");
            // The result is either the original arguments or a fresh copy; the input object is
            // never modified.
            Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);

            // Obtain the callback that we are intercepting
            EasyAENotificationEventHandler wrappedClientCallback = eventsSubscriptionArguments.Callback;
            // Subscriptions without a callback are passed through unchanged, so their
            // notifications carry the caller's state as is and later reach the callback-less
            // branch of UndelegateEventArgs.
            if (wrappedClientCallback == null)
                return eventsSubscriptionArguments;

            // Return a new arguments structure
            // with client callback pointing to the interceptor handler
            // and the client state packed.
            return new EasyAEEventsSubscriptionArguments(
                eventsSubscriptionArguments.ServerDescriptor,
                eventsSubscriptionArguments.SubscriptionParameters,
                eventsSubscriptionArguments.RefreshWhenActive,
                baseClientCallback,
                new DelegationRecord(eventsSubscriptionArguments.State, wrappedClientCallback));
        }

        /// <summary>
        /// Undelegates event handler callback from event subscription arguments.
        /// </summary>
        /// <param name="eventArgs">The event subscription arguments to be undelegated.</param>
        /// <returns>Undelegated arguments.</returns>
        /// <remarks>
        /// The method only extracts particular attributes in the record
        /// and creates new event arguments object from these.
        /// </remarks>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
        public static EasyAENotificationEventArgs UndelegateEventArgs([NotNull] EasyAENotificationEventArgs eventArgs)
        {
            // Validate arguments
            Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
            // Any notification that carries a callback is assumed to come from a delegated
            // subscription, so its State must hold the DelegationRecord packed at subscribe time.
            Contract.Requires<ArgumentException>((eventArgs == null) || (eventArgs.Arguments.Callback == null) || (eventArgs.Arguments.State != null));
            // The original event arguments object is left untouched; a copy is returned with the
            // caller's state and callback put back.
            Contract.Ensures(Contract.Result<EasyAENotificationEventArgs>() != null);

            // Nothing to undelegate when there is no callback
            if (eventArgs.Arguments.Callback == null)
                return eventArgs;

            // Get the delegation record
            DelegationRecord delegationRecord = (DelegationRecord) eventArgs.Arguments.State;
            // The cast fails if State is any other non-null object, so a callback must never reach
            // the base client without going through DelegateArguments.
            Contract.Assert(delegationRecord != null);

            // Create a new argument object from given argument object,
            // and returned it with properties adjusted.
            // ReSharper disable once AssignNullToNotNullAttribute
            return new EasyAENotificationEventArgs(eventArgs) { Arguments = new EasyAEEventsSubscriptionArguments(eventArgs.Arguments.ServerDescriptor, eventArgs.Arguments.SubscriptionParameters, eventArgs.Arguments.RefreshWhenActive, delegationRecord.Callback, delegationRecord.State) };
        }

        #region Overrides

        /// <summary>
        /// Delegates event handler callback from wrapping event subscription arguments.
        /// </summary>
        /// <param name="arguments">The wrapped event subscription arguments.</param>
        /// <returns>Event subscription arguments.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Delegate")]
        protected override EasyAEEventsSubscriptionArguments Delegate(EasyAEEventsSubscriptionArguments arguments)
        {
            // Validate arguments
            Contract.Requires<ArgumentNullException>(arguments != null, "arguments");
            // The returned arguments are what reaches the base client, so their callback is
            // BaseClientCallback whenever the caller supplied one.
            Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);

            // Inject our callback handler
            return DelegateArguments(arguments, BaseClientCallback);
        }

        /// <summary>
        /// Undelegates event arguments versus event arguments given by the base client.
        /// </summary>
        /// <param name="eventArgs">The event arguments provided by the base client.</param>
        /// <returns>The modified event arguments.</returns>
        /// <remarks>
        /// The method uses the information possibly supplied by the base client to distinguish
        /// between arguments provided by the base client on its own and event notifications
        /// triggered by callbacks injected. In the latter case, the
        /// callback modifies the event arguments and attaches the interception record to struct.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
        protected override EasyAENotificationEventArgs Undelegate(EasyAENotificationEventArgs eventArgs)
        {
            // Validate arguments
            Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
            // This repeats the precondition of UndelegateEventArgs so that the override states the
            // same rule as the helper it calls.
            Contract.Requires<ArgumentException>((eventArgs == null) || (eventArgs.Arguments.Callback == null) || (eventArgs.Arguments.State != null));
            Contract.Ensures(Contract.Result<EasyAENotificationEventArgs>() != null);

            // Call the auxiliary method
            return UndelegateEventArgs(eventArgs);
        }

        #endregion

        /// <summary>
        /// Performs undelegation of an notification and calls the event specified in the delegation record.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        [ContractVerification(false)]
        private void BaseClientCallback([NotNull] object sender, [NotNull] EasyAENotificationEventArgs eventArgs)
        {
            // Validate arguments
            Contract.Requires<ArgumentNullException>(sender != null, "sender");
            // Undelegate runs before the callback is read, because until then Arguments.Callback
            // is this method and State is the packed record rather than the caller's values.
            Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");

            // Restore common arguments
            eventArgs = Undelegate(eventArgs);

            // Call callback of the wrapped object
            EasyAENotificationEventHandler callback = eventArgs.Arguments.Callback;
            // The restored callback is the one captured at subscribe time, which DelegateArguments
            // only packs when it is non-null, so the notification goes back to the handler the
            // caller named.
            Contract.Assert(callback != null);
            // This instance, not the base client, is passed as sender, so handlers see the client
            // they subscribed through.
            callback(this, eventArgs);
        }

        #region Interception record structure

        /// <summary>
        /// Contains delegation details of a delegated callback.
        /// </summary>
        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
        private partial class DelegationRecord
        {
            #region Properties

            /// <summary>
            /// Gets the callback to be called when the interception process finishes.
            /// </summary>
            /// <value>The callback to be called when the interception process finishes.</value>
            [NotNull]
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            public EasyAENotificationEventHandler Callback { get; private set; }

            /// <summary>
            /// Gets the client-specified state of an event subscription.
            /// </summary>
            /// <value>The client-specified state of an event subscription.</value>
            /// <remarks>
            /// This state is provided by the client application and returned
            /// in read, write and event notification operations.
            /// It has no meaning to the class library.
            /// </remarks>
            [CanBeNull]
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            public object State { get; private set; }

            #endregion

            /// <summary>
            /// Every record is built from a callback that DelegateArguments has already checked
            /// against null, which keeps this invariant true. State may be null, because the
            /// caller's state is optional.
            /// </summary>
            [ContractInvariantMethod]
            private void ObjectInvariant()
            {
                // BaseClientCallback calls Callback without a further check, so a record must
                // never hold a null callback.
                Contract.Invariant(Callback != null);
            }
        }

        #endregion
    }
}
