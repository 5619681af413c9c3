using System;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using System.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.DataAccess
{
    // ReSharper disable RedundantTypeArgumentsOfMethod
    // ReSharper disable PartialTypeWithSinglePart

    /// <summary>
    /// EasyDAClient that "delegates" the event callback of item state changed subscription, i.e. instead of calling
    /// the callback method sees them, it pas them to another callback method.
    /// </summary>
    [ComVisible(false)]
    [Designable]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    public partial class DelegatingEasyDAClient : ForwardingEasyDAClient
    {
        // NOTE: The fields in this class need to be set in all constructors, if any

        #region Additional private classes -- DelegationRecord

        /* ReSharper disable AutoPropertyCanBeMadeGetOnly.Local */
        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
        // ReSharper restore AutoPropertyCanBeMadeGetOnly.Local
        private partial class DelegationRecord
        {
            #region Public members

            /// <summary>
            /// Creates a record of the caller's state and callback.
            /// </summary>
            public DelegationRecord([CanBeNull] object state, [NotNull] EasyDAItemChangedEventHandler callback)
            {
                State = state;
                Callback = callback;
            }

            /// <summary>
            /// An object passed from a client to the server when a subscription to OPC data change events is initiated,
            /// and passed back from the server to the client when the event callback is invoked.
            /// </summary>
            [CanBeNull]
            public object State { get; private set; }

            /// <summary>
            /// A method to invoke for every event from the OPC data change subscription instance.
            /// </summary>
            [NotNull]
            public EasyDAItemChangedEventHandler Callback { get; private set; }

            #endregion

            #region Invariant

            /// <summary>
            /// The State is allowed to be null because the caller's own state may be absent. It is
            /// restored unchanged, null included.
            /// </summary>
            [ContractInvariantMethod]
            protected virtual void ObjectInvariant()
            {
                // The original handler must always exist, since BaseClientCallback invokes it
                // without a further check. DelegateArguments builds a record only when the
                // callback is non-null.
                Contract.Invariant(Callback != null);
            }

            #endregion
        }

        #endregion

        #region Public methods
        
        /// <summary>
        /// Delegates the OPC data change event callback(s) in specified method arguments.
        /// </summary>
        /// <param name="itemSubscriptionArguments">Arguments to be processed.</param>
        /// <param name="baseClientCallback">A method to delegate the callback to.</param>
        /// <returns>
        /// Copy of the arguments with the callback and user state replaced.
        /// If the <paramref name="itemSubscriptionArguments"/> do not specify
        /// any callback - i.e. polling-only operation - the method returns them unchanged.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public static EasyDAItemSubscriptionArguments DelegateArguments(
            [NotNull] EasyDAItemSubscriptionArguments itemSubscriptionArguments,
            [NotNull] EasyDAItemChangedEventHandler baseClientCallback)
        {
            // Both arguments must be non-null. The result is never null, and it is either the
            // input itself or a copy.
            Contract.Requires<ArgumentNullException>(itemSubscriptionArguments != null);
            Contract.Requires<ArgumentNullException>(baseClientCallback != null);
            Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments>() != null);

            // Be friendly with polling-only signatures - unchanged arguments are returned
            var callback = itemSubscriptionArguments.Callback;
            // A null callback means a polling-only subscription. Those arguments are returned as
            // the same instance, so no DelegationRecord is created and UndelegateEventArgs also
            // passes them through.
            if (callback == null)
                return itemSubscriptionArguments;

            // Modify the callback and the state, so that we see the callbacks.
            // The error callback does not need to be replaced.
            return new EasyDAItemSubscriptionArguments(itemSubscriptionArguments)
            {
                State = new DelegationRecord(itemSubscriptionArguments.State, callback),
                Callback = baseClientCallback
            };
        }

        /// <summary>
        /// Delegates the OPC data change event callback(s) in specified method arguments.
        /// </summary>
        /// <param name="itemSubscriptionArgumentsArray">Array of arguments to be processed.</param>
        /// <param name="baseClientCallback">A method to delegate the callback to.</param>
        /// <returns>
        /// Array of copies of the arguments with the callback and user state replaced.
        /// If the <paramref name="itemSubscriptionArgumentsArray"/> do not specify
        /// any callback - i.e. polling-only operation - the method returns them unchanged.
        /// </returns>
        [NotNull]
        public static EasyDAItemSubscriptionArguments[] DelegateArgumentsArray(
            [NotNull] EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray,
            [NotNull] EasyDAItemChangedEventHandler baseClientCallback)
        {
            Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null);
            Contract.Requires<ArgumentNullException>(baseClientCallback != null);
            Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments[]>() != null);

            // The output keeps the order and length of the input. An empty array yields an empty
            // array. Each element is handled independently, so polling-only and callback entries
            // can be mixed.
            return itemSubscriptionArgumentsArray
                .Select(arguments => DelegateArguments(arguments, baseClientCallback))
                .ToArray();
        }

        /// <summary>
        /// Removes the delegation from the specified OPC data change event argument.
        /// </summary>
        /// <param name="eventArgs">Event arguments to be processed.</param>
        /// <returns>
        /// Copy of the event arguments with the delegation removed.
        /// If the <paramref name="eventArgs"/> do not specify
        /// any callback - i.e. polling-only operation - the method returns them unchanged.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public static EasyDAItemChangedEventArgs UndelegateEventArgs([NotNull] EasyDAItemChangedEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(eventArgs != null);
            // A non-null state is required only when a callback is present, because in that case
            // the state must be the DelegationRecord stored by DelegateArguments. The leading null
            // test keeps this clause from dereferencing when the first precondition already fails.
            Contract.Requires<ArgumentException>((eventArgs == null) || (eventArgs.Arguments.Callback == null) || (eventArgs.Arguments.State != null));
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs>() != null);

            // Be friendly with polling-only signatures - unchanged arguments are returned
            if (eventArgs.Arguments.Callback == null)
                return eventArgs;

            // NOTE: We have done the check on eventArgs.Arguments.State above.

            // Expose the real callback and state
            var delegationRecord = (DelegationRecord) eventArgs.Arguments.State;
            // The cast above throws InvalidCastException if the state is anything other than a
            // DelegationRecord. That happens when these event args did not come from arguments
            // produced by DelegateArguments.
            Contract.Assert(delegationRecord != null);
            return new EasyDAItemChangedEventArgs(eventArgs)
            {
                Arguments =
                {
                    State = delegationRecord.State,
                    Callback = delegationRecord.Callback
                }
            };
        }
        
        #endregion

        #region IEasyDAClient members - SRT

        /// <summary>
        /// Delegates the SubscribeItemsArray callbacks.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Delegate")]
        protected override EasyDAItemSubscriptionArguments[] Delegate(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
        {
            // The base class calls this for subscribe requests. The returned array replaces the
            // caller's arguments one for one.
            Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null);
            Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments[]>() != null);

            // A new delegate bound to this instance is created for each call. That ensures
            // notifications arrive here and are then forwarded to each subscription's own handler.
            var baseClientCallback = new EasyDAItemChangedEventHandler(BaseClientCallback);
            var result = DelegateArgumentsArray(itemSubscriptionArgumentsArray, baseClientCallback);
            return result;
        }

        /// <summary>
        /// Undelegates the callback.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override EasyDAItemChangedEventArgs Undelegate(EasyDAItemChangedEventArgs eventArgs)
        {
            // This repeats the preconditions of UndelegateEventArgs so callers of the override
            // must meet the same rules.
            Contract.Requires<ArgumentNullException>(eventArgs != null);
            Contract.Requires<ArgumentException>((eventArgs == null) || (eventArgs.Arguments.Callback == null) || (eventArgs.Arguments.State != null));
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs>() != null);

            // Remove the delegation
            var result = UndelegateEventArgs(eventArgs);
            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Static contract checking is turned off for this handler. It relies on the state being a
        /// DelegationRecord, which the checker cannot prove from the event args.
        /// </summary>
        [ContractVerification(false)]
        private void BaseClientCallback(
            [NotNull] object sender, [NotNull] EasyDAItemChangedEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null);
            Contract.Requires<ArgumentNullException>(eventArgs != null);

            // Undelegate the event sink
            eventArgs = Undelegate(eventArgs);
            // The sender passed on is this client, not the original sender.
            var callback = eventArgs.Arguments.Callback;
            // After undelegation the callback is the caller's original handler. Only subscriptions
            // that had a handler are routed here, so a null callback cannot occur on this path.
            Contract.Assert(callback != null);

            // Invoke the callback
            callback(this, eventArgs);
        }

        #endregion

        #region Invariant

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // This class adds no invariants of its own, so it defers to the base class.
            base.ObjectInvariant();
        }

        #endregion
    }
}
