/*
 * Declares the client contract for OPC Alarms&Events servers, which is also a WCF service contract
 * that needs a session and ordered delivery. Browse and query members take a ServerDescriptor to
 * pick the server and return collections. SubscribeEvents returns an int handle, and the change,
 * refresh, unsubscribe and known-handle members take that handle back. Notifications reach the
 * caller in two ways: pushed through the per-subscription callback and the Notification event, or
 * pulled through PullNotification and PullMultipleNotifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.ServiceModel;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Composition;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Only members marked OperationContract become service operations. The handle ranges,
	/// supported technologies, known-handle check and both events carry no such mark, and
	/// IServiceProvider adds GetService.
	/// </summary>
	[ComVisible(false)]
	[InterfaceCompositor(typeof (EasyAEClientCompositor))]
	[ServiceContract(Namespace = "http://schemas.datacontract.org/2004/07/BriviNex.EasyOpc.AlarmsAndEvents", SessionMode = SessionMode.Required)]
	[DeliveryRequirements(RequireOrderedDelivery = true)]
	[Description("Allows simple access to OPC Alarms&Events servers.")]
	public interface IEasyAEClient : IServiceProvider
	{
		[Description("Infrastructure. Gets the handle ranges allocated by this client.")]
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		IEnumerable<Int32Range> HandleRanges { get; }

		[Description("Gets the OPC technologies supported.")]
		OpcTechnologies SupportedTechnologies { get; }

		/// <summary>
		/// Tests an int handle of the kind SubscribeEvents returns, before it is passed to the
		/// change, refresh or unsubscribe members.
		/// </summary>
		[Description("Determines whether the given event subscription handle is known to this client.")]
		bool IsKnownEventSubscriptionHandle(int handle);

		/// <summary>
		/// attributes lists the event attribute IDs to return with the state. All four arguments
		/// are annotated non-null, so pass an empty array rather than null when no attributes are
		/// wanted.
		/// </summary>
		[Description("Returns the current state information for the condition instance corresponding to the source and condition name, passing in a server descriptor. Also allows to retrieve specified event attributes.")]
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		AEConditionState GetConditionState([NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor sourceDescriptor, [NotNull] string conditionName, [NotNull] long[] attributes);

		/// <summary>
		/// activeTime and cookie are passed as plain values beside the server, source and condition
		/// name. acknowledgerId and comment are annotated non-null, so use empty strings rather
		/// than null.
		/// </summary>
		[Description("Acknowledges a condition in the Event Server. Uses server descriptor for specifying the OPC server. Pass in acknowledger ID and comment.")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		void AcknowledgeCondition([NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor sourceDescriptor, [NotNull] string conditionName, DateTime activeTime, long cookie, [NotNull] string acknowledgerId, [NotNull] string comment);

		/// <summary>
		/// Needs no ServerDescriptor, because it finds servers at a location rather than talking to
		/// a known one; the technologies flags filter the result.
		/// </summary>
		[Description("Browses the specified computer and returns information about OPC (Alarms and Events) servers found.")]
		[NotNull]
		[OperationContract]
		ServerElementCollection BrowseServers([NotNull] string location, OpcTechnologies technologies);

		[Description("Browses the specified area (or root) in OPC server's process area space, and returns information about child nodes (areas or sources) found.")]
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		AENodeElementCollection BrowseNodes([NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor parentNodeDescriptor, [NotNull] AEBrowseParameters browseParameters);

		/// <summary>
		/// eventTypes is an AEEventType object, not the AEEventTypes flag enum, and is annotated
		/// non-null.
		/// </summary>
		[Description("Finds out events categories supported by the server. Server descriptor is used for specifying the OPC server. Queries event categories for given event types.")]
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		AECategoryElementCollection QueryEventCategories([NotNull] ServerDescriptor serverDescriptor, [NotNull] AEEventType eventTypes);

		[Description("Finds out event conditions associated with the specified source name. Uses server descriptor for specifying the OPC server.")]
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		AEConditionElementCollection QuerySourceConditions([NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor sourceNodeDescriptor);

		/// <summary>
		/// Returns the handle that later subscription calls take; callback and state may both be
		/// null.
		/// </summary>
		[Description("Subscribe to OPC events. Specify server descriptor and subscription parameters objects, \"refresh when active\" flag, and a callback method.")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		int SubscribeEvents([NotNull] ServerDescriptor serverDescriptor, [NotNull] AESubscriptionParameters subscriptionParameters, bool refreshWhenActive, [CanBeNull] EasyAENotificationEventHandler callback, [CanBeNull] object state);

		/// <summary>
		/// filter is annotated non-null, so a complete filter is passed even when only the rate or
		/// the active flag changes.
		/// </summary>
		[Description("Changes parameters of an event subscription. Specify new notification rate, subscription filter object, and an \"active\" flag.")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[OperationContract]
		void ChangeEventSubscription(int handle, int notificationRate, [NotNull] AESubscriptionFilter filter, bool active);

		[Description("Force a refresh for all active conditions and inactive, unacknowledged conditions whose event notifications match the filter of the event subscription.")]
		[OperationContract]
		void RefreshEventSubscription(int handle);

		[Description("Unsubscribe from particular OPC event notifications.")]
		[OperationContract]
		void UnsubscribeEvents(int handle);

		[OperationContract]
		[Description("Unsubscribe from changes to all OPC events.")]
		void UnsubscribeAllEvents();

		/// <summary>
		/// Waits up to millisecondsTimeout; the result may be null, so check it before use.
		/// </summary>
		[OperationContract]
		[Description("Attempts to pull an OPC event subscribed to by the SubscribeEvents method. Returns refresh or standard event notifications.")]
		[CanBeNull]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeEvents")]
		EasyAENotificationEventArgs PullNotification(int millisecondsTimeout);

		/// <summary>
		/// Batch form of PullNotification, hidden from editors by default through
		/// EditorBrowsableState.Advanced; the returned array may be null too.
		/// </summary>
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeEvents")]
		[Description("Attempts to pull multiple OPC events subscribed to by the SubscribeEvents method. Returns refresh or standard event notifications.")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[CanBeNull]
		[OperationContract]
		EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout);

		[Description("Raised when a failure in the eventing infrastructure occurs.")]
		event FailureEventHandler EventingFailure;

		/// <summary>
		/// Uses the same handler type as the SubscribeEvents callback and carries both refresh and
		/// standard notifications.
		/// </summary>
		[Description("Raised for every OPC event subscribed to by the SubscribeEvents method. This method can be called whether this is a refresh or standard event notification.")]
		[SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeEvents")]
		event EasyAENotificationEventHandler Notification;
	}
}
