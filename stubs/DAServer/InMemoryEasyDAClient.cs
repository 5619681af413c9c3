// Stand-in for the innermost OPC Data Access client, the COM engine that talks to OPC servers through COM/DCOM (not
// available on this platform). It sits where that engine would, under the client pipeline, and computes every answer from
// the in-memory servers of InMemoryDAServers. It follows the conventions of UnsupportedEasyDAClient: one result per
// argument in order with the argument's State, per-item errors as an OpcException with a negative ErrorCode, browse errors
// thrown as OpcException, its own handle range, and notifications that echo the subscription arguments, raising ItemChanged
// and then invoking Arguments.Callback; an exception thrown there is raised as EventingFailure. When the pull queue has a
// capacity (IEasyDAClientEnqueuing), notifications go to the queue instead.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.Engine;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;

namespace BriviNex.EasyOpc.DataAccess.InMemory
{
    /// <summary>
    /// OPC Data Access client over the in-memory servers.
    /// </summary>
    public sealed class InMemoryEasyDAClient : IEasyDAClient, IEasyDAClientEnqueuing, IEasyDAClientSettings
    {
        private const int HandleOffset = 0x10000000;

        private const int RegDbEClassNotReg = unchecked((int)0x80040154);
        private const int RpcSServerUnavailable = unchecked((int)0x800706BA);
        private const int OpcEBadRights = unchecked((int)0xC0040006);
        private const int OpcEUnknownItemId = unchecked((int)0xC0040007);
        private const int OpcEInvalidItemId = unchecked((int)0xC0040008);
        private const int OpcEUnknownPath = unchecked((int)0xC004000A);
        private const int OpcEInvalidPid = unchecked((int)0xC0040203);

        [NotNull] private readonly InMemoryDAServers _servers;
        [NotNull] private readonly Dictionary<int, EasyDAItemSubscriptionArguments> _subscriptions = new Dictionary<int, EasyDAItemSubscriptionArguments>();
        [NotNull] private readonly Queue<EasyDAItemChangedEventArgs> _queue = new Queue<EasyDAItemChangedEventArgs>();
        private int _nextHandle = HandleOffset;
        private int _pullItemChangedQueueCapacity;

        /// <summary>
        /// Creates a client over <see cref="InMemoryDAServers.Shared"/>.
        /// </summary>
        public InMemoryEasyDAClient() : this(InMemoryDAServers.Shared)
        {
        }

        /// <summary>
        /// Creates a client over the given servers.
        /// </summary>
        public InMemoryEasyDAClient([NotNull] InMemoryDAServers servers)
        {
            _servers = servers;
            _servers.ItemChanged += ServersOnItemChanged;
        }

        #region IServiceProvider, properties and settings

        /// <summary>Answers this object for the interfaces it implements, and null otherwise.</summary>
        public object GetService(Type serviceType)
        {
            return ((serviceType == typeof(IEasyDAClient)) || (serviceType == typeof(IEasyDAClientEnqueuing)) ||
                (serviceType == typeof(IEasyDAClientSettings))) ? this : null;
        }

        /// <summary>One range, from 0x10000000 to 0x1FFFFFFF.</summary>
        public IEnumerable<Int32Range> HandleRanges
        {
            get { return new[] { Int32Range.Create(HandleOffset, HandleOffset + 0x0FFFFFFF) }; }
        }

        /// <summary>OPC specifications based on COM.</summary>
        public OpcTechnologies SupportedTechnologies { get { return OpcTechnologies.Com; } }

        /// <summary>The capacity of the pull queue; 0 (the default) means that notifications are raised as events.</summary>
        public int PullItemChangedQueueCapacity
        {
            get { lock (_queue) return _pullItemChangedQueueCapacity; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException(nameof(value));
                lock (_queue) _pullItemChangedQueueCapacity = value;
            }
        }

        /// <summary>Stored only.</summary>
        public EasyDAInstanceParameters InstanceParameters { get; set; } = EasyDAInstanceParameters.Default;

        /// <summary>Stored only.</summary>
        public EasyDAAdaptableParameters IsolatedParameters { get; set; } = EasyDAAdaptableParameters.Default;

        /// <summary>Stored only.</summary>
        public bool Isolated { get; set; }

        #endregion

        #region Reading, writing, properties

