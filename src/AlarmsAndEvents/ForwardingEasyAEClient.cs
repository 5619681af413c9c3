using System;
using JetBrains.Annotations;

#if NETFRAMEWORK
using BriviNex.EasyOpc.AlarmsAndEvents;
#endif
using BriviNex.BaseLib;

#if NETFRAMEWORK
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
#endif

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
#if NETFRAMEWORK

/// <summary>
/// Forwarding EasyAEClient.
/// This class forwards all functionality to an underlying instance and is usually used just as a base class.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[BriviNex.BaseLib.Annotations.Designable]
[SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
[Tester(@"BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class ForwardingEasyAEClient : IEasyAEClient
{
    /// <exclude/>
    #region Construction and destruction

    /// <summary>
    /// Infrastructure. Finalizes an instance of the <see cref="ForwardingEasyAEClient"/> class.
    /// </summary>
#pragma warning disable 1591
    ~ForwardingEasyAEClient()
#pragma warning restore 1591
    {
        Dispose(false);
    }

    #endregion

    /// <exclude/>
    #region Public interface

    /// <summary>
    /// Base client to which the functionality is forwarded.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This property's value cannot be null.
    /// </para>
    /// </remarks>
    [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    [Description(@"Base client to which the functionality is forwarded.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [NotNull]
    public IEasyAEClient BaseClient
    {
        get
        {
            Contract.Ensures(Contract.Result<IEasyAEClient>() != null);
            
            return _baseClient;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");

            if ((_baseClient != null) && ReferenceEquals(value, _baseClient))
                return;

            if (HasBaseClient())
            {
                _baseClient.EventingFailure -= BaseClientOnEventingFailure;
                _baseClient.Notification -= BaseClientOnNotification;
            }

            _baseClient = value;

            _baseClient.EventingFailure += BaseClientOnEventingFailure;
            _baseClient.Notification += BaseClientOnNotification;
        }
    }

    /// <summary>
    /// Releases resources held by the object.
    /// </summary>
#pragma warning disable 1591
    public void Dispose()
#pragma warning restore 1591
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Gets an object that serves as a custom service provider.
    /// </summary>
    /// <param name="serviceType">A service type.</param>
    /// <returns>
    /// Service object of type <paramref name="serviceType"/> if the service is found, null otherwise.
    /// </returns>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="serviceType"/> cannot have a null value and the return value can be null.
    /// </para>
    /// </remarks>
    /// <exclude/>
    [CanBeNull]
    object IServiceProvider.GetService([NotNull] Type serviceType)
    {
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(serviceType, "serviceType");

        return GetService(serviceType);
    }

    /// <summary>
    /// Infrastructure. Gets the handle ranges allocated by this client.
    /// </summary>
    [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    [Description(@"Infrastructure. Gets the handle ranges allocated by this client.")]
    public virtual IEnumerable<Int32Range> HandleRanges
    {
        get
        {
            Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);
            
            return BaseClient.HandleRanges;
        }
    }

    /// <summary>
    /// Gets the OPC technologies supported.
    /// </summary>
    [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
    [Description(@"Gets the OPC technologies supported.")]
    public virtual OpcTechnologies SupportedTechnologies
    {
        get
        {
            return BaseClient.SupportedTechnologies;
        }
    }

    /// <summary>
    /// Returns whether the <paramref name="handle"/> is a valid event subscription handle.
    /// </summary>
    /// <param name="handle">Event subscription handle, must be non-negative.</param>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="handle"/> must be non-negative.
    /// </para>
    /// </remarks>
#pragma warning disable 1591
    public bool IsKnownEventSubscriptionHandle(int handle)
#pragma warning restore 1591
    {
        var result = BaseClient.IsKnownEventSubscriptionHandle(handle);
        return result;
    }

    /// <summary>
    /// Gets the current state of the specified condition from the specified server.
    /// </summary>
    /// <param name="serverDescriptor">Server descriptor specifying the OPC A&amp;E server.</param>
    /// <param name="sourceDescriptor">Node descriptor specifying the source node.</param>
    /// <param name="conditionName">Name of the condition in the source.</param>
    /// <param name="attributes">Event attributes of interest requested for this condition.</param>
    /// <returns>Current state of the condition.</returns>
    /// <remarks>
    /// <para>
    /// This is a high-level method, making the best effort to manage all underlying OPC
    /// communications, hence suitable for scripting and other less time-critical situations.
    /// </para>
    /// <para>
    /// <note type="caution">
    /// Fails unless the specified OPC server supports the OPC Alarm&amp;Events protocol.
    /// </note>
    /// </para>
    /// <para>
    /// This method synchronously connects to the OPC A&amp;E server specified by <paramref name="serverDescriptor"/>
    /// and gets the current condition state of the condition with name <paramref name="conditionName"/> attached
    /// to the node specified by <paramref name="sourceDescriptor"/> from the specified server. Values or errors for all
    /// the attributes of interest specified by <paramref name="attributes"/> are retrieved and returned as
    /// an instance of <see cref="AEConditionState"/>.
    /// </para>
    /// <para>
    /// This method does not raise any type of failure, it encodes any failure to get particular item value or attribute
    /// value in the returned element by setting <see cref="AEConditionState.Errors"/> and/or
    /// <see cref="AEConditionState.AttributeErrors"/>.
    /// </para>
    /// <para>
    /// - If <see cref="AEConditionState.Errors"/> is not null, none of the subitem properties
    ///   have valid values.
    /// - If <see cref="AEConditionState.AttributeErrors"/> is not null and an index of certain attribute
    ///   has value HRESULT_CODE(E_FAIL) or OPC_E_INVALIDBRANCH, no relevant value or error was available for
    ///   that attribute.
    /// - If <see cref="AEConditionState.AttributeErrors"/> is not null and an index of certain attribute
    ///   has any other value than S_OK, the particular attribute has no valid value (either does not exist
    ///   or some failure occurred while accessing that attribute).
    /// </para>
    /// <para>
    /// NOTE: The attributes requested in argument attributes, but not supported by the specific server,
    /// are not represented even by having an error associated within their values.
    /// Furthermore, you cannot rely on the order and number of elements being the same as the caller
    /// supplied in argument attributes.
    /// </para>
    /// <para>
    /// NOTE: Some servers do not comply to specification and return an empty list in the response from
    /// the server, or do not return some of the requested attributes.
    /// </para>
    /// <para>
    /// NOTE: Some servers do not comply to specification and in case of an error getting attribute value,
    /// they will return OPC result code different from E_INVALIDBRANCH and HRESULT_CODE(E_FAIL).
    /// </para>
    /// <para>
    /// The parameters <paramref name="serverDescriptor"/>, <paramref name="sourceDescriptor"/>,
    /// <paramref name="conditionName"/> and <paramref name="attributes"/> cannot have a null value and the result of
    /// the method cannot be null.
    /// </para>
    /// </remarks>
    public virtual AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
        string conditionName, long[] attributes)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
        Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
        Contract.Requires<ArgumentNullException>(attributes != null, "attributes");
        Contract.Ensures(Contract.Result<AEConditionState>() != null);

        var result = BaseClient.GetConditionState(serverDescriptor, sourceDescriptor, conditionName, attributes);
        return result;
    }

    /// <summary>
    /// Acknowledges the specified condition.
    /// </summary>
    /// <param name="serverDescriptor">Server descriptor specifying the OPC A&amp;E server.</param>
    /// <param name="sourceDescriptor">Node descriptor specifying the source node.</param>
    /// <param name="conditionName">Name of the condition in the source.</param>
    /// <param name="activeTime">Time the condition became active (i.e. true) as contained in an event notification received for the condition.</param>
    /// <param name="cookie">State of the condition to acknowledge; this is a cookie value returned in the
    /// notification that the condition became active.</param>
    /// <param name="acknowledgerId">User acknowledging the condition.</param>
    /// <param name="comment">Comment from acknowledging user.</param>
    /// <remarks>
    /// <para>
    /// This is a high-level method, making the best effort to manage all underlying OPC
    /// communications, hence suitable for scripting and other less time-critical situations.
    /// </para>
    /// <para>
    /// <note type="caution">
    /// Fails unless the specified OPC server supports the OPC Alarm&amp;Events protocol.
    /// </note>
    /// </para>
    /// <para>
    /// This method synchronously connects to the OPC A&amp;E server specified by <paramref name="serverDescriptor"/>
    /// and acknowledges the condition with name <paramref name="conditionName"/> for the source specified by
    /// <paramref name="sourceDescriptor"/> on the specified server. If an error occurs acknowledging the condition,
    /// an exception is thrown.
    /// </para>
    /// <para>
    /// The <paramref name="cookie"/> parameter should be a cookie retrieved in an event notification.
    /// </para>
    /// <para>
    /// NOTE: If you are dealing with an event condition provided by an OPC A&amp;E server version 1.0a, you are not
    /// supposed to specify a cookie, and you should supply 0 as a value of parameter <paramref name="cookie"/>.
    /// NOTE: You can relatively easily get the cookie value by subscribing to events from the OPC event area hierarchy
    /// containing the source.
    /// </para>
    /// <para>
    /// The parameters <paramref name="serverDescriptor"/>, <paramref name="sourceDescriptor"/>,
    /// <paramref name="conditionName"/>, <paramref name="acknowledgerId"/>, and <paramref name="comment"/>
    /// cannot have a null value.
    /// </para>
    /// <para>
    /// The parameter <paramref name="activeTime"/> must be in UTC.
    /// </para>
    /// </remarks>
    public virtual void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName,
        DateTime activeTime, long cookie, string acknowledgerId, string comment)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
        Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
        Contract.Requires<ArgumentException>(activeTime.Kind == DateTimeKind.Utc, "The arguments activeTime must be in UTC.");
        Contract.Requires<ArgumentNullException>(acknowledgerId != null, "acknowledgerId");
        Contract.Requires<ArgumentNullException>(comment != null, "comment");

        BaseClient.AcknowledgeCondition(serverDescriptor, sourceDescriptor, conditionName, activeTime, cookie,
            acknowledgerId, comment);
    }

    /// <summary>
    /// Browses the specified OPC server location for servers with specified OPC technologies.
    /// </summary>
    /// <param name="location">Specific OPC server location to browse. Only empty string is supported as of version 1.0.</param>
    /// <param name="technologies">OPC technologies of the servers - flags enumeration can be combined.</param>
    /// <returns>Browsed information about the server array.</returns>
    /// <remarks>
    /// <para>
    /// The parameters <paramref name="location"/> cannot have a null value and the result of the method cannot be null.
    /// </para>
    /// </remarks>
    public virtual ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
    {
        Contract.Requires<ArgumentNullException>(location != null, "location");
        Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
        Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(),
            element => element != null));

        var result = BaseClient.BrowseServers(location, technologies);
        return result;
    }

    /// <summary>
    /// Browses the specified OPC event node of the specified server.
    /// </summary>
    /// <param name="serverDescriptor">Server descriptor specifying the OPC A&amp;E server.</param>
    /// <param name="parentNodeDescriptor">Node descriptor specifying the node to browse.</param>
    /// <param name="browseParameters">Parameters influencing the browsing.</param>
    /// <returns>Browsed information about the event node.</returns>
    /// <remarks>
    /// <para>
    /// This is a high-level method, making the best effort to manage all underlying OPC
    /// communications, hence suitable for scripting and other less time-critical situations.
    /// </para>
    /// <para>
    /// <note type="caution">
    /// Fails unless the specified OPC server supports the OPC Alarm&amp;Events protocol.
    /// </note>
    /// </para>
    /// <para>
    /// This method synchronously connects to the OPC A&amp;E server specified by <paramref name="serverDescriptor"/>
    /// and browses the specified event node hierarchy with parameters supplied in <paramref name="browseParameters"/>.
    /// If an error occurs while browsing, an exception is thrown.
    /// </para>
    /// <para>
    /// In terms of the OPC A&amp;E specification, browsing the event area hierarchy is an OPC AE server feature,
    /// while browsing the event source hierarchy is an OPC AE subscription feature.
    /// </para>
    /// <para>
    /// The parameters <paramref name="serverDescriptor"/>, <paramref name="parentNodeDescriptor"/>, and
    /// <paramref name="browseParameters"/> cannot have a null value and the result of the method cannot be null.
    /// </para>
    /// </remarks>
    /// <seealso cref="AddressSpace"/>
    public virtual AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, AENodeDescriptor parentNodeDescriptor, AEBrowseParameters browseParameters)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
        Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters");
        Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

        var result = BaseClient.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
        return result;
    }

    /// <summary>
    /// Queries information about event categories on the OPC server, with optional filtering
    /// by event type(s).
    /// </summary>
    /// <param name="serverDescriptor">Server descriptor specifying the OPC A&amp;E server.</param>
    /// <param name="eventTypes">Event types to limit the query to.</param>
    /// <returns>Categories meeting the criteria specified by the filter.</returns>
    /// <remarks>
    /// <para>
    /// This is a high-level method, making the best effort to manage all underlying OPC
    /// communications, hence suitable for scripting and other less time-critical situations.
    /// </para>
    /// <para>
    /// <note type="caution">
    /// Fails unless the specified OPC server supports the OPC Alarm&amp;Events protocol.
    /// </note>
    /// </para>
    /// <para>
    /// This method synchronously connects to the OPC A&amp;E server specified by <paramref name="serverDescriptor"/>
    /// and retrieves the information about the event categories matching the event types
    /// specified by <paramref name="eventTypes"/>.
    /// If an error occurs while querying the event categories,
    /// an exception is thrown.
    /// </para>
    /// <para>
    /// In terms of the OPC A&amp;E specification, querying on event categories is an OPC AE server feature,
    /// so the queried server must support the OPC AE Server.
    /// </para>
    /// <para>
    /// The parameters <paramref name="serverDescriptor"/> and <paramref name="eventTypes"/> cannot have a null value and
    /// the result of the method cannot be null.
    /// </para>
    /// </remarks>
    /// <seealso cref="AddressSpace"/>
    public virtual AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor, AEEventType eventTypes)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(eventTypes != null, "eventTypes");
        Contract.Ensures(Contract.Result<AECategoryElementCollection>() != null);

        var result = BaseClient.QueryEventCategories(serverDescriptor, eventTypes);
        return result;
    }

    /// <summary>
    /// Retrieves a list of conditions attached to a source node on the specified server.
    /// </summary>
    /// <param name="serverDescriptor">Server descriptor specifying the OPC A&amp;E server.</param>
    /// <param name="sourceNodeDescriptor">Node descriptor specifying the event source node to query for conditions.</param>
    /// <returns>List of conditions on the specified source.</returns>
    /// <remarks>
    /// <para>
    /// This is a high-level method, making the best effort to manage all underlying OPC
    /// communications, hence suitable for scripting and other less time-critical situations.
    /// </para>
    /// <para>
    /// <note type="caution">
    /// Fails unless the specified OPC server supports the OPC Alarm&amp;Events protocol.
    /// </note>
    /// </para>
    /// <para>
    /// This method synchronously connects to the OPC A&amp;E server specified by <paramref name="serverDescriptor" />
    /// and retrieves all available conditions (condition names) for the source specified by
    /// <paramref name="sourceNodeDescriptor" />.
    /// If an error occurs while querying the conditions, an exception is thrown.
    /// </para>
    /// <para>
    /// Using an empty node descriptor or node descriptor ending with a branch delimiter in QN <paramref name="sourceNodeDescriptor"/> will
    /// recursively browse for both event sources and event conditions that are children of the specified node (if allowed
    /// by the OPC AE protocol). You can thus encounter non-valid values (Value = false) as a result of the browse,
    /// and you can use this behavior to determine valid sources through detection of a valid value (Value = true).
    /// </para>
    /// <para>
    /// In terms of the OPC A&amp;E specification, querying the ES condition related categories is an OPC AE server feature, so
    /// the queried server must support the OPC AE Server. Querying for event source conditions is an OPC AE subscription feature.
    /// </para>
    /// <para>
    /// The parameters <paramref name="serverDescriptor" /> and <paramref name="sourceNodeDescriptor" /> cannot have a null value and
    /// the result of the method cannot be null.
    /// </para>
    /// </remarks>
    /// <seealso cref="AddressSpace" />
    public virtual AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor, AENodeDescriptor sourceNodeDescriptor)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(sourceNodeDescriptor != null, "sourceNodeDescriptor");
        Contract.Requires((sourceNodeDescriptor == null)
            || (sourceNodeDescriptor.QualifiedName != null));
        Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);

        var result = BaseClient.QuerySourceConditions(serverDescriptor, sourceNodeDescriptor);
        return result;
    }

    /// <summary>
    /// Subscribes to events from the specified server.
    /// </summary>
    /// <param name="serverDescriptor">Server descriptor specifying the OPC A&amp;E server.</param>
    /// <param name="subscriptionParameters">Event subscription parameters.</param>
    /// <param name="refreshWhenActive">Value of the initial &quot;refresh when &quot;active state&quot; parameter.</param>
    /// <param name="callback">Delegate to be called when notifications arrive (using OPC-style Advise model).</param>
    /// <param name="state">State to be echoed to the notification callback.</param>
    /// <returns>Event subscription handle.</returns>
    /// <remarks>
    /// <para>
    /// <note type="caution">
    /// Fails unless the specified OPC server supports the OPC Alarm&amp;Events protocol.
    /// </note>
    /// </para>
    /// <para>
    /// This method synchronously connects to the OPC A&amp;E server specified by <paramref name="serverDescriptor"/>
    /// and adds an event subscription with parameters supplied in <paramref name="subscriptionParameters"/>.
    /// </para>
    /// <para>
    /// The parameters <paramref name="serverDescriptor"/>, and <paramref name="subscriptionParameters"/>
    /// cannot have a null value.
    /// </para>
    /// </remarks>
