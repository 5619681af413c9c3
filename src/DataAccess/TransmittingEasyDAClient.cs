using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;

using JetBrains.Annotations;

using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Identification;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;

using BriviNex.EasyOpc.DataAccess.OperationModel;


namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
/// Transmits an easy DA
/// client and implements some missing features.
/// </summary>
[ComVisible(false)]
[Designable(false)]
[InheritTesters(false)]
public class TransmittingEasyDAClient : ForwardingEasyDAClient
{
    /// <summary>
    /// Local record of item subscriptions request reference.
    /// </summary>
    private struct ReferenceRecord
    {
        #region Construction
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReferenceRecord([CanBeNull] object state, [CanBeNull] EasyDAItemChangedEventHandler callback)
        {
            // Either field may be null, but SendArguments only creates a record when at least one
            // of them is set.
            State = state;
            Callback = callback;
        }
        #endregion // Construction

        /// <summary>
        /// Gets state parameter.
        /// </summary>
        [CanBeNull]
        public object State { get; }

        /// <summary>
        /// Asynchronous callback.
        /// </summary>
        [CanBeNull]
        public EasyDAItemChangedEventHandler Callback { get; }
    }


    /// <summary>
    /// Cookie manager for reference.
    /// </summary>
    [NotNull]
    private readonly CookieManager _referenceCookieManager = new CookieManager();

    /// <summary>
    /// Local record of item subscription requests.
    /// </summary>
    [NotNull]
    private readonly Dictionary<long, ReferenceRecord> _referenceDictionary =
        new Dictionary<long, ReferenceRecord>();

    /// <summary>
    /// Reference cookies of the item subscriptions, by their handles.
    /// </summary>
    [NotNull]
    private readonly Dictionary<int, long> _cookieDictionary = new Dictionary<int, long>();

    /// <summary>
    /// Synchronization object.
    /// </summary>
    [NotNull]
    private readonly object _synchronize = new object();


    #region ForwardingEasyDAClient overrides
    // Reading multiple items