        /// <summary>Reads the value, quality and timestamp of each item.</summary>
        public DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
        {
            return argumentsArray.Select(arguments =>
            {
                DAVtq vtq = null;
                Exception exception = Access(arguments, DAAccessRights.Readable, node => vtq = new DAVtq(node.Value, node.Timestamp, node.Quality));
                return (exception == null) ? new DAVtqResult(arguments.State, vtq) : Failed(arguments.State, exception, (state, e, code) => new DAVtqResult(state, e, code));
            }).ToArray();
        }

        /// <summary>Reads the value of each item.</summary>
        public ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
        {
            return argumentsArray.Select(arguments =>
            {
                object value = null;
                Exception exception = Access(arguments, DAAccessRights.Readable, node => value = node.Value);
                return (exception == null) ? new ValueResult(arguments.State, value) : Failed(arguments.State, exception, (state, e, code) => new ValueResult(state, e, code));
            }).ToArray();
        }

        /// <summary>Writes the value, quality and timestamp of each item.</summary>
        public OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
        {
            return argumentsArray.Select(arguments => Write(arguments, arguments.Vtq.Value, arguments.Vtq.Quality, arguments.Vtq.Timestamp)).ToArray();
        }

        /// <summary>Writes the value of each item, with a good quality and the current time.</summary>
        public OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
        {
            return argumentsArray.Select(arguments => Write(arguments, arguments.Value, InMemoryDAServer.GoodQuality, DateTime.UtcNow)).ToArray();
        }

        /// <summary>Gets the value of each property: IDs 1 to 5 from the item, others from its property table.</summary>
        public ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
        {
            return argumentsArray.Select(arguments =>
            {
                object value = null;
                long propertyId = arguments.PropertyDescriptor.PropertyId.NumericalValue;
                Exception exception = Access(arguments.ServerDescriptor, arguments.NodeDescriptor.ItemId, null, DAAccessRights.None, node =>
                {
                    InMemoryDAProperty property = GetProperties(node).FirstOrDefault(p => p.Key == propertyId).Value;
                    if (property == null)
                        return Error(OpcEInvalidPid, "The OPC property {0} does not exist for item \"{1}\".", propertyId, node.ItemId);
                    value = property.Value;
                    return null;
                });
                return (exception == null) ? new ValueResult(arguments.State, value) : Failed(arguments.State, exception, (state, e, code) => new ValueResult(state, e, code));
            }).ToArray();
        }

        #endregion

        #region Browsing

        /// <summary>Browses the servers on the machine.</summary>
        public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
        {
            InMemoryDAServer[] servers = _servers.FindServers(location);
            if ((servers.Length == 0) && (InMemoryDAServers.NormalizeMachineName(location).Length != 0))
                throw Error(RpcSServerUnavailable, "The machine \"{0}\" is not available.", location);
            var result = new ServerElementCollection();
            if ((technologies & OpcTechnologies.Com) == OpcTechnologies.None)
                return result;
            foreach (InMemoryDAServer server in servers)
                result.Add(new ServerElement(OpcTechnologies.Com, UrlString(server), server.MachineName, server.Clsid,
                    server.Clsid.ToString("B"), server.ProgId, server.ProgId, server.Description, server.Vendor,
                    new ServerCategories { OpcDataAccess20 = true, OpcDataAccess30 = true }));
            return result;
        }

