using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
/// Combines several clients behind one <see cref="IEasyDAClient"/>. Each argument goes to the first client that supports
/// the technology of its server descriptor (or to the last client, when none does), and each handle to the client whose
/// handle ranges contain it; the results come back in the order of the arguments.
/// </summary>
/// <remarks>
/// Clients whose handle ranges overlap with those of a client already added are refused, so that every handle has one
/// owner.
/// </remarks>
[CLSCompliant(true)]
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyDAClientCompositor : InterfaceCompositorBase<IEasyDAClient>, IEasyDAClient
{
    #region Composition

    /// <summary>
    /// Adds a client to the composition, and relays its events.
    /// </summary>
    /// <param name="item">The client.</param>
    /// <exception cref="ArgumentException">The handle ranges of the client overlap with those of a client already added.</exception>
    public override void Add(IEasyDAClient item)
    {
        Contract.Requires<ArgumentNullException>(item != null, "item");

        if (Interfaces.SelectMany(each => each.HandleRanges).Any(range => item.HandleRanges.Any(range.Overlaps)))
            throw new ArgumentException(Resource1.EasyDAClientCompositor_Add_HandleRangeOverlap, "item");
        base.Add(item);
        item.ItemChanged += ItemOnItemChanged;
        item.EventingFailure += ItemOnEventingFailure;
    }

    #endregion

    #region IServiceProvider

    /// <summary>
    /// Returns this object for <see cref="IEasyDAClient"/>, and null for any other service type.
    /// </summary>
    /// <param name="serviceType">The type of the service object being requested.</param>
    /// <returns>The service object, or null.</returns>
    public object GetService(Type serviceType)
    {
        Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

        return (serviceType == typeof(IEasyDAClient)) ? this : null;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the handle ranges of all composed clients.
    /// </summary>
    public IEnumerable<Int32Range> HandleRanges
    {
        get { return Interfaces.SelectMany(each => each.HandleRanges).ToArray(); }
    }

    /// <summary>
    /// Gets the technologies supported by any of the composed clients.
    /// </summary>
    public OpcTechnologies SupportedTechnologies
    {
        get { return Interfaces.Aggregate(OpcTechnologies.None, (result, each) => result | each.SupportedTechnologies); }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Determines whether the client owning the handle knows it.
    /// </summary>
    /// <param name="handle">The handle being tested.</param>
    /// <returns>Whether the handle identifies a known item subscription.</returns>
    public bool IsKnownItemSubscriptionHandle(int handle)
    {
        IEasyDAClient client = FindClientForHandle(handle);
        return (client != null) && client.IsKnownItemSubscriptionHandle(handle);
    }

    /// <summary>
    /// Reads items, each from the client for its technology.
    /// </summary>
    public DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");

        return Route(argumentsArray, arguments => arguments.ServerDescriptor, (client, array) => client.ReadMultipleItems(array));
    }

    /// <summary>
    /// Reads item values, each from the client for its technology.
    /// </summary>
    public ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");

        return Route(argumentsArray, arguments => arguments.ServerDescriptor, (client, array) => client.ReadMultipleItemValues(array));
    }

    /// <summary>
    /// Gets property values, each from the client for its technology.
    /// </summary>
    public ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");

        return Route(argumentsArray, arguments => arguments.ServerDescriptor, (client, array) => client.GetMultiplePropertyValues(array));
    }

    /// <summary>
    /// Writes items, each through the client for its technology.
    /// </summary>
    public OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");

        return Route(argumentsArray, arguments => arguments.ServerDescriptor, (client, array) => client.WriteMultipleItems(array));
    }

    /// <summary>
    /// Writes item values, each through the client for its technology.
    /// </summary>
    public OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");

        return Route(argumentsArray, arguments => arguments.ServerDescriptor, (client, array) => client.WriteMultipleItemValues(array));
    }

    /// <summary>
    /// Browses servers: each client browses the requested technologies that it supports and no client before it took;
    /// technologies that no client supports go to the last client.
    /// </summary>
    public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
    {
        Contract.Requires<ArgumentNullException>(location != null, "location");

        var result = new ServerElementCollection();
        OpcTechnologies remaining = technologies;
        foreach (IEasyDAClient client in Interfaces)
        {
            OpcTechnologies share = remaining & client.SupportedTechnologies;
            if (share == OpcTechnologies.None)
                continue;
            foreach (ServerElement element in client.BrowseServers(location, share))
                result.Add(element);
            remaining &= ~share;
        }
        if ((remaining != OpcTechnologies.None) || (technologies == OpcTechnologies.None))
            foreach (ServerElement element in Interfaces.Last().BrowseServers(location, remaining))
                result.Add(element);
        return result;
    }

    /// <summary>
    /// Browses nodes through the client for the technology of the server.
    /// </summary>
    public DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor,
        DABrowseParameters browseParameters)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
    }

    /// <summary>
    /// Browses access paths through the client for the technology of the server.
    /// </summary>
    public string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).BrowseAccessPaths(serverDescriptor, nodeDescriptor);
    }

    /// <summary>
    /// Browses properties through the client for the technology of the server.
    /// </summary>
    public DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).BrowseProperties(serverDescriptor, nodeDescriptor);
    }

    /// <summary>
    /// Subscribes items, each with the client for its technology.
    /// </summary>
    public int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
    {
        Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, "itemSubscriptionArgumentsArray");

        return Route(itemSubscriptionArgumentsArray, arguments => arguments.ServerDescriptor,
            (client, array) => client.SubscribeMultipleItems(array));
    }

    /// <summary>
    /// Changes item subscriptions, each with the client owning its handle.
    /// </summary>
    /// <exception cref="ArgumentException">A handle is not in the handle ranges of any client.</exception>
    public void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");

        foreach (IGrouping<IEasyDAClient, DAHandleGroupArguments> group in argumentsArray.GroupBy(arguments => GetClientForHandle(arguments.Handle)))
            group.Key.ChangeMultipleItemSubscriptions(group.ToArray());
    }

    /// <summary>
    /// Unsubscribes items, each with the client owning its handle.
    /// </summary>
    /// <exception cref="ArgumentException">A handle is not in the handle ranges of any client.</exception>
    public void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
    {
        Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null, "handlesToUnsubscribe");

        foreach (IGrouping<IEasyDAClient, int> group in handlesToUnsubscribe.GroupBy(GetClientForHandle).ToArray())
            group.Key.UnsubscribeMultipleItems(group.ToArray());
    }

    /// <summary>
    /// Unsubscribes all items of every client.
    /// </summary>
    public void UnsubscribeAllItems()
    {
        foreach (IEasyDAClient client in Interfaces)
            client.UnsubscribeAllItems();
    }

    /// <summary>
    /// Pulls an item change from the clients that support some technology.
    /// </summary>
    public EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        return Pull(millisecondsTimeout, (client, timeout) => client.PullItemChanged(timeout));
    }

    /// <summary>
    /// Pulls item changes from the clients that support some technology.
    /// </summary>
    public EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        return Pull(millisecondsTimeout, (client, timeout) => client.PullMultipleItemChanges(timeout));
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised when any of the composed clients raises it.
    /// </summary>
    public event FailureEventHandler EventingFailure;

    /// <summary>
    /// Raised when any of the composed clients raises it.
    /// </summary>
    public event EasyDAItemChangedEventHandler ItemChanged;

    #endregion

    #region Private methods

    /// <summary>
    /// The first client that supports the technology of the server, or the last client when none does.
    /// </summary>
    [NotNull]
    private IEasyDAClient FindClient([NotNull] ServerDescriptor serverDescriptor)
    {
        OpcTechnologies technology = serverDescriptor.Technology;
        return Interfaces.FirstOrDefault(client => (client.SupportedTechnologies & technology) != OpcTechnologies.None)
            ?? Interfaces.Last();
    }

    [CanBeNull]
    private IEasyDAClient FindClientForHandle(int handle)
    {
        return Interfaces.FirstOrDefault(client =>
            client.HandleRanges.Any(range => range.Contains(handle)));
    }

    [NotNull]
    private IEasyDAClient GetClientForHandle(int handle)
    {
        IEasyDAClient client = FindClientForHandle(handle);
        if (client == null)
            throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                "Item subscription handle {0} does not belong to any composed OPC Data Access client.", handle));
        return client;
    }

    /// <summary>
    /// Calls each client with the arguments for it, and puts the results back in the order of the arguments.
    /// </summary>
    [NotNull]
    private TResult[] Route<TArguments, TResult>([NotNull] TArguments[] argumentsArray,
        [NotNull] Func<TArguments, ServerDescriptor> getServerDescriptor,
        [NotNull] Func<IEasyDAClient, TArguments[], TResult[]> call)
    {
        var results = new TResult[argumentsArray.Length];
        foreach (IGrouping<IEasyDAClient, int> group in Enumerable.Range(0, argumentsArray.Length)
            .GroupBy(index => FindClient(getServerDescriptor(argumentsArray[index]))))
        {
            int[] indexes = group.ToArray();
            TResult[] groupResults = call(group.Key, indexes.Select(index => argumentsArray[index]).ToArray());
            for (int i = 0; i < indexes.Length; i++)
                results[indexes[i]] = groupResults[i];
        }
        return results;
    }

    /// <summary>
    /// Pulls from the clients that support some technology, in turn, until one gives a result or the timeout elapses.
    /// </summary>
    [CanBeNull]
    private TResult Pull<TResult>(int millisecondsTimeout, [NotNull] Func<IEasyDAClient, int, TResult> pull)
        where TResult : class
    {
        IEasyDAClient[] clients = Interfaces.Where(client => client.SupportedTechnologies != OpcTechnologies.None).ToArray();
        return PullInTurn(clients, millisecondsTimeout, pull);
    }

    private void ItemOnItemChanged([NotNull] object sender, [NotNull] EasyDAItemChangedEventArgs e)
    {
        ItemChanged?.Invoke(sender, e);
    }

    private void ItemOnEventingFailure([NotNull] object sender, [NotNull] FailureEventArgs e)
    {
        EventingFailure?.Invoke(sender, e);
    }

    #endregion
}
}
