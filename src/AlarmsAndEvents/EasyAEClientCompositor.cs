using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
/// <summary>
/// Combines several clients behind one <see cref="IEasyAEClient"/>. Each call with a server descriptor goes to the first
/// client that supports the technology of the server (or to the last client, when none does), and each handle to the
/// client whose handle ranges contain it.
/// </summary>
/// <remarks>
/// Clients whose handle ranges overlap with those of a client already added are refused, so that every handle has one
/// owner.
/// </remarks>
[CLSCompliant(true)]
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyAEClientCompositor : InterfaceCompositorBase<IEasyAEClient>, IEasyAEClient
{
    #region Composition

    /// <summary>
    /// Adds a client to the composition, and relays its events.
    /// </summary>
    /// <param name="item">The client.</param>
    /// <exception cref="ArgumentException">The handle ranges of the client overlap with those of a client already added.</exception>
    public override void Add(IEasyAEClient item)
    {
        Contract.Requires<ArgumentNullException>(item != null, "item");

        if (Interfaces.SelectMany(each => each.HandleRanges).Any(range => item.HandleRanges.Any(range.Overlaps)))
            throw new ArgumentException("The handle ranges of the client overlap with those of a client already composed.", "item");
        base.Add(item);
        item.Notification += ItemOnNotification;
        item.EventingFailure += ItemOnEventingFailure;
    }

    #endregion

    #region IServiceProvider

    /// <summary>
    /// Returns this object for <see cref="IEasyAEClient"/>, and null for any other service type.
    /// </summary>
    /// <param name="serviceType">The type of the service object being requested.</param>
    /// <returns>The service object, or null.</returns>
    public object GetService(Type serviceType)
    {
        Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

        return (serviceType == typeof(IEasyAEClient)) ? this : null;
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
    /// <returns>Whether the handle identifies a known event subscription.</returns>
    public bool IsKnownEventSubscriptionHandle(int handle)
    {
        IEasyAEClient client = FindClientForHandle(handle);
        return (client != null) && client.IsKnownEventSubscriptionHandle(handle);
    }

    /// <summary>
    /// Gets the condition state through the client for the technology of the server.
    /// </summary>
    public AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
        string conditionName, long[] attributes)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).GetConditionState(serverDescriptor, sourceDescriptor, conditionName, attributes);
    }

    /// <summary>
    /// Acknowledges the condition through the client for the technology of the server.
    /// </summary>
    public void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName,
        DateTime activeTime, long cookie, string acknowledgerId, string comment)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        FindClient(serverDescriptor).AcknowledgeCondition(serverDescriptor, sourceDescriptor, conditionName, activeTime, cookie,
            acknowledgerId, comment);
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
        foreach (IEasyAEClient client in Interfaces)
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
    public AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, AENodeDescriptor parentNodeDescriptor,
        AEBrowseParameters browseParameters)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
    }

    /// <summary>
    /// Queries event categories through the client for the technology of the server.
    /// </summary>
    public AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor, AEEventType eventTypes)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).QueryEventCategories(serverDescriptor, eventTypes);
    }

    /// <summary>
    /// Queries source conditions through the client for the technology of the server.
    /// </summary>
    public AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor, AENodeDescriptor sourceNodeDescriptor)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).QuerySourceConditions(serverDescriptor, sourceNodeDescriptor);
    }

    /// <summary>
    /// Subscribes to events with the client for the technology of the server.
    /// </summary>
    public int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters,
        bool refreshWhenActive, EasyAENotificationEventHandler callback, object state)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

        return FindClient(serverDescriptor).SubscribeEvents(serverDescriptor, subscriptionParameters, refreshWhenActive, callback, state);
    }

    /// <summary>
    /// Changes the event subscription with the client owning its handle.
    /// </summary>
    /// <exception cref="ArgumentException">The handle is not in the handle ranges of any client.</exception>
    public void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
    {
        GetClientForHandle(handle).ChangeEventSubscription(handle, notificationRate, filter, active);
    }

    /// <summary>
    /// Refreshes the event subscription with the client owning its handle.
    /// </summary>
    /// <exception cref="ArgumentException">The handle is not in the handle ranges of any client.</exception>
    public void RefreshEventSubscription(int handle)
    {
        GetClientForHandle(handle).RefreshEventSubscription(handle);
    }

    /// <summary>
    /// Unsubscribes the event subscription with the client owning its handle.
    /// </summary>
    /// <exception cref="ArgumentException">The handle is not in the handle ranges of any client.</exception>
    public void UnsubscribeEvents(int handle)
    {
        GetClientForHandle(handle).UnsubscribeEvents(handle);
    }

    /// <summary>
    /// Unsubscribes all events of every client.
    /// </summary>
    public void UnsubscribeAllEvents()
    {
        foreach (IEasyAEClient client in Interfaces)
            client.UnsubscribeAllEvents();
    }

    /// <summary>
    /// Pulls a notification from the clients that offer enqueuing.
    /// </summary>
    public EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        return Pull(millisecondsTimeout, (client, timeout) => client.PullNotification(timeout));
    }

    /// <summary>
    /// Pulls notifications from the clients that offer enqueuing.
    /// </summary>
    public EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        return Pull(millisecondsTimeout, (client, timeout) => client.PullMultipleNotifications(timeout));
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
    public event EasyAENotificationEventHandler Notification;

    #endregion

    #region Private methods

    /// <summary>
    /// The first client that supports the technology of the server, or the last client when none does.
    /// </summary>
    [NotNull]
    private IEasyAEClient FindClient([NotNull] ServerDescriptor serverDescriptor)
    {
        OpcTechnologies technology = serverDescriptor.Technology;
        return Interfaces.FirstOrDefault(client => (client.SupportedTechnologies & technology) != OpcTechnologies.None)
            ?? Interfaces.Last();
    }

    [CanBeNull]
    private IEasyAEClient FindClientForHandle(int handle)
    {
        return Interfaces.FirstOrDefault(client => client.HandleRanges.Any(range => range.Contains(handle)));
    }

    [NotNull]
    private IEasyAEClient GetClientForHandle(int handle)
    {
        IEasyAEClient client = FindClientForHandle(handle);
        if (client == null)
            throw new ArgumentException(String.Format(CultureInfo.CurrentCulture,
                "Event subscription handle {0} does not belong to any composed OPC Alarms&Events client.", handle));
        return client;
    }

    /// <summary>
    /// Pulls from the clients that offer enqueuing, in turn, until one gives a result or the timeout elapses. Without
    /// such a client, the last client is asked.
    /// </summary>
    [CanBeNull]
    private TResult Pull<TResult>(int millisecondsTimeout, [NotNull] Func<IEasyAEClient, int, TResult> pull)
        where TResult : class
    {
        IEasyAEClient[] clients = Interfaces.Where(client => client.GetService(typeof(IEasyAEClientEnqueuing)) != null).ToArray();
        if (clients.Length == 0)
            return pull(Interfaces.Last(), millisecondsTimeout);
        return PullInTurn(clients, millisecondsTimeout, pull);
    }

    private void ItemOnNotification([NotNull] object sender, [NotNull] EasyAENotificationEventArgs e)
    {
        Notification?.Invoke(sender, e);
    }

    private void ItemOnEventingFailure([NotNull] object sender, [NotNull] FailureEventArgs e)
    {
        EventingFailure?.Invoke(sender, e);
    }

    #endregion
}
}