        /// <summary>Browses the children (or, with the flat filter, all leaves) of a node.</summary>
        public DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor,
            DABrowseParameters browseParameters)
        {
            lock (_servers.Synchronize)
            {
                InMemoryDANode parent = GetNode(serverDescriptor, parentNodeDescriptor.ItemId, true);
                DABrowseFilter filter = browseParameters.BrowseFilter;
                bool flat = filter == DABrowseFilter.Flat;
                string nameFilter = browseParameters.ElementNameFilter;
                Regex nameRegex = String.IsNullOrEmpty(nameFilter) ? null
                    : new Regex("^" + Regex.Escape(nameFilter).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
                VarTypes dataTypeFilter = browseParameters.DataTypeFilter.InternalValue;
                DAAccessRights rightsFilter = browseParameters.AccessRightsFilter.InternalValue;
                var result = new DANodeElementCollection();
                foreach (InMemoryDANode node in flat ? Leaves(parent) : parent.Children)
                {
                    string name = flat ? node.ItemId : node.Name;
                    bool isBranch = !node.IsItem;
                    if (((filter == DABrowseFilter.Branches) && !isBranch) || ((filter == DABrowseFilter.Leaves) && isBranch) ||
                        ((nameRegex != null) && !nameRegex.IsMatch(name)) ||
                        (node.IsItem && (dataTypeFilter != VarTypes.Empty) && (node.DataType != dataTypeFilter)) ||
                        (node.IsItem && ((node.AccessRights & rightsFilter) != rightsFilter)))
                        continue;
                    result.Add(new DANodeElement(name, null, null, node.ItemId, isBranch, node.IsItem, node.Children.Count != 0));
                }
                return result;
            }
        }

        /// <summary>Browses the access paths of an item.</summary>
        public string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            lock (_servers.Synchronize)
                return (string[])GetNode(serverDescriptor, nodeDescriptor.ItemId, false).AccessPaths.Clone();
        }