#pragma warning disable 1591
    public virtual int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters,
        bool refreshWhenActive, EasyAENotificationEventHandler callback, object state)
#pragma warning restore 1591
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(subscriptionParameters != null, "subscriptionParameters");

        var result = BaseClient.SubscribeEvents(Delegate(new EasyAEEventsSubscriptionArguments(serverDescriptor,
            subscriptionParameters, refreshWhenActive, callback, state)));
        return result;
    }

    /// <summary>
    /// Changes the specified event subscription characteristics.
    /// </summary>
    /// <param name="handle">Event subscription handle.
    /// </param>
    /// <param name="notificationRate">Notification rate in milliseconds.
    /// </param>
    /// <param name="filter">Event filter.
    /// </param>
    /// <param name="active">Whether to activate or deactivate the subscription.
    /// </param>
    /// <remarks>
    /// <para>
    /// <note type="caution">
    /// Range of the notification rate is limited, by an implementation-specific value.
    /// </note>
    /// </para>
    /// <para>
    /// The parameter <paramref name="filter"/> cannot have a null value.
    /// </para>
    /// <para>
    /// The parameter <paramref name="notificationRate"/> must be a supported notification rate.
    /// </para>
    /// </remarks>
#pragma warning disable 1591
    public virtual void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
#pragma warning restore 1591
    {
        Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidNotificationRate(notificationRate), "notificationRate");
        Contract.Requires<ArgumentNullException>(filter != null, "filter");

        BaseClient.ChangeEventSubscription(handle, notificationRate, filter, active);
    }

    /// <summary>
    /// Refreshes the specified event subscription.
    /// </summary>
    /// <param name="handle">Event subscription handle.</param>