    /// <summary>
    /// For each item, reads value, timestamp, and quality.
    /// </summary>
    /// <param name="argumentsArray">An array of arguments to the request.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
    {
        // Each element must be non-null because the query below reads its State. The result is
        // mapped back to the arguments by index, so the wrapped client must return one result per
        // argument in the same order.
        Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
        // The null test on the whole array keeps this contract from throwing on its own when the
        // first one has already failed.
        Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray,
            elem => elem != null), "Null element in argumentsArray.");
        Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
        Contract.Ensures((Contract.Result<DAVtqResult[]>() == null) ||
            (Contract.Result<DAVtqResult[]>().Length == argumentsArray.Length));
        Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), item => item != null));

        // Filter out the State parameters
        DAReadItemArguments[] argumentsArrayToSend = (from arguments in argumentsArray select
            arguments.State == null ? arguments : new DAReadItemArguments(arguments) { State = null} ).ToArray();

        // Read the data
        DAVtqResult[] result = base.ReadMultipleItems(argumentsArrayToSend);

        // Transfer the results back to the arguments
        for (int index = 0; index < result.Length; index++)
            result[index].State = argumentsArray[index].State;

        // Return
        return result;
    }

    /// <summary>
    /// For each item, reads value only.
    /// </summary>
    /// <param name="argumentsArray">An array of arguments to the request.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
    {
        // Same pattern as ReadMultipleItems: State is stripped before the call and put back by
        // index afterwards.
        Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
        Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray,
            elem => elem != null), "Null element in argumentsArray.");
        Contract.Ensures(Contract.Result<ValueResult[]>() != null);
        Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
            (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
        Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), item => item != null));

        // Filter out the State parameters
        DAReadItemArguments[] argumentsArrayToSend = (from arguments in argumentsArray select
            arguments.State == null ? arguments : new DAReadItemArguments(arguments) { State = null} ).ToArray();

        // Read the data
        ValueResult[] result = base.ReadMultipleItemValues(argumentsArrayToSend);

        // Transfer the results back to the arguments
        for (int index = 0; index < result.Length; index++)
            result[index].State = argumentsArray[index].State;

        // Return
        return result;
    }

    /// <summary>
    /// Reads a property value for each property of each item.
    /// </summary>
    /// <param name="argumentsArray">An array of arguments to the request.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
    {
        // Same pattern as ReadMultipleItems: State is stripped before the call and put back by
        // index afterwards.
        Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
        Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray,
            elem => elem != null), "Null element in argumentsArray.");
        Contract.Ensures(Contract.Result<ValueResult[]>() != null);
        Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
            (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
        Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), item => item != null));

        // Filter out the State parameters
        DAPropertyArguments[] argumentsArrayToSend = (from arguments in argumentsArray select
            arguments.State == null ? arguments : new DAPropertyArguments(arguments) { State = null} ).ToArray();

        // Read the data
        ValueResult[] result = base.GetMultiplePropertyValues(argumentsArrayToSend);

        // Transfer the results back to the arguments
        for (int index = 0; index < result.Length; index++)
            result[index].State = argumentsArray[index].State;

        // Return
        return result;
    }

    // Writing multiple items

    /// <summary>
    /// For each item, writes value and/or timestamp and/or quality.
    /// </summary>
    /// <param name="argumentsArray">An array of arguments to the request.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
    {
        // State is stripped before the write so it never reaches the wrapped client. It is then
        // copied back into each result by position.
        Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
        Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray,
            elem => elem != null), "Null element in argumentsArray.");
        Contract.Ensures(Contract.Result<OperationResult[]>() != null);
        Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
            (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
        Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), item => item != null));

        // Filter out the State parameters
        DAItemVtqArguments[] argumentsArrayToSend = (from arguments in argumentsArray select
            arguments.State == null ? arguments : new DAItemVtqArguments(arguments) { State = null} ).ToArray();

        // Write the data
        OperationResult[] result = base.WriteMultipleItems(argumentsArrayToSend);

        // Transfer the results back to the arguments
        for (int index = 0; index < result.Length; index++)
            result[index].State = argumentsArray[index].State;

        // Return
        return result;
    }

    /// <summary>
    /// For each item, writes value only.
    /// </summary>
    /// <param name="argumentsArray">An array of arguments to the request.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
    {
        // State is stripped before the write so it never reaches the wrapped client. It is then
        // copied back into each result by position.
        Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
        Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray,
            elem => elem != null), "Null element in argumentsArray.");
        Contract.Ensures(Contract.Result<OperationResult[]>() != null);
        Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
            (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
        Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), item => item != null));

        // Filter out the State parameters
        DAItemValueArguments[] argumentsArrayToSend = (from arguments in argumentsArray select
            arguments.State == null ? arguments : new DAItemValueArguments(arguments) { State = null} ).ToArray();

        // Write the data
        OperationResult[] result = base.WriteMultipleItemValues(argumentsArrayToSend);

        // Transfer the results back to the arguments
        for (int index = 0; index < result.Length; index++)
            result[index].State = argumentsArray[index].State;

        // Return
        return result;
    }

    // Subscribing

    /// <summary>
    /// Subscribes to multiple items. An asynchronous callback can optionally be specified for each parameter
    /// set separately, or a default callback can be specified for all parameter sets at once.
    /// </summary>
    /// <param name="itemSubscriptionArgumentsArray">An array of arguments to the request.</param>
    /// <returns>
    /// An array of cookies associated with the subscribed items that can subsequently be used to identify the items
    /// in a callback.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
    {
        // Every element needs its State and Callback replaced locally before forwarding, so null
        // elements are rejected here.
        Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null,
            nameof(itemSubscriptionArgumentsArray));
        Contract.Requires<ArgumentException>((itemSubscriptionArgumentsArray == null) ||
            Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null),
            "Null element in itemSubscriptionArgumentsArray.");
        Contract.Ensures((Contract.Result<int[]>() == null) ||
            (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));
        Contract.Ensures(Contract.Result<int[]>() != null);

        // Send data to target, get the result
        EasyDAItemSubscriptionArguments[] argumentsArrayToSend = SendArgumentsArray(itemSubscriptionArgumentsArray);
        int[] result = base.SubscribeMultipleItems(argumentsArrayToSend);
        lock (_synchronize)
            for (int index = 0; index < result.Length; index++)
                if (argumentsArrayToSend[index].State is long referenceCookie)
                    _cookieDictionary[result[index]] = referenceCookie;

        // Return
        return result;
    }

    /// <summary>
    /// Unsubscribe all items specified by handles.
    /// </summary>
    /// <param name="handlesToUnsubscribe">Handles of the items.</param>
    public override void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
    {
        // The sequence is materialised once because it is used twice, once by the wrapped client
        // and once for local removal. A lazy sequence would otherwise run twice and could give
        // different handles.
        Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null, nameof(handlesToUnsubscribe));

        // Convert it to a list first 
        IList<int> handlesToUnsubscribeList = handlesToUnsubscribe.ToList();

        // Perform operation on contained EasyDAClient
        base.UnsubscribeMultipleItems(handlesToUnsubscribeList);

        // Remove the states locally
        lock (_synchronize)
        {
            // Records are removed only after the wrapped client has unsubscribed. A notification
            // already pulled for one of these handles may still find its record. One arriving
            // later finds nothing and is dropped. Handles whose subscription carried no state or
            // callback never got a record.
            foreach (int handle in handlesToUnsubscribeList)
                if (_cookieDictionary.TryGetValue(handle, out long cookie) && _cookieDictionary.Remove(handle))
                    _referenceDictionary.RemoveExisting(cookie);
        }
    }

    /// <summary>
    /// Unsubscribes all items.
    /// </summary>
    public override void UnsubscribeAllItems()
    {
        // Perform operation on contained EasyDAClient
        base.UnsubscribeAllItems();

        // Remove the states locally
        lock (_synchronize)
        {
            _referenceDictionary.Clear();
            _cookieDictionary.Clear();
        }
    }
    #endregion // ForwardingEasyDAClient overrides

    #region FeaturingEasyDAClient Protected Overrides
    /// <summary>
    /// Pulls a notification about an item change, restoring the locally kept state and callback.
    /// </summary>
    /// <param name="millisecondsTimeout">The amount of time, in milliseconds, to wait.
    /// A value of -1 specifies an infinite wait.</param>
    /// <returns>The processed event arguments, or null if there is none or it has been discarded.</returns>
    public override EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
    {
        // The wrapped client's result may be discarded during restoration, so null can mean either
        // that nothing arrived or that the event was dropped.
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        // Call the underlying client
        EasyDAItemChangedEventArgs result = base.PullItemChanged(millisecondsTimeout);
        return result == null ? null : ReceiveEventArgs(result);
    }

    /// <summary>
    /// Pulls notifications about item changes, restoring the locally kept states and callbacks.
    /// </summary>
    /// <param name="millisecondsTimeout">The amount of time, in milliseconds, to wait.
    /// A value of -1 specifies an infinite wait.</param>
    /// <returns>The processed event arguments, or null if there are none or all have been discarded.</returns>
    public override EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
        Contract.Ensures((Contract.Result<EasyDAItemChangedEventArgs[]>() == null) ||
            // ReSharper disable once AssignNullToNotNullAttribute
            Contract.ForAll(Contract.Result<EasyDAItemChangedEventArgs[]>(), obj => obj != null));

        // Call the underlying client
        EasyDAItemChangedEventArgs[] result = base.PullMultipleItemChanges(millisecondsTimeout);
        // When every notification in the batch is dropped, null is returned instead of an empty
        // array, matching the case where nothing arrived.
        return result == null ? null : ReceiveEventArgsArray(result);
    }
    #endregion // FeaturingEasyDAClient Protected Overrides

    #region Private Methods

        /// <summary>
        /// Processes event arguments and returns processed version.
        /// </summary>
        [CanBeNull]
        private EasyDAItemChangedEventArgs ReceiveEventArgs([NotNull] EasyDAItemChangedEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(eventArgs != null, nameof(eventArgs));

            // Only state set by SendArguments comes back from the wrapped client, so here it is
            // either null, as sent for requests without local state or callback, or the long
            // cookie that keys the local record. Any other type did not come from this instance
            // and is dropped.
            object referenceObject = eventArgs.Arguments.State;
            switch (referenceObject)
            {
                // No state - just pass it through
                case null:
                {
                    // Subscriptions without state or callback were sent unchanged, so their
                    // notifications need no lookup.
                    return eventArgs;
                }

                // State was sent to the server and back
                case long referenceCookie:
                {
                    // Look up the reference
                    ReferenceRecord reference;
                    lock (_synchronize)
                    {
                        // A missing cookie means the item was unsubscribed, or all items were,
                        // after the notification was queued. Its record is already gone, so the
                        // event is discarded instead of being delivered with a cookie in place of
                        // the caller's state.
                        if (!_referenceDictionary.TryGetValue(referenceCookie, out reference))
                            return null; // Not found - discard the event
                    }

                    // Compose the new arguments
                    return new EasyDAItemChangedEventArgs(eventArgs)
                        {
                            Arguments = { State = reference.State, Callback = reference.Callback }
                        };
                }

                // An unexpected parameter - not sent by this instance on this machine
                default:
                {
                    return null; // Discard the event
                }
            }
        }

        /// <summary>
        /// Processes event arguments and returns processed version.
        /// </summary>
        [CanBeNull]
        private EasyDAItemChangedEventArgs[] ReceiveEventArgsArray(
            [NotNull] EasyDAItemChangedEventArgs[] eventArgsArray)
        {
            // Unknown or stale notifications are filtered out. The remaining ones keep their
            // order. For example, from three events of which one has an unknown cookie, two are
            // returned.
            Contract.Requires<ArgumentNullException>(eventArgsArray != null, nameof(eventArgsArray));

            // Process
            var processedArray = eventArgsArray.Select(ReceiveEventArgs).Where(
                args => args != null).ToArray();

            // No arguments left
            if (processedArray.Length == 0)
                return null; 

            // Return the new array
            return processedArray;
        }

    /// <summary>
    /// Clones and remembers the state in the specified arguments, sets the cloned state in the cloned arguments,
    /// and returns the cloned arguments.
    /// </summary>
    [NotNull]
    private EasyDAItemSubscriptionArguments SendArguments([NotNull] EasyDAItemSubscriptionArguments arguments)
    {
        // Arguments with neither state nor callback are passed on as they are, with no cookie and
        // no record. Their notifications then return through the null case.
        Contract.Requires<ArgumentNullException>(arguments != null, nameof(arguments));
        Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments>() != null);

            // No arguments - just pass it through
            if ((arguments.State == null) && (arguments.Callback == null))
                return arguments;

            // The cookie is taken and the record is added under one lock, so two concurrent
            // subscriptions can never get the same cookie or race on the dictionary. The clone is
            // built outside the lock because it touches no shared data.
            long referenceCookie;
            lock (_synchronize)
            {
                // State - cookie
                referenceCookie = _referenceCookieManager.NextLongCookieValue();

                // Both the state and the callback are kept locally. The callback too never reaches
                // the wrapped client, which sees only the cookie.
                ReferenceRecord referenceRecord = new ReferenceRecord(arguments.State, arguments.Callback);

                // Each cookie comes fresh from the manager, so it is not yet a key. This
                // assumption lets the static checker accept AddNew, which expects a new key.
                Contract.Assume(!_referenceDictionary.ContainsKeyWithContract(referenceCookie));

                // Add the reference record to the dictionary
                _referenceDictionary.AddNew(referenceCookie, referenceRecord);
            }

            // Return arguments
            EasyDAItemSubscriptionArguments resultArguments =
                new EasyDAItemSubscriptionArguments(arguments) { State = referenceCookie, Callback = null };

            // The caller's object is never changed. The clone carries the cookie in State, so the
            // wrapped client only ever sees a neutral long value.
            return resultArguments;
        }

        /// <summary>
        /// Clones and remembers the state in the specified arguments, sets the cloned state in the cloned arguments,
        /// and returns the cloned arguments.
        /// </summary>
        [NotNull]
        private EasyDAItemSubscriptionArguments[] SendArgumentsArray(
            [NotNull] EasyDAItemSubscriptionArguments[] arguments)
        {
            Contract.Requires<ArgumentNullException>(arguments != null, nameof(arguments));
            Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments[]>() != null);

            // Arguments are mapped in order, one to one. Each position in the returned cookie
            // array matches the caller's array even though some elements are now clones.
            EasyDAItemSubscriptionArguments[] resultArguments =
                arguments.Select(SendArguments).ToArray();

            return resultArguments;
        }

    #endregion // Private Methods


    #region Object Invariant
    /// <summary>
    /// Defines conditions that are always true for each valid instance of this object.
    /// This is used by the Microsoft Code Contracts.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // The three fields are readonly and set at construction, so these invariants hold for the
        // object's whole life.
        base.ObjectInvariant();

        Contract.Invariant(_referenceCookieManager != null);
        Contract.Invariant(_referenceDictionary != null);
        Contract.Invariant(_synchronize != null);
    }
    #endregion // Object Invariant
}
}
