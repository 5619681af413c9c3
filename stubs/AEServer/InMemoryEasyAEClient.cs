// Stand-in for the innermost OPC Alarms&Events client, the COM engine that would talk to OPC AE servers through DCOM
// (OPCEnum, IOPCEventServer, IOPCEventAreaBrowser, IOPCEventSubscriptionMgt, IOPCEventSink), which does not exist here.
// It sits where that engine would, under the project's own pipeline, and computes every answer from the in-memory
// servers (InMemoryAEServer) that its callers fill. It follows the conventions of UnsupportedEasyAEClient: browse,
// query and condition errors as OpcException, its own handle range, notifications that echo the subscription
// arguments, raising Notification and then invoking Arguments.Callback; an exception thrown there is raised as
// EventingFailure.

using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.Engine;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;
using BriviNex.EasyOpc.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// An in-memory OPC Alarms&amp;Events client over in-memory servers.
	/// </summary>
	public sealed class InMemoryEasyAEClient : IEasyAEClient, IEasyAEClientSettings
	{
		/// <summary>
		/// REGDB_E_CLASSNOTREG, reported for an unknown server.
		/// </summary>
		private const int ClassNotRegistered = unchecked((int) 0x80040154);

		/// <summary>
		/// E_INVALIDARG, reported for unknown areas, sources, categories and conditions, and for a mismatched acknowledgement.
		/// </summary>
		private const int InvalidArgument = unchecked((int) 0x80070057);

		private const int HandleOffset = 0x10000000;

		#region Filling the state

		/// <summary>
		/// Adds a server at <paramref name="location"/> ("" for the local machine) and returns it.
		/// </summary>
		[NotNull]
		public InMemoryAEServer AddServer([NotNull] string location, [NotNull] string progId, [NotNull] string description = "",
			[NotNull] string vendor = "")
		{
			Contract.Requires<ArgumentNullException>(location != null, "location");
			Contract.Requires<ArgumentNullException>(progId != null, "progId");

			var serverElement = new ServerElement(OpcTechnologies.Com, "opcae://" + ((location.Length == 0) ? "localhost" : location) + "/" + progId,
				location, Guid.Empty, "", progId, progId, description, vendor, new ServerCategories { OpcAlarmsAndEvents10 = true });
			var server = new InMemoryAEServer(this, serverElement);
			lock (_serialize)
				_servers.Add(Key(location, progId), server);
			return server;
		}

		#endregion

		#region IServiceProvider Members

		/// <summary>
		/// Answers <see cref="IEasyAEClient"/> and <see cref="IEasyAEClientSettings"/> with this object, and null otherwise.
		/// </summary>
		public object GetService(Type serviceType)
		{
			return ((serviceType == typeof(IEasyAEClient)) || (serviceType == typeof(IEasyAEClientSettings))) ? this : null;
		}

		#endregion

		#region IEasyAEClientSettings Members

		/// <summary>Gets or sets the instance parameters (stored only).</summary>
		public EasyAEInstanceParameters InstanceParameters { get; set; } = new EasyAEInstanceParameters();

		/// <summary>Gets or sets the isolated parameters (stored only).</summary>
		public EasyAEAdaptableParameters IsolatedParameters { get; set; } = new EasyAEAdaptableParameters();

		/// <summary>Gets or sets whether the connection is isolated (stored only).</summary>
		public bool Isolated { get; set; }

		#endregion

		#region IEasyAEClient Members

		/// <summary>Gets the handle range of this client.</summary>
		public IEnumerable<Int32Range> HandleRanges
		{
			get { return new[] { Int32Range.Create(HandleOffset, HandleOffset + 0xFFFFFFF) }; }
		}

		/// <summary>Gets the OPC technologies supported: COM.</summary>
		public OpcTechnologies SupportedTechnologies
		{
			get { return OpcTechnologies.Com; }
		}

		/// <summary>Determines whether the handle is a handle of a current subscription.</summary>
		public bool IsKnownEventSubscriptionHandle(int handle)
		{
			lock (_serialize)
				return _subscriptions.ContainsKey(handle);
		}

		/// <summary>Gets the state of a condition instance, with the requested attributes.</summary>
		public AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
			string conditionName, long[] attributes)
		{
			Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
			Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
			Contract.Requires<ArgumentNullException>(attributes != null, "attributes");

			lock (_serialize)
				return Perform(() => GetServer(serverDescriptor).GetConditionState(QualifiedName(sourceDescriptor), conditionName, attributes));
		}

		/// <summary>Acknowledges the current activation of a condition instance.</summary>
		public void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName,
			DateTime activeTime, long cookie, string acknowledgerId, string comment)
		{
			Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
			Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
			Contract.Requires<ArgumentException>(activeTime.Kind == DateTimeKind.Utc, "The arguments activeTime must be in UTC.");
			Contract.Requires<ArgumentNullException>(acknowledgerId != null, "acknowledgerId");
			Contract.Requires<ArgumentNullException>(comment != null, "comment");

			lock (_serialize)
				Perform(() =>
				{
					GetServer(serverDescriptor).AcknowledgeCondition(QualifiedName(sourceDescriptor), conditionName, activeTime, cookie,
						acknowledgerId, comment);
					return 0;
				});
		}

		/// <summary>Browses the servers at a location.</summary>
		public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
		{
			Contract.Requires<ArgumentNullException>(location != null, "location");

			var result = new ServerElementCollection();
			if ((technologies & OpcTechnologies.Com) != 0)
				lock (_serialize)
					foreach (InMemoryAEServer server in _servers.Values.Where(s => NormalizeLocation(s.ServerElement.Location) == NormalizeLocation(location)))
						result.Add(server.ServerElement);
			return result;
		}

		/// <summary>Browses the areas and sources under an area.</summary>
		public AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, AENodeDescriptor parentNodeDescriptor,
			AEBrowseParameters browseParameters)
		{
			Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
			Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters");

			lock (_serialize)
				return Perform(() => GetServer(serverDescriptor).BrowseNodes(QualifiedName(parentNodeDescriptor), browseParameters.BrowseFilter));
		}

		/// <summary>Queries the event categories of the given event types.</summary>
		public AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor, AEEventType eventTypes)
		{
			Contract.Requires<ArgumentNullException>(eventTypes != null, "eventTypes");

			lock (_serialize)
				return Perform(() => GetServer(serverDescriptor).QueryEventCategories(eventTypes.InternalValue));
		}

		/// <summary>Queries the conditions of a source.</summary>
		public AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor, AENodeDescriptor sourceNodeDescriptor)
		{
			Contract.Requires<ArgumentNullException>(sourceNodeDescriptor != null, "sourceNodeDescriptor");

			lock (_serialize)
				return Perform(() => GetServer(serverDescriptor).QuerySourceConditions(QualifiedName(sourceNodeDescriptor)));
		}

		/// <summary>
		/// Subscribes to events. An unknown server gives a handle and one error notification, as in
		/// <see cref="UnsupportedEasyAEClient"/>.
		/// </summary>
		public int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters,
			bool refreshWhenActive, EasyAENotificationEventHandler callback, object state)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(subscriptionParameters != null, "subscriptionParameters");

			lock (_serialize)
			{
				var subscription = new Subscription
				{
					Arguments = new EasyAEEventsSubscriptionArguments(serverDescriptor, subscriptionParameters, refreshWhenActive, callback, state)
				};
				int handle = HandleOffset + _nextHandle++;
				_subscriptions.Add(handle, subscription);
				subscription.Server = FindServer(serverDescriptor);
				if (subscription.Server == null)
					Notify(subscription, new EasyAENotificationEventArgs(Echo(subscription))
					{
						Exception = UnknownServerException(serverDescriptor), ErrorCode = ClassNotRegistered
					});
				else if (refreshWhenActive && subscriptionParameters.Active)
					Refresh(subscription);
				return handle;
			}
		}

		/// <summary>Changes the notification rate, filter and active state of a subscription.</summary>
		public void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
		{
			Contract.Requires<ArgumentNullException>(filter != null, "filter");

			lock (_serialize)
			{
				Subscription subscription = GetSubscription(handle, "change");
				AESubscriptionParameters parameters = subscription.Arguments.SubscriptionParameters;
				bool activated = active && !parameters.Active;
				subscription.Arguments.SubscriptionParameters = new AESubscriptionParameters(active, notificationRate, filter,
					parameters.ReturnedAttributesByCategory);
				if (activated && subscription.Arguments.RefreshWhenActive && (subscription.Server != null))
					Refresh(subscription);
			}
		}

		/// <summary>
		/// Sends one refresh notification per active or unacknowledged condition that passes the filter, then one
		/// notification with RefreshComplete.
		/// </summary>
		public void RefreshEventSubscription(int handle)
		{
			lock (_serialize)
			{
				Subscription subscription = GetSubscription(handle, "refresh");
				if (subscription.Server != null)
					Refresh(subscription);
			}
		}

		/// <summary>Unsubscribes a subscription.</summary>
		public void UnsubscribeEvents(int handle)
		{
			lock (_serialize)
			{
				GetSubscription(handle, "unsubscribe");
				_subscriptions.Remove(handle);
			}
		}

		/// <summary>Unsubscribes all subscriptions of this client.</summary>
		public void UnsubscribeAllEvents()
		{
			lock (_serialize)
				_subscriptions.Clear();
		}

		/// <summary>Not supported: this client only pushes (see <see cref="EnqueuingEasyAEClient"/>).</summary>
		public EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
		{
			throw new NotSupportedException();
		}

		/// <summary>Not supported: this client only pushes (see <see cref="EnqueuingEasyAEClient"/>).</summary>
		public EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
		{
			throw new NotSupportedException();
		}

		/// <summary>Raised with the exception thrown by a Notification handler or a subscription's callback.</summary>
		public event FailureEventHandler EventingFailure;

		/// <summary>Raised for every notification, before the subscription's callback is invoked.</summary>
		public event EasyAENotificationEventHandler Notification;

		#endregion

		#region Internal (used by the servers)

		/// <summary>
		/// Delivers an event to every subscription to <paramref name="server"/> whose filter it passes.
		/// </summary>
		internal void Deliver([NotNull] InMemoryAEServer server, [NotNull] AEEventData eventData, AEEventTypes eventType,
			short changeMask, bool refresh)
		{
			lock (_serialize)
				foreach (Subscription subscription in _subscriptions.Values.Where(s => s.Server == server).ToArray())
					Deliver(subscription, eventData, eventType, changeMask, refresh);
		}

		#endregion

		#region Private

		private void Deliver([NotNull] Subscription subscription, [NotNull] AEEventData eventData, AEEventTypes eventType,
			short changeMask, bool refresh)
		{
			AESubscriptionParameters parameters = subscription.Arguments.SubscriptionParameters;
			AESubscriptionFilter filter = parameters.Filter;
			string source = eventData.QualifiedSourceName;
			if (!parameters.Active
				|| ((filter.EventTypes.InternalValue & eventType) == 0)
				|| ((filter.Categories.Length != 0) && !filter.Categories.Contains(eventData.CategoryId))
				|| (eventData.Severity < filter.LowSeverity) || (eventData.Severity > filter.HighSeverity)
				|| ((filter.Sources.Length != 0) && !filter.Sources.Any(s => QualifiedName(s) == source))
				|| ((filter.Areas.Length != 0) && !filter.Areas.Any(a => subscription.Server.IsInArea(source, QualifiedName(a)))))
				return;

			var attributeValues = new AEAttributeValueDictionary();
			if (parameters.ReturnedAttributesByCategory.TryGetValue(eventData.CategoryId, out long[] attributeIds))
				foreach (long id in attributeIds)
					attributeValues[id] = eventData.AttributeValues.TryGetValue(id, out object value) ? value : null;

			var eventArgs = new EasyAENotificationEventArgs(Echo(subscription))
			{
				Refresh = refresh,
				ChangeMask = changeMask,
				ActiveChanged = (changeMask & 0x01) != 0,
				AcknowledgedChanged = (changeMask & 0x02) != 0,
				EnabledChanged = (changeMask & 0x04) != 0,
				QualityChanged = (changeMask & 0x08) != 0,
				SeverityChanged = (changeMask & 0x10) != 0,
				SubconditionChanged = (changeMask & 0x20) != 0,
				MessageChanged = (changeMask & 0x40) != 0,
				AttributeChanged = (changeMask & 0x80) != 0,
				EventData = new AEEventData(source, eventData.Time, eventData.Message, eventData.EventType, eventData.CategoryId,
					eventData.Severity, attributeValues, eventData.ConditionName, eventData.SubconditionName, eventData.Enabled,
					eventData.Active, eventData.Acknowledged, eventData.Quality, eventData.AcknowledgeRequired, eventData.ActiveTime,
					eventData.Cookie, eventData.ActorId)
			};
			Notify(subscription, eventArgs);
		}

		private void Refresh([NotNull] Subscription subscription)
		{
			foreach (AEEventData eventData in subscription.Server.RefreshConditions())
				Deliver(subscription, eventData, AEEventTypes.Condition, 0, true);
			Notify(subscription, new EasyAENotificationEventArgs(Echo(subscription)) { RefreshComplete = true });
		}

		/// <summary>
		/// Raises <see cref="Notification"/>, then invokes the subscription's callback, each reporting its failure through
		/// <see cref="EventingFailure"/>.
		/// </summary>
		private void Notify([NotNull] Subscription subscription, [NotNull] EasyAENotificationEventArgs eventArgs)
		{
			Dispatch(() => Notification?.Invoke(this, eventArgs));
			Dispatch(() => subscription.Arguments.Callback?.Invoke(this, eventArgs));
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

		/// <summary>
		/// A copy of the subscription arguments for one notification, keeping the state and the callback.
		/// </summary>
		[NotNull]
		private static EasyAEEventsSubscriptionArguments Echo([NotNull] Subscription subscription)
		{
			EasyAEEventsSubscriptionArguments a = subscription.Arguments;
			return new EasyAEEventsSubscriptionArguments(a.ServerDescriptor, a.SubscriptionParameters, a.RefreshWhenActive, a.Callback, a.State);
		}

		[NotNull]
		private InMemoryAEServer GetServer([NotNull] ServerDescriptor serverDescriptor)
		{
			InMemoryAEServer server = FindServer(serverDescriptor);
			if (server == null)
				throw OpcException.Create(ClassNotRegistered, UnknownServerException(serverDescriptor));
			return server;
		}

		[CanBeNull]
		private InMemoryAEServer FindServer([NotNull] ServerDescriptor serverDescriptor)
		{
			_servers.TryGetValue(Key(serverDescriptor.MachineName, serverDescriptor.ServerClass), out InMemoryAEServer server);
			return server;
		}

		[NotNull]
		private static Exception UnknownServerException([NotNull] ServerDescriptor serverDescriptor)
		{
			return new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unknown OPC Alarms&Events server \"{0}\".",
				serverDescriptor.UrlString));
		}

		[NotNull]
		private Subscription GetSubscription(int handle, [NotNull] string operation)
		{
			if (!_subscriptions.TryGetValue(handle, out Subscription subscription))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
					"Attempt to {0} an event subscription using an unknown handle {1}.", operation, handle));
			return subscription;
		}

		/// <summary>
		/// Runs a server operation, reporting its argument errors as <see cref="OpcException"/>.
		/// </summary>
		private static T Perform<T>([NotNull] Func<T> operation)
		{
			try
			{
				return operation();
			}
			catch (ArgumentException exception)
			{
				throw OpcException.Create(InvalidArgument, exception);
			}
		}

		[NotNull]
		private static string QualifiedName([NotNull] AENodeDescriptor nodeDescriptor)
		{
			return nodeDescriptor.QualifiedName ?? "";
		}

		[NotNull]
		private static string NormalizeLocation([CanBeNull] string location)
		{
			location = (location ?? "").Trim().ToUpperInvariant();
			return ((location == ".") || (location == "LOCALHOST") || (location == "127.0.0.1")) ? "" : location;
		}

		[NotNull]
		private static string Key([CanBeNull] string location, [CanBeNull] string serverClass)
		{
			return NormalizeLocation(location) + "|" + (serverClass ?? "").ToUpperInvariant();
		}

		private sealed class Subscription
		{
			public EasyAEEventsSubscriptionArguments Arguments;

			/// <summary>Null when the server was unknown at subscription time.</summary>
			public InMemoryAEServer Server;
		}

		[NotNull] private readonly Dictionary<string, InMemoryAEServer> _servers = new Dictionary<string, InMemoryAEServer>();
		[NotNull] private readonly Dictionary<int, Subscription> _subscriptions = new Dictionary<int, Subscription>();
		private int _nextHandle;
		[NotNull] private readonly object _serialize = new object();

		#endregion
	}
}
