/*
 * Wraps another OPC Data Access client and keeps a record of item subscriptions and client
 * settings, so they can be replayed onto the wrapped client after it loses its state. Reads,
 * writes and browsing pass through Perform or PerformMultiple. Those push the recorded settings
 * first and turn a ProcedureCallException into an OpcException or into error results. Subscription
 * calls go through Submit while _serializeItemSubscriptions is held; if the wrapped client throws,
 * the work is queued in the delta collections and the caller still gets handles. Each pull pushes
 * pending settings, queue capacity and queued deltas before pulling, retrying until its timeout
 * and pausing after failures.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Extensions;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.Engine;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;


namespace BriviNex.EasyOpc.DataAccess
{
    ///
    /// <summary>
    /// OPC Data Access client with improved fault tolerance.
    /// </summary>
    ///
    /// <remarks>
    /// Currently, it wraps an <see cref="EasyDAClient"/> object, delegating all normal
    /// operation calls to it (it cannot subclass it, since it needs full control of the item subscription
    /// handles). However, it records all item subscription operations and the calls to the <see cref="Isolated"/>
    /// and <see cref="IsolatedParameters"/> interface properties. In case of a connection failure, these operations are replayed, and thus
    /// the wrapped client object can be safely re-created. It means that item monitoring, if once set up, is automatically
    /// restored in case of the communication failure.
    /// <para>
    /// Note that it should be considered only as an optional client layer used when really needed, object
    /// of the <see cref="EasyDAClient"/> class should be used in other cases.
    /// </para>
    /// </remarks>
    ///
    /// <seealso cref="EasyDAClient"/>
    /// <seealso cref="IEasyDAClientResiliency"/>
    ///
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [ComVisible(false)]
    [BriviNex.BaseLib.Annotations.Designable(false)]
    [InheritTesters(false)]
    public class ResilientEasyDAClient : HandleRemappingEasyDAClient,
        IEasyDAClientEnqueuing,
        IEasyDAClientResiliency,
        IEasyDAClientSettings
    {
        ///
        /// <summary>
        /// Default value of the <see cref="PullErrorSpinDelay"/> property.
        /// </summary>
        ///
        public const int DefaultPullErrorSpinDelay = 5000;

        /// <summary>
        /// Creates a client that wraps <paramref name="baseClient"/>.
        /// </summary>
        /// <param name="baseClient">The wrapped client.</param>
        public ResilientEasyDAClient([NotNull] IEasyDAClient baseClient)
        {
            Contract.Requires<ArgumentNullException>(baseClient != null, "baseClient");

            // The wrapped client is stored before Construct runs, because Construct queries it for
            // its enqueuing and settings services.
            BaseClient = baseClient;
            // The recorded parameters start from the same defaults that Construct, through
            // ResetClientSettings, puts in the cache of last-pushed values.
            _instanceParameters = EasyDAInstanceParameters.Default;
            _isolatedParameters = EasyDAAdaptableParameters.Default;
            Construct();
        }


        /// <summary>
        /// Last instance parameters pushed to the wrapped client's settings service.
        /// SetBaseSettings compares InstanceParameters against it and pushes only on a difference;
        /// ResetClientSettings returns it to the default.
        /// </summary>
        [NotNull]
        private EasyDAInstanceParameters _clientInstanceParameters;

        /// <summary>
        /// Last Isolated value pushed to the wrapped client; false after a reset.
        /// </summary>
        private bool _clientIsolated;

        /// <summary>
        /// Last isolated parameters pushed to the wrapped client, kept the same way as
        /// _clientInstanceParameters.
        /// </summary>
        [NotNull]
        private EasyDAAdaptableParameters _clientIsolatedParameters;

        /// <summary>
        /// Last queue capacity pushed through the wrapped client's enqueuing service; set back to 0
        /// by ResetClientEnqueuing.
        /// </summary>
        private int _clientPullItemChangedQueueCapacity;

        /// <summary>
        /// Group parameter changes for handles the wrapped client already holds, queued when
        /// forwarding failed. A later change for the same handle replaces the earlier one, and
        /// BaseApplyItemSubscriptionDelta sends them on the next pull.
        /// </summary>
        [NotNull]
        private readonly Dictionary<int, DAGroupParameters> _deltaItemsToChange = new Dictionary<int, DAGroupParameters>();

        /// <summary>
        /// Subscriptions this client has handed out handles for but the wrapped client does not yet
        /// hold, keyed by those handles. Filled after a failed subscribe or by
        /// ResetItemSubscriptions, and drained on the next pull.
        /// </summary>
        [NotNull]
        private readonly Dictionary<int, EasyDAItemSubscriptionArguments> _deltaItemsToSubscribe = new Dictionary<int, EasyDAItemSubscriptionArguments>();

        /// <summary>
        /// Handles the wrapped client still holds but callers have already unsubscribed;
        /// BaseApplyItemSubscriptionDelta sends these first.
        /// </summary>
        [NotNull]
        private readonly List<int> _deltaItemsToUnsubscribe = new List<int>();

        /// <summary>
        /// Enqueuing service of the wrapped client, or null when it offers none, in which case
        /// SetBaseEnqueuing does nothing.
        /// </summary>
        [CanBeNull]
        private IEasyDAClientEnqueuing _enqueuing;

        /// <summary>
        /// Instance parameters as set by callers of this wrapper; SetBaseSettings pushes them to
        /// the wrapped client lazily.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private EasyDAInstanceParameters _instanceParameters;

        /// <summary>
        /// Isolated parameters as set by callers, pushed lazily like _instanceParameters.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private EasyDAAdaptableParameters _isolatedParameters;

        /// <summary>
        /// Every subscription callers currently hold, keyed by the handle returned to them, whether
        /// or not the wrapped client holds it. ResetItemSubscriptions replays from this record.
        /// </summary>
        [NotNull]
        private readonly Dictionary<int, EasyDAItemSubscriptionArguments> _itemDictionary = new Dictionary<int, EasyDAItemSubscriptionArguments>();

        /// <summary>
        /// Failure of the most recent pull attempt, shared by all pulls; when non-null, the next
        /// attempt sleeps first. Null after a successful attempt.
        /// </summary>
        [CanBeNull]
        private Exception _lastPullException;

        /// <summary>
        /// Environment.TickCount taken when _lastPullException was caught.
        /// </summary>
        private int _lastPullExceptionTick;

        /// <summary>
        /// Queue capacity set by callers; SetBaseEnqueuing pushes it to the wrapped client.
        /// </summary>
        private int _pullItemChangedQueueCapacity;

        /// <summary>
        /// Settings service of the wrapped client, or null, in which case SetBaseSettings does
        /// nothing.
        /// </summary>
        [CanBeNull]
        private IEasyDAClientSettings _settings;

        /// <summary>
        /// Held around the calls into the wrapped client made by Perform, PerformMultiple, Submit
        /// and InternalPull, together with the settings push before each. No other thread using
        /// those paths can change the wrapped client between push and call.
        /// </summary>
        [NotNull]
        private readonly object _serializeBase = new object();

        /// <summary>
        /// Guards _itemDictionary and the three delta collections; where locks are nested, it is
        /// taken before _serializeBase.
        /// </summary>
        [NotNull]
        private readonly object _serializeItemSubscriptions = new object();

        /// <summary>
        /// Serializes pull attempts, so the sleep after a failure and the update of
        /// _lastPullException happen for one pull at a time; taken before the other two locks.
        /// </summary>
        [NotNull]
        private readonly object _serializePullErrorSpin = new object();


        /// <summary>
        /// Wraps a transport failure from the wrapped client in an OpcException that keeps it as
        /// the inner exception and carries a negative error code.
        /// </summary>
        [NotNull]
        private static OpcException CreateOpcException([NotNull] ProcedureCallException procedureCallException)
        {
            if (procedureCallException == null)
                throw new ArgumentNullException("procedureCallException");
            Contract.Ensures(Contract.Result<OpcException>() != null);

            // Note: Exception.HResult should be negative. If it is not, don't use it, use -1.
            int hresult = procedureCallException.HResult;
            // Example: an HResult of 0 or 5 becomes -1, while -2 is kept as it is.
            if (hresult >= 0)
                hresult = -1;
            OpcException opcException = new OpcException(Resource1.ResilientEasyDAClient_CreateOpcException_ProcedureCallException,
                hresult, procedureCallException);
            return opcException;
        }

        private static void SubmitCallFailed([NotNull] ProcedureCallException procedureCallException)
        {
            if (procedureCallException == null)
                throw new ArgumentNullException("procedureCallException");
        }


        /// <summary>
        /// Always reports all technologies rather than asking the wrapped client.
        /// </summary>
        public override OpcTechnologies SupportedTechnologies
        {
            get { return OpcTechnologies.All; }
        }

        /// <summary>
        /// Answers from this client's own record, so a handle still waiting to be subscribed on the
        /// wrapped client counts as known. The subscription methods instead use
        /// base.IsKnownItemSubscriptionHandle to pick the handles they forward. The lock is
        /// reentrant, so those methods can call this while holding it.
        /// </summary>
        public override bool IsKnownItemSubscriptionHandle(int handle)
        {
            lock (_serializeItemSubscriptions)
                return _itemDictionary.ContainsKey(handle);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
            Contract.Ensures((Contract.Result<DAVtqResult[]>() == null) ||
                (Contract.Result<DAVtqResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));


            // A transport failure does not throw here: PerformMultiple turns it into error
            // results, one per argument, as the contract on the result length promises.
            return PerformMultiple<DAReadItemArguments, DAVtqResult>(argumentsArray, array => base.ReadMultipleItems(array));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
                (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));


            // Same failure handling as ReadMultipleItems: a transport failure yields error values
            // instead of an exception.
            return PerformMultiple<DAReadItemArguments, ValueResult>(argumentsArray, array => base.ReadMultipleItemValues(array));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
                (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));


            return PerformMultiple<DAPropertyArguments, ValueResult>(argumentsArray, array => base.GetMultiplePropertyValues(array));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<OperationResult[]>() != null);
            Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
                (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));


            // Write failures at the transport level also come back as per-item error results, not
            // as an exception.
            return PerformMultiple<DAItemVtqArguments, OperationResult>(argumentsArray, array => base.WriteMultipleItems(array));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<OperationResult[]>() != null);
            Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
                (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));


            return PerformMultiple<DAItemValueArguments, OperationResult>(argumentsArray, array => base.WriteMultipleItemValues(array));
        }

        /// <summary>
        /// Browsing is not recorded or replayed. Perform pushes settings, calls the wrapped client
        /// and rethrows a transport failure as an OpcException.
        /// </summary>
        public override ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
        {
            if (location == null)
                throw new ArgumentNullException("location");
            Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(),
                element => element != null));

            // ReSharper disable once ImplicitlyCapturedClosure
            return Perform(() => base.BrowseServers(location, technologies));
        }

        /// <summary>
        /// The wrapped client's result is turned into a new DANodeElementCollection inside the
        /// function passed to Perform, so it runs under the same lock and exception conversion as
        /// the call.
        /// </summary>
        public override DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor,
            DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)
        {
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (parentNodeDescriptor == null)
                throw new ArgumentNullException("parentNodeDescriptor");
            if (browseParameters == null)
                throw new ArgumentNullException("browseParameters");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(),
                element => element != null));

            // ReSharper disable once ImplicitlyCapturedClosure
            return Perform(() => new DANodeElementCollection(base.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters)));
        }

        public override string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (nodeDescriptor == null)
                throw new ArgumentNullException("nodeDescriptor");
            Contract.Ensures(Contract.Result<string[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<string[]>(), element => element != null));

            // ReSharper disable once ImplicitlyCapturedClosure
            return Perform(() => base.BrowseAccessPaths(serverDescriptor, nodeDescriptor));
        }

        public override DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor,
            DANodeDescriptor nodeDescriptor)
        {
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (nodeDescriptor == null)
                throw new ArgumentNullException("nodeDescriptor");
            Contract.Ensures(Contract.Result<DAPropertyElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DAPropertyElementCollection>(),
                element => element != null));

            // ReSharper disable once ImplicitlyCapturedClosure
            return Perform(() => base.BrowseProperties(serverDescriptor, nodeDescriptor));
        }

        /// <summary>
        /// Returns one handle per argument even when the wrapped client fails; the subscription is
        /// then queued for the next pull under handles from ObtainNewHandle. In both cases the
        /// arguments are recorded in _itemDictionary under the returned handle.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
        {
            Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, "itemSubscriptionArgumentsArray");
            Contract.Requires<ArgumentException>(
                (itemSubscriptionArgumentsArray == null) ||
                Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null),
                "Null element in itemSubscriptionArgumentsArray.");
            Contract.Ensures((Contract.Result<int[]>() == null) ||
                (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));
            Contract.Ensures(Contract.Result<int[]>() != null);

            int[] handleArray;
            // The lock is held across the call and the recording below, so a pull on another
            // thread cannot apply deltas before the new handles are registered.
            lock (_serializeItemSubscriptions)
            {
                try
                {
                    handleArray = Submit(() => base.SubscribeMultipleItems(itemSubscriptionArgumentsArray));
                }
                catch (ProcedureCallException procedureCallException)
                {
                    SubmitCallFailed(procedureCallException);

                    // Fallback example: three arguments yield three fresh handles. Each is mapped
                    // in _deltaItemsToSubscribe to a new arguments object built from the caller's,
                    // for BaseApplyItemSubscriptionDelta to subscribe later.
                    int count = itemSubscriptionArgumentsArray.Length;
                    handleArray = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        EasyDAItemSubscriptionArguments arguments = itemSubscriptionArgumentsArray[i];
                        Contract.Assert(arguments != null, "arguments != null");
                        int handle = ObtainNewHandle();
                        _deltaItemsToSubscribe.AddNew(handle, new EasyDAItemSubscriptionArguments(arguments));
                        handleArray[i] = handle;
                    }
                }

                // Runs for both outcomes, pairing handleArray[i] with argument i, so handles from
                // the wrapped client are taken to be in argument order.
                for (int i = 0; i < handleArray.Length; i++)
                {
                    EasyDAItemSubscriptionArguments arguments = itemSubscriptionArgumentsArray[i];
                    Contract.Assume(arguments != null, "arguments != null");

                    // ReSharper disable once PossibleNullReferenceException
                    _itemDictionary.AddNew(handleArray[i], new EasyDAItemSubscriptionArguments(arguments));
                }
            }
            return handleArray;
        }

        /// <summary>
        /// Forwards changes only for handles the wrapped client holds and adjusts queued
        /// subscriptions for the rest. Forwarded changes are queued if the call fails. The recorded
        /// arguments are always updated, so a later replay uses the new group parameters.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");


            // Example: handles 5, 5 and 7 give a set of 2 against an array of 3, so the call is
            // rejected before any lock is taken.
            if (new HashSet<int>(argumentsArray.Select(arguments => arguments.Handle)).Count != argumentsArray.Length)
                throw new ArgumentException(
                    @"Duplicite item subscription handle in resilient OPC Data Access client.");

            lock (_serializeItemSubscriptions)
            {
                List<DAHandleGroupArguments> handleGroupArgumentsList = new List<DAHandleGroupArguments>();
                foreach (DAHandleGroupArguments arguments in argumentsArray)
                {
                    Contract.Assume(arguments != null, "arguments != null");

                    int handle = arguments.Handle;

                    // A handle this client never issued, or has already unsubscribed, is rejected.
                    if (!IsKnownItemSubscriptionHandle(handle))
                        throw new ArgumentException(
                            @"Item subscription handle is invalid in resilient OPC Data Access client.");

                    // Only handles the wrapped client knows are forwarded. For a handle still
                    // pending subscription, the queued arguments are updated here, because they
                    // may be a separate copy from the one in _itemDictionary.
                    if (base.IsKnownItemSubscriptionHandle(handle))
                        handleGroupArgumentsList.Add(arguments);
                    else if (_deltaItemsToSubscribe.ContainsKey(handle))
                        _deltaItemsToSubscribe[handle].GroupParameters = new DAGroupParameters(arguments.GroupParameters);
                }

                // May be empty when every handle is still pending subscription; the wrapped client
                // is then called with an empty array.
                DAHandleGroupArguments[] baseArgumentsArray = handleGroupArgumentsList.ToArray();

                try
                {
                    // ReSharper disable once ImplicitlyCapturedClosure
                    Submit(() => base.ChangeMultipleItemSubscriptions(baseArgumentsArray));
                }
                catch (ProcedureCallException procedureCallException)
                {
                    SubmitCallFailed(procedureCallException);

                    foreach (var arguments in baseArgumentsArray)
                    {
                        Contract.Assert(arguments != null, "arguments != null");

                        // Indexer assignment rather than add: a second failed change to the same
                        // handle replaces the first, so only the latest group parameters are
                        // replayed.
                        _deltaItemsToChange[arguments.Handle] = arguments.GroupParameters;
                    }
                }

                // Runs whether forwarding succeeded or was queued; every handle here passed the
                // known-handle check, so the dictionary lookup finds it.
                foreach (DAHandleGroupArguments handleGroupArguments in argumentsArray)
                {
                    Contract.Assume(handleGroupArguments != null,
                        "handleGroupArguments != null");

                    EasyDAItemSubscriptionArguments arguments = _itemDictionary[handleGroupArguments.Handle];
                    Contract.Assert(arguments != null);
                    // ReSharper disable once PossibleNullReferenceException
                    arguments.GroupParameters =
                        new DAGroupParameters(handleGroupArguments.GroupParameters);
                }
            }
        }

        /// <summary>
        /// Removes the handles from this client's record at once. Handles the wrapped client holds
        /// are unsubscribed there or, if that fails, queued for the next pull; handles only pending
        /// subscription are simply dropped from the queue.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
        {
            if (handlesToUnsubscribe == null)
                throw new ArgumentNullException("handlesToUnsubscribe");


            // Materialized once so the enumerable is walked only once, then used by both the
            // duplicate check and the loop.
            List<int> list = handlesToUnsubscribe.ToList();

            // Example: [3, 3] gives a set of 1 against a list of 2 and throws.
            if (new HashSet<int>(list).Count != list.Count)
                throw new ArgumentException(
                    @"Duplicite item subscription handle in resilient OPC Data Access client.");

            lock (_serializeItemSubscriptions)
            {
                List<int> handleList = new List<int>();
                foreach (int handle in list)
                {
                    if (!IsKnownItemSubscriptionHandle(handle))
                        throw new ArgumentException(
                            @"Item subscription handle is invalid in resilient OPC Data Access client.");

                    // Pending-only handles are left out of the call; removing them from
                    // _deltaItemsToSubscribe below is enough.
                    if (base.IsKnownItemSubscriptionHandle(handle))
                        handleList.Add(handle);
                }

                int[] baseHandleArray = handleList.ToArray();
                try
                {
                    // ReSharper disable once ImplicitlyCapturedClosure
                    Submit(() => BaseUnsubscribeMultipleItems(baseHandleArray));
                }
                catch (ProcedureCallException procedureCallException)
                {
                    SubmitCallFailed(procedureCallException);

                    // On failure the handles are queued for BaseApplyItemSubscriptionDelta, and
                    // their pending group changes are discarded because the items are being
                    // removed.
                    _deltaItemsToChange.RemoveRange(baseHandleArray);
                    _deltaItemsToUnsubscribe.AddRange(baseHandleArray);
                }
                // Runs for both outcomes. The full caller list is used for the pending
                // subscriptions and the record, so every handle the caller named is gone from this
                // client afterwards.
                _deltaItemsToChange.RemoveRange(baseHandleArray);
                _deltaItemsToSubscribe.RemoveRange(list);
                _itemDictionary.RemoveExistingRange(list);
            }
        }

        /// <summary>
        /// Clears this client's record and all pending work whatever the outcome; only a failed
        /// call leaves the wrapped client's handles queued for unsubscription on the next pull.
        /// </summary>
        public override void UnsubscribeAllItems()
        {
            lock (_serializeItemSubscriptions)
            {
                try
                {
                    Submit(() => base.UnsubscribeAllItems());
                    // On success the wrapped client holds no items, so earlier queued
                    // unsubscriptions have nothing left to act on.
                    _deltaItemsToUnsubscribe.Clear();
                }
                catch (ProcedureCallException procedureCallException)
                {
                    SubmitCallFailed(procedureCallException);

                    // The handles come from GetItemSubscriptionHandles and are added to whatever
                    // was already queued for unsubscription.
                    var handleList = GetItemSubscriptionHandles().ToList();
                    _deltaItemsToChange.RemoveRange(handleList);
                    _deltaItemsToUnsubscribe.AddRange(handleList);
                }
                _deltaItemsToChange.Clear();
                _deltaItemsToSubscribe.Clear();
                _itemDictionary.Clear();
            }
        }

        /// <summary>
        /// Goes through Pull, which pushes pending settings and subscription deltas before each
        /// attempt and retries failures until the timeout.
        /// </summary>
        public override EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
        {
            if (!TimeoutUtilities.IsValidTimeout(millisecondsTimeout))
                throw new ArgumentException(null, "millisecondsTimeout");


            // ReSharper disable once ImplicitlyCapturedClosure
            return Pull(millisecondsTimeout, () => base.PullItemChanged(millisecondsTimeout));
        }

        /// <summary>
        /// Same retry and replay behaviour as PullItemChanged, returning a batch of changes.
        /// </summary>
        public override EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
        {
            if (!TimeoutUtilities.IsValidTimeout(millisecondsTimeout))
                throw new ArgumentException(null, "millisecondsTimeout");
            Contract.Ensures((Contract.Result<EasyDAItemChangedEventArgs[]>() == null) ||
                // ReSharper disable once AssignNullToNotNullAttribute
                Contract.ForAll(Contract.Result<EasyDAItemChangedEventArgs[]>(), obj => obj != null));


            // ReSharper disable once ImplicitlyCapturedClosure
            return Pull(millisecondsTimeout, () => base.PullMultipleItemChanges(millisecondsTimeout));
        }

        /// <summary>
        /// Only recorded here. SetBaseEnqueuing pushes it on the next subscription call or pull;
        /// reads, writes and browsing do not, since Perform and PerformMultiple never call
        /// SetBaseEnqueuing.
        /// </summary>
        public int PullItemChangedQueueCapacity
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);

                return _pullItemChangedQueueCapacity;
            }
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(value >= 0, "value");

                _pullItemChangedQueueCapacity = value;
            }
        }

        /// <summary>
        /// Spin delay added after each pull exception.
        /// </summary>
        /// <remarks>
        /// This is to cope with situations when the server part suddenly starts failing during processing of asynchronous
        /// operation requests. In this case, the pull operation would spin immediately, wasting valuable resources.
        /// </remarks>
        public int PullErrorSpinDelay { get; set; }

        /// <summary>
        /// Call after the wrapped client has lost its state. The pushed-value caches go back to
        /// defaults, so later calls push any non-default values again. Every recorded subscription
        /// is queued to be subscribed again under its existing handle on the next pull.
        /// </summary>
        public void TargetStateLost() // Should really be named 'TargetStateChanged()'
        {
            ResetClientSettings();
            ResetClientEnqueuing();
            ResetItemSubscriptions();
        }

        /// <summary>
        /// Setting only records the value; SetBaseSettings pushes it before the next call that
        /// reaches the wrapped client through this class.
        /// </summary>
        [InvalidValue(null, typeof(ArgumentNullException))]
        public EasyDAInstanceParameters InstanceParameters
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAInstanceParameters>() != null);

                return _instanceParameters;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                _instanceParameters = value;
            }
        }

        [InvalidValue(null, typeof(ArgumentNullException))]
        public EasyDAAdaptableParameters IsolatedParameters
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAAdaptableParameters>() != null);

                return _isolatedParameters;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                _isolatedParameters = value;
            }
        }

        /// <summary>
        /// Recorded here and pushed lazily, like InstanceParameters.
        /// </summary>
        public bool Isolated { get; set; }


        /// <summary>
        /// Answers the three service interfaces with this wrapper. Callers that look them up
        /// therefore set values here, where they are recorded and replayed, rather than on the
        /// wrapped client directly.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

            if (serviceType == typeof(IEasyDAClientEnqueuing))
                return this;
            if (serviceType == typeof(IEasyDAClientResiliency))
                return this;
            if (serviceType == typeof(IEasyDAClientSettings))
                return this;
            return base.GetService(serviceType);
        }

        /// <summary>
        /// A handle counts as taken while this client has it recorded, including handles that exist
        /// only as pending subscriptions.
        /// </summary>
        protected override bool IsItemSubscriptionHandleTaken(int handle)
        {
            return _itemDictionary.ContainsKey(handle);
        }

        /// <summary>
        /// Replays queued work onto the wrapped client in the order unsubscribe, change, subscribe.
        /// Each collection is cleared only after its call returns, so if a step throws, that step
        /// and the later ones stay queued for the next pull.
        /// </summary>
        private void BaseApplyItemSubscriptionDelta()
        {
            // Unsubscribe some items
            BaseUnsubscribeMultipleItems(_deltaItemsToUnsubscribe.ToArray());
            _deltaItemsToUnsubscribe.Clear();

            // Example: pending changes for handles 4 and 9 become two DAHandleGroupArguments, in
            // the dictionary's enumeration order.
            DAHandleGroupArguments[] array = new DAHandleGroupArguments[_deltaItemsToChange.Count];
            int i = 0;
            foreach (KeyValuePair<int, DAGroupParameters> kvp in _deltaItemsToChange)
            {
                DAGroupParameters groupParameters = kvp.Value;
                Contract.Assert(groupParameters != null, "groupParameters != null");
                array[i++] = new DAHandleGroupArguments(kvp.Key, groupParameters);
            }
            Contract.Assume(i == _deltaItemsToChange.Count, "i == _deltaItemsToChange.Count");
            // Called even when no change is pending, with an empty array.
            base.ChangeMultipleItemSubscriptions(array);
            _deltaItemsToChange.Clear();

            // Subscribe new items
            SubscribeMultipleItems(_deltaItemsToSubscribe);
            // Cleared only after the queued map, keyed by the handles callers already hold, has
            // been passed to SubscribeMultipleItems.
            _deltaItemsToSubscribe.Clear();
        }

        /// <summary>
        /// Chooses by count alone. When the array is as long as the sequence from
        /// GetItemSubscriptionHandles, the wrapped client gets one unsubscribe-all call: 4 of 4
        /// handles use UnsubscribeAllItems, while 3 of 4 use UnsubscribeMultipleItems with those 3.
        /// An empty array with no handles present also takes the unsubscribe-all path.
        /// </summary>
        private void BaseUnsubscribeMultipleItems([NotNull] int[] handleArray)
        {
            Contract.Requires<ArgumentNullException>(handleArray != null, "handleArray");

            // ReSharper disable once AssignNullToNotNullAttribute
            if (handleArray.Length == GetItemSubscriptionHandles().Count())
                base.UnsubscribeAllItems();
            else
                base.UnsubscribeMultipleItems(handleArray);
        }

        /// <summary>
        /// Runs once from the constructor after BaseClient is set; either service may be null, and
        /// then the matching pushes are skipped.
        /// </summary>
        private void Construct()
        {
            PullErrorSpinDelay = DefaultPullErrorSpinDelay;

            _enqueuing = BaseClient.GetService<IEasyDAClientEnqueuing>();
            _settings = BaseClient.GetService<IEasyDAClientSettings>();
            ResetClientEnqueuing();
            ResetClientSettings();
        }

        /// <summary>
        /// One pull attempt. With both locks held it pushes settings and queue capacity, replays
        /// the subscription delta, then pulls, so no subscription call can run between the replay
        /// and the pull. A ProcedureCallException from any step propagates to Pull.
        /// </summary>
        [CanBeNull]
        private TResult InternalPull<TResult>([NotNull] Func<TResult> performFunction)
            where TResult : class
        {
            if (performFunction == null)
                throw new ArgumentNullException("performFunction");

            lock (_serializeItemSubscriptions)
            {
                Contract.Assume(Monitor.IsEntered(_serializeItemSubscriptions));

                lock (_serializeBase)
                {
                    Contract.Assume(Monitor.IsEntered(_serializeBase));
                    SetBaseSettings();
                    SetBaseEnqueuing();
                    BaseApplyItemSubscriptionDelta();

                    return performFunction();
                }
            }
        }

        /// <summary>
        /// For calls that change no subscriptions. It pushes only settings, not queue capacity or
        /// deltas, and rethrows a transport failure as the OpcException built by
        /// CreateOpcException.
        /// </summary>
        [NotNull]
        private TResult Perform<TResult>([NotNull] Func<TResult> performFunction)
            where TResult : class
        {
            if (performFunction == null)
                throw new ArgumentNullException("performFunction");
            Contract.Ensures(Contract.Result<TResult>() != null);

            TResult result;
            try
            {
                lock (_serializeBase)
                {
                    Contract.Assume(Monitor.IsEntered(_serializeBase));
                    SetBaseSettings();
                    result = performFunction();
                    Contract.Assume(result != null, "result != null");
                }
            }
            catch (ProcedureCallException procedureCallException)
            {
                throw CreateOpcException(procedureCallException);
            }
            return result;
        }

        /// <summary>
        /// Performs a multiple operation, and converts an exception thrown by it into an array of operation results.
        /// </summary>
        [NotNull]
        private TResult[] PerformMultiple<TArguments, TResult>([NotNull] TArguments[] argumentsArray,
            [NotNull] Func<TArguments[], TResult[]> performMultipleFunc)
            where TArguments : OperationArguments where TResult : OperationResult, new()
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            Contract.Requires(Contract.ForAll(argumentsArray, arguments => arguments != null));
            Contract.Requires<ArgumentNullException>(performMultipleFunc != null, "performMultipleFunc");
            Contract.Ensures(Contract.Result<TResult[]>() != null);

            TResult[] resultArray;
            Exception exception = PerformMultiple(argumentsArray, performMultipleFunc,
                out resultArray);

            TResult[] result;
            // On failure the array is built from the exception by MakeOperationResultArray for the
            // given arguments; the callers' contracts expect one result per argument.
            if (exception != null)
                result = exception.MakeOperationResultArray<TResult>(argumentsArray);
            else
            {
                Contract.Assert(resultArray != null, "resultArray != null");
                result = resultArray;
            }
            return result;
        }


        [CanBeNull]
        private Exception PerformMultiple<TArguments, TResult>([NotNull] TArguments[] argumentsArray,
            [NotNull] Func<TArguments[], TResult[]> performMultipleFunc, [CanBeNull] out TResult[] resultArray)
        {
            // A transport failure is returned instead of thrown, so the caller can turn it into error results.
            try
            {
                // Settings are pushed under the same lock as the call, so another thread on these
                // paths cannot change them on the wrapped client in between.
                lock (_serializeBase)
                {
                    SetBaseSettings();
                    resultArray = performMultipleFunc(argumentsArray);
                }
                return null;
            }
            catch (ProcedureCallException procedureCallException)
            {
                resultArray = null;
                return CreateOpcException(procedureCallException);
            }
        }

        /// <summary>
        /// Repeats InternalPull until an attempt succeeds or millisecondsTimeout has passed since
        /// startTick. When time runs out, the last ProcedureCallException is rethrown unchanged
        /// rather than wrapped in an OpcException.
        /// </summary>
        [CanBeNull]
        private TResult Pull<TResult>(int millisecondsTimeout, [NotNull] Func<TResult> performFunc)
            where TResult : class
        {
            Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout),
                "TimeoutUtilities.IsValidTimeout(millisecondsTimeout)");
            Contract.Requires<ArgumentNullException>(performFunc != null, "performFunc");

            int startTick = Environment.TickCount;
            Exception lastException;
            TResult result;
            do
            {
                result = null;
                // Held for the whole attempt, including the sleep, so concurrent pulls wait their
                // turn and each sees the failure left by the one before.
                lock (_serializePullErrorSpin)
                {
                    // Sleep for some time (if needed) to prevent hammering in case of failures.
                    if (_lastPullException != null)
                    {
                        int nowTick = Environment.TickCount;
                        // Both remaining waits are computed from the same tick: the spin delay
                        // since the last failure and the caller's timeout since startTick. The
                        // smaller is slept; for example, 3000 against 1200 sleeps 1200, so the
                        // pause is bounded by the caller's remaining time too.
                        int spinTimeout = TimePlus.TimeoutSince(_lastPullExceptionTick, PullErrorSpinDelay, nowTick);
                        int userTimeout = TimePlus.TimeoutSince(startTick, millisecondsTimeout, nowTick);
                        Thread.Sleep(Math.Min(spinTimeout, userTimeout));
                    }

                    // Reset for each attempt; a success stores null below, which stops the next
                    // pull from sleeping.
                    lastException = null;
                    int lastExceptionTick = 0;
                    try
                    {
                        result = InternalPull(performFunc);
                    }
                    catch (ProcedureCallException procedureCallException)
                    {
                        lastExceptionTick = Environment.TickCount;
                        lastException = procedureCallException;
                    }
                    // Stored even on success, where the values are null and 0.
                    _lastPullException = lastException;
                    _lastPullExceptionTick = lastExceptionTick;
                }
                // A successful attempt returns its result as is, even when that result is null.
                if (lastException == null)
                    return result;
            } while (!TimePlus.IsIntervalOver(startTick, millisecondsTimeout));

            // Reached only after a failed attempt, so lastException is not null here.
            throw lastException;
        }

        /// <summary>
        /// Called from Construct and TargetStateLost, so a later nonzero capacity is pushed again
        /// by SetBaseEnqueuing.
        /// </summary>
        private void ResetClientEnqueuing()
        {
            _clientPullItemChangedQueueCapacity = 0; // Default value in the  EasyDAClient
        }

        /// <summary>
        /// Puts the pushed-value cache back to defaults, so SetBaseSettings pushes any recorded
        /// value that differs from them on the next call.
        /// </summary>
        private void ResetClientSettings()
        {
            _clientInstanceParameters = EasyDAInstanceParameters.Default;
            _clientIsolated = false;
            _clientIsolatedParameters = EasyDAAdaptableParameters.Default;
        }

        /// <summary>
        /// Called from TargetStateLost. It drops pending unsubscribes and changes, then queues
        /// every recorded subscription to be subscribed again under its existing handle.
        /// </summary>
        private void ResetItemSubscriptions()
        {
            lock (_serializeItemSubscriptions)
            {
                _deltaItemsToUnsubscribe.Clear();
                _deltaItemsToChange.Clear();
                _deltaItemsToSubscribe.Clear();
                _deltaItemsToSubscribe.AddRange(_itemDictionary);
            }
        }

        /// <summary>
        /// Requires _serializeBase to be held. The capacity is pushed only when it differs from the
        /// last pushed value; for example, 100 against a cached 0 is pushed once and then cached.
        /// </summary>
        private void SetBaseEnqueuing()
        {
            Contract.Requires(Monitor.IsEntered(_serializeBase));

            if (_enqueuing == null)
                return;

            if (PullItemChangedQueueCapacity != _clientPullItemChangedQueueCapacity)
            {
                _enqueuing.PullItemChangedQueueCapacity = PullItemChangedQueueCapacity;
                _clientPullItemChangedQueueCapacity = PullItemChangedQueueCapacity;
            }
        }

        /// <summary>
        /// Requires _serializeBase. Each of the three settings is compared with its last pushed
        /// value using != and pushed only on a difference, then cached, so unchanged settings leave
        /// the wrapped client's settings alone.
        /// </summary>
        private void SetBaseSettings()
        {
            Contract.Requires(Monitor.IsEntered(_serializeBase));

            if (_settings == null)
                return;

            if (InstanceParameters != _clientInstanceParameters)
            {
                _settings.InstanceParameters = InstanceParameters;
                _clientInstanceParameters = InstanceParameters;
            }

            if (IsolatedParameters != _clientIsolatedParameters)
            {
                _settings.IsolatedParameters = IsolatedParameters;
                _clientIsolatedParameters = IsolatedParameters;
            }

            if (Isolated != _clientIsolated)
            {
                _settings.Isolated = Isolated;
                _clientIsolated = Isolated;
            }
        }

        /// <summary>
        /// Adapts an action to the generic Submit by returning a boxed 0, which satisfies its
        /// non-null result assumption.
        /// </summary>
        private void Submit([NotNull] Action performAction)
        {
            Contract.Requires<ArgumentNullException>(performAction != null, "performAction");
            Contract.Requires(Monitor.IsEntered(_serializeItemSubscriptions));

            Submit(() => { performAction(); return (object)0; });
        }

        /// <summary>
        /// Used by the subscription methods while they hold _serializeItemSubscriptions. It pushes
        /// settings and queue capacity, then calls the wrapped client under _serializeBase. Unlike
        /// Perform it lets a ProcedureCallException propagate, so the caller can queue the work
        /// instead.
        /// </summary>
        [NotNull]
        private TResult Submit<TResult>([NotNull] Func<TResult> performFunc)
            where TResult : class
        {
            Contract.Requires<ArgumentNullException>(performFunc != null, "performFunc");
            Contract.Requires(Monitor.IsEntered(_serializeItemSubscriptions));
            Contract.Ensures(Contract.Result<TResult>() != null);

            TResult result;
            lock (_serializeBase)
            {
                Contract.Assume(Monitor.IsEntered(_serializeBase));
                SetBaseSettings();
                SetBaseEnqueuing();
                result = performFunc();
                Contract.Assume(result != null, "result != null");
            }
            return result;
        }

        /// <summary>
        /// Code Contracts object invariants: the collections, locks and parameter fields are not
        /// null, the capacities are not negative, and the spin delay is positive.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(_clientInstanceParameters != null);
            Contract.Invariant(_clientIsolatedParameters != null);
            Contract.Invariant(_clientPullItemChangedQueueCapacity >= 0);
            Contract.Invariant(_deltaItemsToChange != null);
            Contract.Invariant(_deltaItemsToSubscribe != null);
            Contract.Invariant(_deltaItemsToUnsubscribe != null);
            Contract.Invariant(_instanceParameters != null);
            Contract.Invariant(_isolatedParameters != null);
            Contract.Invariant(_itemDictionary != null);
            Contract.Invariant(_pullItemChangedQueueCapacity >= 0);
            Contract.Invariant(_serializeBase != null);
            Contract.Invariant(_serializeItemSubscriptions != null);
            Contract.Invariant(_serializePullErrorSpin != null);
            Contract.Invariant(PullErrorSpinDelay > 0);
        }
    }
}
