using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Licensing;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Allows simple access to OPC Alarms&amp;Events servers: licensing over the composite client, whose providers are the
	/// enqueuing client over the engine and the client for unsupported technologies.
	/// </summary>
	[ComVisible(false)]
	public class EasyAEClient : EasyAEClientStaticDataBase, IEasyAEClient, INamedCaller
	{
		/// <summary>
		/// Creates a client over the in-memory engine.
		/// </summary>
		public EasyAEClient() : this(new InMemoryEasyAEClient())
		{
		}

		/// <summary>
		/// Creates a client over the given engine.
		/// </summary>
		/// <param name="engine">The innermost client, which talks to the OPC servers.</param>
		public EasyAEClient([NotNull] IEasyAEClient engine)
		{
			var composite = new CompositeEasyAEClient();
			composite.ServiceProviders.Add(new EnqueuingEasyAEClient { BaseClient = engine });
			// Supporting no technology, it takes every server whose technology no other provider supports.
			composite.ServiceProviders.Add(new UnsupportedEasyAEClient(OpcTechnologies.None));
			_client = new LicensingEasyAEClient(composite, this);
		}

		/// <summary>Gets the name of the caller: the Caller of the instance mode.</summary>
		string INamedCaller.CallerName
		{
			get { return (GetService(typeof(IEasyAEClientSettings)) as IEasyAEClientSettings)?.InstanceParameters.Mode.Caller; }
		}

		/// <summary>Gets the object that implements the service, or null.</summary>
		public object GetService(Type serviceType) { return _client.GetService(serviceType); }

		/// <summary>Gets the handle ranges allocated by this client.</summary>
		public IEnumerable<Int32Range> HandleRanges { get { return _client.HandleRanges; } }

		/// <summary>Gets the OPC technologies supported.</summary>
		public OpcTechnologies SupportedTechnologies { get { return _client.SupportedTechnologies; } }

		/// <summary>Determines whether the given event subscription handle is known to this client.</summary>
		public bool IsKnownEventSubscriptionHandle(int handle) { return _client.IsKnownEventSubscriptionHandle(handle); }

		/// <summary>Returns the current state of a condition instance.</summary>
		public AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName, long[] attributes)
		{
			return _client.GetConditionState(serverDescriptor, sourceDescriptor, conditionName, attributes);
		}

		/// <summary>Acknowledges a condition.</summary>
		public void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName, DateTime activeTime, long cookie, string acknowledgerId, string comment)
		{
			_client.AcknowledgeCondition(serverDescriptor, sourceDescriptor, conditionName, activeTime, cookie, acknowledgerId, comment);
		}

		/// <summary>Browses the OPC servers at a location.</summary>
		public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies) { return _client.BrowseServers(location, technologies); }

		/// <summary>Browses the areas and sources under an area.</summary>
		public AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, AENodeDescriptor parentNodeDescriptor, AEBrowseParameters browseParameters)
		{
			return _client.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
		}

		/// <summary>Queries the event categories for the given event types.</summary>
		public AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor, AEEventType eventTypes)
		{
			return _client.QueryEventCategories(serverDescriptor, eventTypes);
		}

		/// <summary>Queries the conditions of a source.</summary>
		public AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor, AENodeDescriptor sourceNodeDescriptor)
		{
			return _client.QuerySourceConditions(serverDescriptor, sourceNodeDescriptor);
		}

		/// <summary>Subscribes to OPC events.</summary>
		public int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters, bool refreshWhenActive, EasyAENotificationEventHandler callback, object state)
		{
			return _client.SubscribeEvents(serverDescriptor, subscriptionParameters, refreshWhenActive, callback, state);
		}

		/// <summary>Changes an event subscription.</summary>
		public void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
		{
			_client.ChangeEventSubscription(handle, notificationRate, filter, active);
		}

		/// <summary>Refreshes an event subscription.</summary>
		public void RefreshEventSubscription(int handle) { _client.RefreshEventSubscription(handle); }

		/// <summary>Unsubscribes an event subscription.</summary>
		public void UnsubscribeEvents(int handle) { _client.UnsubscribeEvents(handle); }

		/// <summary>Unsubscribes all event subscriptions.</summary>
		public void UnsubscribeAllEvents() { _client.UnsubscribeAllEvents(); }

		/// <summary>Pulls a notification; null when none arrives within the timeout.</summary>
		public EasyAENotificationEventArgs PullNotification(int millisecondsTimeout) { return _client.PullNotification(millisecondsTimeout); }

		/// <summary>Pulls the notifications available; null when none arrives within the timeout.</summary>
		public EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout) { return _client.PullMultipleNotifications(millisecondsTimeout); }

		/// <summary>Raised when a failure in the eventing infrastructure occurs.</summary>
		public event FailureEventHandler EventingFailure
		{
			add { _client.EventingFailure += value; }
			remove { _client.EventingFailure -= value; }
		}

		/// <summary>Raised for every OPC event notification.</summary>
		public event EasyAENotificationEventHandler Notification
		{
			add { _client.Notification += value; }
			remove { _client.Notification -= value; }
		}

		[NotNull] private readonly IEasyAEClient _client;
	}
}
