using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Licensing;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.InMemory;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// OPC Data Access client giving easy access to OPC functionality using minimal amount of code.
    /// </summary>
    /// <remarks>
    /// It joins the client pipeline: a <see cref="LicensingEasyDAClient"/> over a <see cref="CompositeEasyDAClient"/>
    /// whose providers are the engine for COM technology (here the in-memory stand-in of the OPC servers), restricted by
    /// <see cref="TechnologyRestrictingEasyDAClient"/>, and the <see cref="UnsupportedEasyDAClient"/> for the rest.
    /// Every member is forwarded to the licensing client, which answers <see cref="ILicensed"/> through
    /// <see cref="GetService"/>.
    /// </remarks>
    [ComVisible(false)]
    public class EasyDAClient : EasyDAClientStaticDataBase, IEasyDAClient, INamedCaller
    {
        [NotNull]
        private readonly IEasyDAClient _client;

        /// <summary>
        /// Creates a new client and its pipeline.
        /// </summary>
        public EasyDAClient()
        {
            var composite = new CompositeEasyDAClient();
            composite.ServiceProviders.Add(new TechnologyRestrictingEasyDAClient(OpcTechnologies.Com)
                { BaseClient = new InMemoryEasyDAClient() });
            // Supports no technology, so the composite routes to it whatever no other client supports.
            composite.ServiceProviders.Add(new UnsupportedEasyDAClient(OpcTechnologies.None));
            _client = new LicensingEasyDAClient(composite, this);
        }

        /// <summary>
        /// The default instance of the component.
        /// </summary>
        [NotNull]
        public static EasyDAClient Instance { get; } = new EasyDAClient();

        /// <summary>
        /// Gets the name of the caller whose use is licensed; none is given.
        /// </summary>
        string INamedCaller.CallerName { get { return null; } }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        public object GetService(Type serviceType) { return _client.GetService(serviceType); }

        /// <summary>
        /// Gets the handle ranges allocated by this client.
        /// </summary>
        public IEnumerable<Int32Range> HandleRanges { get { return _client.HandleRanges; } }

        /// <summary>
        /// Gets the OPC technologies supported.
        /// </summary>
        public OpcTechnologies SupportedTechnologies { get { return _client.SupportedTechnologies; } }

        /// <summary>
        /// Determines whether the given item subscription handle is known to this client.
        /// </summary>
        public bool IsKnownItemSubscriptionHandle(int handle) { return _client.IsKnownItemSubscriptionHandle(handle); }

        /// <summary>
        /// Reads multiple named items.
        /// </summary>
        public DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray) { return _client.ReadMultipleItems(argumentsArray); }

        /// <summary>
        /// Reads multiple named item values.
        /// </summary>
        public ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray) { return _client.ReadMultipleItemValues(argumentsArray); }

        /// <summary>
        /// Gets values of multiple OPC properties.
        /// </summary>
        public ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray) { return _client.GetMultiplePropertyValues(argumentsArray); }

        /// <summary>
        /// Writes values, qualities and timestamps of named items.
        /// </summary>
        public OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray) { return _client.WriteMultipleItems(argumentsArray); }

        /// <summary>
        /// Writes values of named items.
        /// </summary>
        public OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray) { return _client.WriteMultipleItemValues(argumentsArray); }

        /// <summary>
        /// Browses the specified computer for OPC servers.
        /// </summary>
        public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies) { return _client.BrowseServers(location, technologies); }

        /// <summary>
        /// Browses for child nodes.
        /// </summary>
        public DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor,
            DABrowseParameters browseParameters) { return _client.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters); }

        /// <summary>
        /// Browses for access paths.
        /// </summary>
        public string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor) { return _client.BrowseAccessPaths(serverDescriptor, nodeDescriptor); }

        /// <summary>
        /// Browses for item properties.
        /// </summary>
        public DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor) { return _client.BrowseProperties(serverDescriptor, nodeDescriptor); }

        /// <summary>
        /// Subscribes to changes of multiple OPC items.
        /// </summary>
        public int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray) { return _client.SubscribeMultipleItems(itemSubscriptionArgumentsArray); }

        /// <summary>
        /// Changes parameters of subscriptions to multiple OPC items.
        /// </summary>
        public void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray) { _client.ChangeMultipleItemSubscriptions(argumentsArray); }

        /// <summary>
        /// Unsubscribes from changes of multiple OPC items.
        /// </summary>
        public void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe) { _client.UnsubscribeMultipleItems(handlesToUnsubscribe); }

        /// <summary>
        /// Unsubscribes from changes to all OPC items.
        /// </summary>
        public void UnsubscribeAllItems() { _client.UnsubscribeAllItems(); }

        /// <summary>
        /// Attempts to pull an OPC item change.
        /// </summary>
        public EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout) { return _client.PullItemChanged(millisecondsTimeout); }

        /// <summary>
        /// Attempts to pull multiple OPC item changes.
        /// </summary>
        public EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout) { return _client.PullMultipleItemChanges(millisecondsTimeout); }

        /// <summary>
        /// Raised when a failure in the eventing infrastructure occurs.
        /// </summary>
        public event FailureEventHandler EventingFailure
        {
            add { _client.EventingFailure += value; }
            remove { _client.EventingFailure -= value; }
        }

        /// <summary>
        /// Raised for every significant change in a subscribed OPC item.
        /// </summary>
        public event EasyDAItemChangedEventHandler ItemChanged
        {
            add { _client.ItemChanged += value; }
            remove { _client.ItemChanged -= value; }
        }
    }
}