#pragma warning disable 1591
    public virtual void RefreshEventSubscription(int handle)
#pragma warning restore 1591
    {
        BaseClient.RefreshEventSubscription(handle);
    }

    /// <summary>
    /// Unsubscribes from events from the specified event subscription.
    /// </summary>
    /// <param name="handle">Event subscription handle.</param>
#pragma warning disable 1591
    public virtual void UnsubscribeEvents(int handle)
#pragma warning restore 1591
    {
        BaseClient.UnsubscribeEvents(handle);
    }

    /// <summary>
    /// Unsubscribes from all events from the event subscription specified in previous call to the
    /// <see cref="SubscribeEvents"/> method.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method synchronously connects to the underlying OPC server or A&amp;E server and cancels
    /// event subscriptions created in previous call(s) to the <see cref="SubscribeEvents"/> method.
    /// </para>
    /// </remarks>
#pragma warning disable 1591
    public virtual void UnsubscribeAllEvents()
#pragma warning restore 1591
    {
        BaseClient.UnsubscribeAllEvents();
    }

    /// <summary>
    /// Pulls an event notification from the &quot;pull queues&quot; maintained by this wrapper.
    /// </summary>
    /// <param name="millisecondsTimeout">
    /// Timeout in milliseconds. This method can be blocked as most for this time if no notification is available.
    /// Specify <see cref="TimeoutUtilities.InfiniteTimeout"/> to wait indefinitely (not recommended).
    /// </param>
    /// <returns>
    /// Notification event arguments if the notification occurs within the specified timeout,
    /// null otherwise.
    /// </returns>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="millisecondsTimeout"/> must be a valid timeout specifier.
    /// </para>
    /// </remarks>