        /// <summary>Browses the properties of an item.</summary>
        public DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            lock (_servers.Synchronize)
                return new DAPropertyElementCollection(GetProperties(GetNode(serverDescriptor, nodeDescriptor.ItemId, false))
                    .Select(pair => new DAPropertyElement(pair.Key, System.Xml.XmlQualifiedName.Empty, pair.Value.DataType, pair.Value.Description)));
        }

        #endregion

        #region Subscriptions

        /// <summary>Subscribes each item, and notifies its current value (or the error) at once.</summary>
        public int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
        {
            var handles = new int[itemSubscriptionArgumentsArray.Length];
            lock (_subscriptions)
                for (int i = 0; i < handles.Length; i++)
                {
                    handles[i] = _nextHandle++;
                    _subscriptions.Add(handles[i], itemSubscriptionArgumentsArray[i]);
                }
            foreach (EasyDAItemSubscriptionArguments arguments in itemSubscriptionArgumentsArray)
                Notify(arguments);
            return handles;
        }

        /// <summary>Changes the group parameters of subscriptions.</summary>
        public void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
        {
            lock (_subscriptions)
            {
                CheckHandles(argumentsArray.Select(arguments => arguments.Handle));
                foreach (DAHandleGroupArguments arguments in argumentsArray)
                    _subscriptions[arguments.Handle].GroupParameters = arguments.GroupParameters;
            }
        }

        /// <summary>Removes subscriptions.</summary>
        public void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
        {
            lock (_subscriptions)
            {
                int[] handles = handlesToUnsubscribe.ToArray();
                CheckHandles(handles);
                foreach (int handle in handles)
                    _subscriptions.Remove(handle);
            }
        }

        /// <summary>Removes all subscriptions.</summary>
        public void UnsubscribeAllItems()
        {
            lock (_subscriptions)
                _subscriptions.Clear();
        }

        /// <summary>Determines whether the handle identifies a subscription.</summary>
        public bool IsKnownItemSubscriptionHandle(int handle)
        {
            lock (_subscriptions)
                return _subscriptions.ContainsKey(handle);
        }

        /// <summary>Takes the oldest queued notification, waiting up to the timeout; null when none comes.</summary>
        public EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
        {
            lock (_queue)
                return WaitForQueue(millisecondsTimeout) ? _queue.Dequeue() : null;
        }

        /// <summary>Takes all queued notifications, waiting up to the timeout for one; null when none comes.</summary>
        public EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
        {
            lock (_queue)
            {
                if (!WaitForQueue(millisecondsTimeout))
                    return null;
                EasyDAItemChangedEventArgs[] result = _queue.ToArray();
                _queue.Clear();
                return result;
            }
        }

        /// <summary>Raised with the exception thrown by an ItemChanged handler or a subscription's callback.</summary>
        public event FailureEventHandler EventingFailure;

        /// <summary>Raised for each notification of a subscription, unless the pull queue has a capacity.</summary>
        public event EasyDAItemChangedEventHandler ItemChanged;

        #endregion

        #region Helpers

        [NotNull]
        private static OpcException Error(int errorCode, [NotNull] string format, params object[] args)
        {
            return new OpcException(String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args), errorCode);
        }

        [NotNull]
        private static TResult Failed<TResult>([CanBeNull] object state, [NotNull] Exception exception, [NotNull] Func<object, Exception, int, TResult> create)
        {
            return create(state, exception, ((OpcException)exception).ErrorCode);
        }

        [NotNull]
        private static string UrlString([NotNull] InMemoryDAServer server)
        {
            return "opcda://" + ((server.MachineName.Length == 0) ? "localhost" : server.MachineName) + "/" + server.ProgId;
        }

        [NotNull]
        private static IEnumerable<InMemoryDANode> Leaves([NotNull] InMemoryDANode node)
        {
            return node.Children.SelectMany(child => child.IsItem ? new[] { child } : Leaves(child));
        }

        /// <summary>The properties of an item: IDs 1 to 5 computed from it, then its property table.</summary>
        [NotNull]
        private static IEnumerable<KeyValuePair<long, InMemoryDAProperty>> GetProperties([NotNull] InMemoryDANode node)
        {
            var standard = new Dictionary<long, InMemoryDAProperty>
            {
                { 1, new InMemoryDAProperty((short)node.DataType, VarTypes.I2, "Item Canonical DataType") },
                { 2, new InMemoryDAProperty(node.Value, node.DataType, "Item Value") },
                { 3, new InMemoryDAProperty((short)node.Quality, VarTypes.I2, "Item Quality") },
                { 4, new InMemoryDAProperty(node.Timestamp, VarTypes.Date, "Item Timestamp") },
                { 5, new InMemoryDAProperty((int)node.AccessRights, VarTypes.I4, "Item Access Rights") },
            };
            return standard.Concat(node.Properties.Where(pair => !standard.ContainsKey(pair.Key)));
        }

        /// <summary>
        /// The server for the descriptor; throws an OpcException when there is none. Called with the lock held.
        /// </summary>
        [NotNull]
        private InMemoryDAServer GetServer([NotNull] ServerDescriptor serverDescriptor)
        {
            InMemoryDAServer server = _servers.FindServer(serverDescriptor.MachineName, serverDescriptor.ServerClass);
            if (server == null)
                throw Error(RegDbEClassNotReg, "The OPC server \"{0}\" is not registered on machine \"{1}\".",
                    serverDescriptor.ServerClass, serverDescriptor.MachineName);
            return server;
        }

        /// <summary>
        /// The node with the item ID ("" or null is the root, when allowed); throws an OpcException when there is none.
        /// Called with the lock held.
        /// </summary>
        [NotNull]
        private InMemoryDANode GetNode([NotNull] ServerDescriptor serverDescriptor, [CanBeNull] string itemId, bool rootAllowed)
        {
            InMemoryDAServer server = GetServer(serverDescriptor);
            if (String.IsNullOrEmpty(itemId))
            {
                if (rootAllowed)
                    return server.Root;
                throw Error(OpcEInvalidItemId, "The item ID is empty.");
            }
            InMemoryDANode node = server.Find(itemId);
            if ((node == null) || (!rootAllowed && !node.IsItem))
                throw Error(OpcEUnknownItemId, "The item \"{0}\" does not exist in OPC server \"{1}\".", itemId, server.ProgId);
            return node;
        }

        /// <summary>
        /// Checks the server, the item, its access rights and the access path, then runs the action on the item, all under
        /// the lock. Returns the error, or null.
        /// </summary>
        [CanBeNull]
        private Exception Access([NotNull] ServerDescriptor serverDescriptor, [CanBeNull] string itemId, [CanBeNull] string accessPath,
            DAAccessRights rights, [NotNull] Func<InMemoryDANode, Exception> action)
        {
            try
            {
                lock (_servers.Synchronize)
                {
                    InMemoryDANode node = GetNode(serverDescriptor, itemId, false);
                    if ((node.AccessRights & rights) != rights)
                        return Error(OpcEBadRights, "The item \"{0}\" is not {1}.", itemId, (rights == DAAccessRights.Readable) ? "readable" : "writable");
                    if (!String.IsNullOrEmpty(accessPath) && !node.AccessPaths.Contains(accessPath))
                        return Error(OpcEUnknownPath, "The access path \"{0}\" is not known for item \"{1}\".", accessPath, itemId);
                    return action(node);
                }
            }
            catch (OpcException exception)
            {
                return exception;
            }
        }

        [CanBeNull]
        private Exception Access([NotNull] DAItemArguments arguments, DAAccessRights rights, [NotNull] Action<InMemoryDANode> action)
        {
            return Access(arguments.ServerDescriptor, arguments.ItemDescriptor.ItemId, arguments.ItemDescriptor.AccessPath, rights,
                node => { action(node); return null; });
        }

        [NotNull]
        private OperationResult Write([NotNull] DAItemArguments arguments, [CanBeNull] object value, int quality, DateTime timestampUtc)
        {
            Exception exception = Access(arguments, DAAccessRights.Writable, node =>
            {
                node.Value = value;
                node.Quality = quality;
                node.Timestamp = timestampUtc;
            });
            if (exception != null)
                return Failed(arguments.State, exception, (state, e, code) => new OperationResult(state, e, code));
            _servers.OnItemChanged(GetServerOf(arguments.ServerDescriptor), arguments.ItemDescriptor.ItemId);
            return new OperationResult { State = arguments.State };
        }

        [NotNull]
        private InMemoryDAServer GetServerOf([NotNull] ServerDescriptor serverDescriptor)
        {
            lock (_servers.Synchronize)
                return GetServer(serverDescriptor);
        }

        private void CheckHandles([NotNull] IEnumerable<int> handles)
        {
            foreach (int handle in handles)
                if (!_subscriptions.ContainsKey(handle))
                    throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        "Unknown item subscription handle {0} in the in-memory OPC Data Access client.", handle));
        }

        private void ServersOnItemChanged([NotNull] InMemoryDAServer server, [NotNull] string itemId)
        {
            EasyDAItemSubscriptionArguments[] subscribed;
            lock (_subscriptions)
                subscribed = _subscriptions.Values.ToArray();
            foreach (EasyDAItemSubscriptionArguments arguments in subscribed)
                if ((arguments.ItemDescriptor.ItemId == itemId) &&
                    (_servers.FindServer(arguments.ServerDescriptor.MachineName, arguments.ServerDescriptor.ServerClass) == server))
                    Notify(arguments);
        }

        /// <summary>
        /// Notifies the current value of the subscribed item (or the error): to the pull queue when it has a capacity,
        /// otherwise as the ItemChanged event and then the callback, each reporting its failure through EventingFailure.
        /// </summary>
        private void Notify([NotNull] EasyDAItemSubscriptionArguments arguments)
        {
            DAVtq vtq = null;
            Exception exception = Access(arguments, DAAccessRights.Readable, node => vtq = new DAVtq(node.Value, node.Timestamp, node.Quality));
            var eventArgs = new EasyDAItemChangedEventArgs(arguments);
            if (exception == null)
                eventArgs.Vtq = vtq;
            else
            {
                eventArgs.Exception = exception;
                eventArgs.ErrorCode = ((OpcException)exception).ErrorCode;
            }

            lock (_queue)
                if (_pullItemChangedQueueCapacity > 0)
                {
                    if (_queue.Count < _pullItemChangedQueueCapacity)
                        _queue.Enqueue(eventArgs);
                    Monitor.PulseAll(_queue);
                    return;
                }
            Dispatch(() => ItemChanged?.Invoke(this, eventArgs));
            Dispatch(() => arguments.Callback?.Invoke(this, eventArgs));
        }

        /// <summary>Runs a delivery; an exception it throws is raised as EventingFailure, not passed to the change's cause.</summary>
        private void Dispatch([NotNull] Action delivery)
        {
            try
            {
                delivery();
            }
            catch (Exception exception)
            {
                EventingFailure?.Invoke(this, new FailureEventArgs(exception));
            }
        }

        /// <summary>Waits (with the queue locked) until the queue is not empty or the timeout elapses.</summary>
        private bool WaitForQueue(int millisecondsTimeout)
        {
            int startTick = Environment.TickCount;
            while (_queue.Count == 0)
            {
                int remaining = (millisecondsTimeout == Timeout.Infinite) ? Timeout.Infinite
                    : millisecondsTimeout - unchecked(Environment.TickCount - startTick);
                if ((millisecondsTimeout != Timeout.Infinite) && (remaining <= 0))
                    return false;
                Monitor.Wait(_queue, remaining);
            }
            return true;
        }

        #endregion
    }
}