#pragma warning disable 1591
    public virtual EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
#pragma warning restore 1591
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        var eventArgs = BaseClient.PullNotification(millisecondsTimeout);
        var result = (eventArgs != null) ? Undelegate(eventArgs) : null;
        return result;
    }

    /// <summary>
    /// Pulls multiple event notifications from the &quot;pull queues&quot; maintained by this wrapper.
    /// </summary>
    /// <param name="millisecondsTimeout">
    /// Timeout in milliseconds. This method can be blocked as most for this time if no notification is available.
    /// Specify <see cref="TimeoutUtilities.InfiniteTimeout"/> to wait indefinitely (not recommended).
    /// </param>
    /// <returns>
    /// Array of notification event arguments, one or more,
    /// if at least one notification occurs within the specified timeout, null otherwise.
    /// </returns>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="millisecondsTimeout"/> must be a valid timeout specifier.
    /// </para>
    /// </remarks>
#pragma warning disable 1591
    public virtual EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
#pragma warning restore 1591
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
        Contract.Ensures((Contract.Result<EasyAENotificationEventArgs[]>() == null)
            || // ReSharper disable once AssignNullToNotNullAttribute
               Contract.ForAll(Contract.Result<EasyAENotificationEventArgs[]>(),
                obj => obj != null));

        var eventArgsArray = BaseClient.PullMultipleNotifications(millisecondsTimeout);
        var result = (eventArgsArray != null) ? Undelegate(eventArgsArray) : null;
        return result;
    }

    /// <summary>
    /// Raised for every OPC event subscribed to by the
    /// <see cref="SubscribeEvents"/> method. This method can be called whether this is a
    /// refresh or standard event notification.
    /// </summary>
    /// <remarks>
    /// <para>
    /// There are two ways of handling OPC events generated by an OPC server:
    /// - Subscribe to events using the <see cref="SubscribeEvents"/> method and wait for these
    /// events to occur using the the <see cref="Notification"/> event.
    /// - Call the <see cref="PullNotification(int)"/> method. This method will block
    /// until either an OPC event occurs or the specified timeout expires.
    /// </para>
    /// <para>
    /// When a client is disconnected from an OPC server, or the server is not running,
    /// the <see cref="EventingFailure"/> event will occur. The client should call the
    /// <see cref="UnsubscribeEvents"/> or <see cref="UnsubscribeAllEvents"/> methods to release 
    /// resources. When the client later connects to the server again (perhaps after attempting 
    /// a reconnection), the server subscriptions will have to be re-created using the <see cref="SubscribeEvents"/> method. 
    /// </para>
    /// </remarks>
    /// <seealso cref="SubscribeEvents"/>
    /// <seealso cref="EventingFailure"/>
    [Description("Raised for every OPC event subscribed to by the SubscribeEvents method. "
        + "This method can be called whether this is a refresh or standard event notification.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_SubscribeEvents")]
    [field: NonSerialized]
    public event EasyAENotificationEventHandler Notification;

    /// <summary>
    /// Raised when a failure in the eventing infrastructure occurs.
    /// </summary>
    /// <remarks>
    /// <para>
    /// When this event is raised, the eventing is disabled and the client should not rely
    /// that the subscribed events will continue to fire. The client is expected to remove all
    /// subscriptions by calling appropriate "...Unsubscribe..." method.
    /// </para>
    /// <para>
    /// Normally no such failure should occur, however the event is there to prevent loss
    /// of information about this event type in the case it does happen.
    /// </para>
    /// </remarks>
    [Description("Raised when a failure in the eventing infrastructure occurs.")]
    [field: NonSerialized]
    public event FailureEventHandler EventingFailure;

    #endregion

    /// <exclude/>
    #region Protected members
    
    /// <summary>
    /// Creates new <see cref="EasyAEEventsSubscriptionArguments" /> value
    /// from a set of arguments.
    /// </summary>
    /// <param name="arguments">A set of arguments.</param>
    /// <returns>
    /// The new <see cref="EasyAEEventsSubscriptionArguments" /> value.
    /// </returns>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="arguments" /> cannot have a null value and the result of the method cannot be null.
    /// </para>
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Delegate")]
    [NotNull]
    protected virtual EasyAEEventsSubscriptionArguments Delegate([NotNull] EasyAEEventsSubscriptionArguments arguments)
    {
        Contract.Requires<ArgumentNullException>(arguments != null, "arguments");
        Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);

        return arguments;
    }

    /// <summary>
    /// Releases the unmanaged resources used by the client and optionally releases
    /// the managed resources.
    /// </summary>
    /// <param name="disposing">
    /// true to release both managed and unmanaged resources;
    /// false to release only unmanaged resources.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
        Contract.Ensures(_disposed);

        if (!_disposed)
        {
            if (disposing)
            {
                (BaseClient as IDisposable)?.Dispose();
            }

            _disposed = true;
        }
    }

    /// <exclude/>
    /// <summary>
    /// Gets an object that serves as a custom service provider.
    /// </summary>
    /// <param name="serviceType">A service type.</param>
    /// <returns>
    /// Service object of type <paramref name="serviceType"/> if the service is found, null otherwise.
    /// </returns>
    /// <remarks>
    /// <para>
    /// <note type="implementnotes">
    /// This method must ensure correct behavior of the <see cref="IDisposable" />
    /// method if the instance being forwarded to implements that interface.
    /// </note>
    /// </para>
    /// <para>
    /// The parameter <paramref name="serviceType"/> cannot have a null value and the return value can be null.
    /// </para>
    /// </remarks>
    [CanBeNull]
    protected virtual object GetService([NotNull] Type serviceType)
    {
        Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

        if (serviceType == typeof(IDisposable))
            return this;
        else if (serviceType == typeof(IEasyAEClient))
            return this;

        return BaseClient.GetService(serviceType);
    }

    /// <summary>
    /// Invokes the <see cref="EventingFailure"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="failureEventArgs"/> cannot have a null value.
    /// </para>
    /// </remarks>
    protected void InvokeEventingFailure([NotNull] FailureEventArgs failureEventArgs)
    {
        Contract.Requires<ArgumentNullException>(failureEventArgs != null, "failureEventArgs");

        var handler = EventingFailure;
        if (handler != null)
        {
            // Do not catch exceptions happening here.
            // ReSharper disable once AssignNullToNotNullAttribute
            handler(this, failureEventArgs);
        }
    }

    /// <summary>
    /// Invokes the <see cref="Notification"/> event.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="notificationEventArgs"/> cannot have a null value.
    /// </para>
    /// </remarks>
    protected void InvokeNotification([NotNull] EasyAENotificationEventArgs notificationEventArgs)
    {
        Contract.Requires<ArgumentNullException>(notificationEventArgs != null, "notificationEventArgs");

        var handler = Notification;
        if (handler != null)
        {
            // Do not catch exceptions happening here.
            handler(this, notificationEventArgs);
        }
    }

    /// <summary>
    /// Creates new <see cref="EasyAENotificationEventArgs" /> value from an
    /// existing object.
    /// </summary>
    /// <param name="eventArgs">A source value of <see cref="EasyAENotificationEventArgs" />.</param>
    /// <returns>Repackaged value.</returns>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="eventArgs" /> cannot have a null value and the result of the method cannot be null.
    /// </para>
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
    [NotNull]
    protected virtual EasyAENotificationEventArgs Undelegate([NotNull] EasyAENotificationEventArgs eventArgs)
    {
        Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
        Contract.Ensures(Contract.Result<EasyAENotificationEventArgs>() != null);

        return eventArgs;
    }

    /// <summary>
    /// Creates new <see cref="EasyAENotificationEventArgs" /> array from an
    /// existing <see cref="EasyAENotificationEventArgs" /> array.
    /// </summary>
    /// <param name="eventArgsArray">A source array.</param>
    /// <returns>Repackaged EasyAE notification event arguments.</returns>
    /// <remarks>
    /// <para>
    /// The parameter <paramref name="eventArgsArray"/> cannot have a null value and the result of the method cannot be null.
    /// </para>
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
    [NotNull]
    protected EasyAENotificationEventArgs[] Undelegate([NotNull] EasyAENotificationEventArgs[] eventArgsArray)
    {
        Contract.Requires<ArgumentNullException>(eventArgsArray != null, "eventArgsArray");
        Contract.Ensures(Contract.Result<EasyAENotificationEventArgs[]>() != null);

        return eventArgsArray.Select(Undelegate).ToArray();
    }

    #endregion

    /// <exclude/>
    #region Private methods

    private void BaseClientOnEventingFailure([NotNull] object sender, [NotNull] FailureEventArgs failureEventArgs)
    {
        Contract.Requires<ArgumentNullException>(sender != null, "sender");
        Contract.Requires<ArgumentNullException>(failureEventArgs != null, "failureEventArgs");

        InvokeEventingFailure(failureEventArgs);
    }

    private void BaseClientOnNotification([NotNull] object sender, [NotNull] EasyAENotificationEventArgs eventArgs)
    {
        Contract.Requires<ArgumentNullException>(sender != null, "sender");
        Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");

        InvokeNotification(Undelegate(eventArgs));
    }

    [ContractVerification(false)] // Invariant of property BaseClient - left here on purpose - just so tat we can call _baseClient!=null
    private bool HasBaseClient()
    {
        var result = (_baseClient != null);
        return result;
    }
    #endregion

    /// <exclude/>
    #region Contract invariant

    [ContractInvariantMethod]
    protected virtual void ObjectInvariant()
    {
        Contract.Invariant(_baseClient != null);
    }

    #endregion

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull] private IEasyAEClient _baseClient;
    private bool _disposed;
}

#endif

}
