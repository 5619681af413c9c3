using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Identification;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;
using BriviNex.EasyOpc.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Easy OPC Alarms &amp; Events client for unsupported technologies.
	/// </summary>
	// See the Object Testing rule, if changing the set of automatically tested constructors.
	// REFERENCE: "Object Testing"
	// <exclude-from-tests reason="NotSupportedException" />
	[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
	[Tester(TypeNames.UnitTestLibDefaultCtorTester)]
	[ComVisible(false)]
	public sealed class UnsupportedEasyAEClient: IEasyAEClient, System.IServiceProvider
	{
		/// <summary>
		/// Reported as ErrorCode in both the thrown OpcException and the subscription notification,
		/// so callers see one code for every not-supported result.
		/// </summary>
		private const int ErrorCode = -1;

		/// <summary>
		/// Base of this client's handle range; _handleManager and HandleRanges both derive from it,
		/// so they must change together.
		/// </summary>
		private const int HandleOffset = -524285296;

		#region Public Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		// REFERENCE: ConstructorDependsOn
		// REFERENCE: ConstructorOutline

		public UnsupportedEasyAEClient() : this(OpcTechnologies.All)
		{
			// ConstructorImplementation_Automatic
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="supportedTechnologies">
		/// OPC technologies supported by the client.
		/// </param>
		// REFERENCE: ConstructorDependsOn
		// REFERENCE: ConstructorOutline

		public UnsupportedEasyAEClient(OpcTechnologies supportedTechnologies)
		{
			// ConstructorImplementation_Automatic
			SupportedTechnologies = supportedTechnologies;
		}

		#endregion

		#region System.IServiceProvider Members

		/// <summary>
		/// Returns an object that implements a service specified by <paramref name="serviceType"/>, or <c>null</c>
		/// if no such object is found.
		/// </summary>
		/// <param name="serviceType">The type of the service.</param>
		/// <returns>An object that implements a service specified by serviceType, or <c>null</c> if no such object
		/// is found.</returns>
		[CanBeNull]
		object System.IServiceProvider.GetService([NotNull] Type serviceType)
		{
			NoContract.RequiresNotNull(serviceType, "serviceType");

			// Only IEasyAEClient is served; every other service type, including this concrete
			// class, yields null.
			if (serviceType == typeof(IEasyAEClient))
			{
				return this;
			}

			return null;
		}

		#endregion

		#region BriviNex.BaseLib.OpcCore.IOpcObject Members

		/// <summary>
		/// Provides ranges of handles (in the form of <see cref="Int32Range"/>) that are guaranteed to be sole
		/// owner of the handles used by this client object.
		/// </summary>
		public IEnumerable<Int32Range> HandleRanges
		{
			get
			{
				Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);

				// The range spans HandleOffset through HandleOffset + 0xFFFFFFF (268435455), that
				// is -524285296 to -256849841; the upper bound stays negative, so the addition
				// cannot overflow Int32. It must cover every handle that _handleManager, built
				// with the same offset, can hand out.
				return new[] { Int32Range.Create(HandleOffset, HandleOffset + 0xFFFFFFF) };
			}
		}

		#endregion

		#region Public Access to Properties

		/// <summary>
		/// Gets OPC technologies supported by this instance of the client.
		/// </summary>
		/// <value>
		/// A combination of method flags of type <see cref="OpcTechnologies"/>.
		/// </value>
		public OpcTechnologies SupportedTechnologies
		{
			get { return _supportedTechnologies; }
			private set { _supportedTechnologies = value; }
		}

		#endregion  // Public Access to Properties

		#region Public Methods

		#region AE Functionality

		/// <summary>
		/// Obtains current state of the specified condition.
		/// </summary>
		/// <param name="serverDescriptor">
		/// A <see cref="ServerDescriptor"/> identifying the OPC Alarms &amp; Events server.
		/// </param>
		/// <param name="sourceDescriptor">
		/// An <see cref="AENodeDescriptor"/> structure that specifies the source address space element.
		/// </param>
		/// <param name="conditionName">
		/// The name of the condition.
		/// </param>
		/// <param name="attributes">
		/// An array of attribute IDs.
		/// </param>
		/// <returns>
		/// An <see cref="AEConditionState"/> structure containing the requested condition state.
		/// </returns>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
			string conditionName, long[] attributes)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
			Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
			Contract.Requires<ArgumentNullException>(attributes != null, "attributes");

			// The following may throw OpcException.
			throw CreateOpcException(serverDescriptor);
		}

		/// <summary>
		/// Sends a condition acknowledgement to the specified server.
		/// </summary>
		/// <param name="serverDescriptor">
		/// A <see cref="ServerDescriptor"/> identifying the OPC Alarms &amp; Events server.
		/// </param>
		/// <param name="sourceDescriptor">
		/// An <see cref="AENodeDescriptor"/> structure that specifies the source address space element.
		/// </param>
		/// <param name="conditionName">
		/// The name of the condition.
		/// </param>
		/// <param name="activeTime">
		/// The time when the condition became active.
		/// Expressed in local time at the server where the condition originated.
		/// </param>
		/// <param name="cookie">
		/// Typically a value returned from an event callback when the condition particular event notification
		/// occurred.
		/// </param>
		/// <param name="acknowledgerId">
		/// An identifier for the operator sending the condition acknowledgment.
		/// </param>
		/// <param name="comment">
		/// The comment from the operator.
		/// </param>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor,
			string conditionName, DateTime activeTime, long cookie, string acknowledgerId, string comment)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
			Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
			// activeTime must have DateTimeKind.Utc even though the call always fails afterwards,
			// so callers see the same argument rules as a working client.
			Contract.Requires<ArgumentException>(activeTime.Kind == DateTimeKind.Utc, "The arguments activeTime must be in UTC.");
			Contract.Requires<ArgumentNullException>(acknowledgerId != null, "acknowledgerId");
			Contract.Requires<ArgumentNullException>(comment != null, "comment");

			// The following may throw OpcException.
			throw CreateOpcException(serverDescriptor);
		}

		/// <summary>
		/// Browses the specified server.
		/// </summary>
		/// <param name="serverDescriptor">
		/// A <see cref="ServerDescriptor"/> identifying the OPC Alarms &amp; Events server.
		/// </param>
		/// <param name="parentNodeDescriptor">
		/// A value of <see cref="AENodeDescriptor"/> identifying the browsed parent node, or
		/// <see cref="AENodeDescriptor.None"/> to browse the root.
		/// </param>
		/// <param name="browseParameters">
		/// A <see cref="AEBrowseParameters"/> object specifying the browsing parameters.
		/// </param>
		/// <returns></returns>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor,
			AENodeDescriptor parentNodeDescriptor, AEBrowseParameters browseParameters)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
			Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters");

			// The following may throw OpcException.
			throw CreateOpcException(serverDescriptor);
		}

		/// <summary>
		/// Obtains the categories for the event types reported by the specified server.
		/// </summary>
		/// <param name="serverDescriptor">
		/// A <see cref="ServerDescriptor"/> identifying the OPC Alarms &amp; Events server.
		/// </param>
		/// <param name="eventTypes">
		/// A combination of method flags of type <see cref="AEEventType"/> that represent the event types in which you
		/// are interested.
		/// </param>
		/// <returns></returns>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor,
			AEEventType eventTypes)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(eventTypes != null, "eventTypes");

			// The following may throw OpcException.
			throw CreateOpcException(serverDescriptor);
		}

		/// <summary>
		/// Obtains conditions that are associated with a specified source.
		/// </summary>
		/// <param name="serverDescriptor">
		/// A <see cref="ServerDescriptor"/> identifying the OPC Alarms &amp; Events server.
		/// </param>
		/// <param name="sourceNodeDescriptor">
		/// A <see cref="AENodeDescriptor"/> structure that identifies a source node.
		/// If the structure does not contain the source node, a partial list will be returned.
		/// </param>
		/// <returns>
		/// An <see cref="AEConditionElementCollection"/> collection of <see cref="AEConditionElement"/> elements.
		/// </returns>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor,
			AENodeDescriptor sourceNodeDescriptor)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(sourceNodeDescriptor != null, "sourceNodeDescriptor");
			// With the preceding non-null requirement this reduces to requiring a non-null
			// QualifiedName.
			Contract.Requires((sourceNodeDescriptor == null) || (sourceNodeDescriptor.QualifiedName != null));

			// The following may throw OpcException.
			throw CreateOpcException(serverDescriptor);
		}

		/// <summary>
		/// Creates a set of parameters for an event subscription.
		/// </summary>
		/// <param name="serverDescriptor">
		/// A <see cref="ServerDescriptor"/> identifying the OPC Alarms &amp; Events server.
		/// </param>
		/// <param name="subscriptionParameters">
		/// The event subscription parameters.
		/// </param>
		/// <param name="refreshWhenActive">
		/// A boolean value telling whether to refresh the subscription when it becomes active after being inactive for
		/// a while.
		/// </param>
		/// <param name="callback">
		/// The callback to be notified when events occur.
		/// </param>
		/// <param name="state">
		/// The user-defined state parameter to pass to the callback method when it is invoked.
		/// </param>
		/// <returns>An integer subscription handle.</returns>
		// See the Object Testing rule, if changing the following attribute.
		// REFERENCE: "Object Testing"
		// <exclude-from-tests reason="requires instance of a valid AttributeCallback" />
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters,
			bool refreshWhenActive, EasyAENotificationEventHandler callback, object state)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			Contract.Requires<ArgumentNullException>(subscriptionParameters != null, "subscriptionParameters");

			EasyAEEventsSubscriptionArguments arguments = new EasyAEEventsSubscriptionArguments(serverDescriptor,
				subscriptionParameters, refreshWhenActive, callback, state);

			lock (_serialize)
			{
				// The handle is allocated before the failure notification is raised, so a handler
				// that calls IsKnownEventSubscriptionHandle or UnsubscribeEvents on it from inside
				// the callback finds it already known; the caller can later free it with
				// UnsubscribeEvents or UnsubscribeAllEvents.
				int handle = _handleManager.AllocateHandle(arguments);
				Exception innerException = CreateInnerException(arguments.ServerDescriptor);
				// Every subscription gets exactly one notification, raised synchronously on the
				// caller's thread before SubscribeEvents returns, carrying the same not-supported
				// exception and ErrorCode that the query methods throw inside an OpcException.
				EasyAENotificationEventArgs eventArgs = new EasyAENotificationEventArgs(arguments)
				{
					Exception = innerException,
					ErrorCode = ErrorCode
				};

				// The eventing-related code
				EasyAENotificationEventHandler notificationEventHandler = _notification;
				// Handlers of the Notification event run first, then the per-subscription
				// callback; both run while _serialize is held, so a handler that blocks on another
				// thread which itself calls into this client will deadlock.
				if (notificationEventHandler != null)
					notificationEventHandler(this, eventArgs);
				// A null callback is accepted, because only serverDescriptor and
				// subscriptionParameters are required; the subscription still gets a handle and
				// only the event handlers are notified.
				if (callback != null)
					callback(this, eventArgs);

				return handle;
			}
		}

		// ReSharper disable once UnusedParameter.Global
		/// <summary>
		/// Changes a subscription to OPC events.
		/// </summary>
		/// <param name="handle">
		/// The integer handle of the subscription.
		/// </param>
		/// <param name="notificationRate">
		/// The minimum interval at which the server will send notification callbacks to the client.
		/// </param>
		/// <param name="filter">
		/// A <see cref="AESubscriptionFilter"/> specifying filters.
		/// </param>
		/// <param name="active">
		/// A boolean telling whether the subscription is to be made active/inactive. The subscription is active if it is
		/// in the running state.
		/// </param>
		// See the Object Testing rule, if changing the following attribute.
		// REFERENCE: "Object Testing"
		// <exclude-from-tests reason="requires prior use of the SubmitCurrentEventSubscriptions method" />
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
		{
			Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidNotificationRate(notificationRate), "notificationRate");
			Contract.Requires<ArgumentNullException>(filter != null, "filter");

			lock (_serialize)
			{
				// Only the handle is checked; the rate, filter and active flag are validated by
				// the contracts above and then ignored, because nothing is sent to a server.
				if (!_handleManager.IsKnownHandle(handle))
					throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Attempt to change an event subscription using an unknown handle {0} in OPC Alarms&Events client for unsupported technologies.", handle));
			}
		}

		// ReSharper disable once UnusedMember.Global
		/// <summary>
		/// Refreshes a subscription to OPC events.
		/// </summary>
		/// <param name="handle">
		/// The integer handle of the subscription.
		/// </param>
		// See the Object Testing rule, if changing the following attribute.
		// REFERENCE: "Object Testing"
		// <exclude-from-tests reason="requires prior use of the SubmitCurrentEventSubscriptions method" />
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public void RefreshEventSubscription(int handle)
		{
			lock (_serialize)
			{
				// A known handle makes this a no-op; no refresh notification is raised.
				if (!_handleManager.IsKnownHandle(handle))
					throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Attempt to refresh an event subscription using an unknown handle {0} in OPC Alarms&Events client for unsupported technologies.", handle));
			}
		}

		/// <summary>
		/// Unsubscribes from OPC events.
		/// </summary>
		/// <param name="handle">
		/// The integer handle of the subscription.
		/// </param>
		// See the Object Testing rule, if changing the following attribute.
		// REFERENCE: "Object Testing"
		// <exclude-from-tests reason="requires prior use of the SubmitCurrentEventSubscriptions method" />
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="handle"/> is not a handle of a known subscription.
		/// </exception>
		public void UnsubscribeEvents(int handle)
		{
			lock (_serialize)
			{
				if (!_handleManager.IsKnownHandle(handle))
					throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Attempt to unsubscribe an event subscription using an unknown handle {0} in OPC Alarms&Events client for unsupported technologies.", handle));

				// IsKnownHandle was checked under the same lock just above, so FreeHandle is
				// assumed to succeed here; the check and the free must stay inside one lock to
				// keep that true.
				bool freed = _handleManager.FreeHandle(handle);
				Contract.Assume(freed, "handle");
			}
		}

		/// <summary>
		/// Unsubscribes from all OPC events of this client instance.
		/// </summary>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public void UnsubscribeAllEvents()
		{
			lock (_serialize)
			{
				// Frees all handles without raising any notification; after this every earlier
				// handle is reported unknown.
				_handleManager.FreeAllHandles();
			}
		}

		/// <summary>
		/// Pulls an event notification from the OPC AE server.
		/// </summary>
		/// <param name="millisecondsTimeout">
		/// The number of milliseconds to wait, or <see cref="Timeout.Infinite"/> (-1) to wait indefinitely.
		/// </param>
		/// <returns>
		/// An <see cref="EasyAENotificationEventArgs"/> structure containing information about the notification.
		/// </returns>
		// See the Object Testing rule, if changing the following attribute.
		// REFERENCE: "Object Testing"
		// <exclude-from-tests reason="blocks for a hardcoded long time" />
		/// <exception cref="ArgumentException">
		/// <paramref name="millisecondsTimeout" /> is neither <see cref="Timeout.Infinite"/> (-1), nor non-negative.
		/// </exception>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException"><para>
		/// A timeout occurred.</para><para>
		/// - or -</para>
		/// <para>An underlying exception, usually a platform-specific one, was raised during the execution of the
		/// method.</para></exception>
		public EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
		{
			// The timeout is validated first, so an invalid value raises ArgumentException rather
			// than NotSupportedException.
			Contract.Requires<ArgumentException>(BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

			// This method is unsupported
			throw new NotSupportedException();
		}

		/// <summary>
		/// Pulls (potentially) multiple OPC AE notifications from the OPC server.
		/// </summary>
		/// <param name="millisecondsTimeout">
		/// The number of milliseconds to wait, or <see cref="Timeout.Infinite"/> (-1) to wait indefinitely.
		/// </param>
		/// <returns>
		/// A set of <see cref="EasyAENotificationEventArgs"/> structures, one for each known notification callback,
		/// each containing information about the notification.
		/// </returns>
		// See the Object Testing rule, if changing the following attribute.
		// REFERENCE: "Object Testing"
		// <exclude-from-tests reason="blocks for a hardcoded long time" />
		/// <exception cref="ArgumentException">
		/// <paramref name="millisecondsTimeout" /> is neither <see cref="Timeout.Infinite"/> (-1), nor non-negative.
		/// </exception>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException"><para>
		/// A timeout occurred.</para><para>
		/// - or -</para>
		/// <para>An underlying exception, usually a platform-specific one, was raised during the execution of the
		/// method.</para></exception>
		public EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
		{
			Contract.Requires<ArgumentException>(BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

			// This method is unsupported
			throw new NotSupportedException();
		}

		/// <summary>
		/// Answers whether the integer number passed in <paramref name="handle"/> is a known subscription handle.
		/// </summary>
		/// <param name="handle">
		/// An integer number to be tested.
		/// </param>
		/// <returns>
		/// True if the number passed in <paramref name="handle"/> is a known subscription handle, false otherwise.
		/// </returns>
		public bool IsKnownEventSubscriptionHandle(int handle)
		{
			lock (_serialize)
			{
				return _handleManager.IsKnownHandle(handle);
			}
		}

		#endregion // AE Functionality

		#region Server Browsing

		/// <summary>
		/// Browses for available OPC Alarms and Events servers.
		/// </summary>
		/// <param name="location">
		/// The location at which to browse for the servers. May be an empty string in order to browse the local
		/// machine, a machine URL to browse at that particular URL (and using DCOM), or a URL with other schema/scheme,
		/// such as an OPC Server URL with the "opc.da" schema.
		/// </param>
		/// <param name="technologies">
		/// The OPC technologies for which to browse for available servers.
		/// </param>
		/// <returns>
		/// A collection of available servers.
		/// </returns>
		/// <exception cref="BriviNex.EasyOpc.OperationModel.OpcException">
		/// An underlying exception, usually a platform-specific one, was raised during the execution of the method.
		/// </exception>
		public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
		{
			Contract.Requires<ArgumentNullException>(location != null, "location");

			ServerElementCollection result;

			// OpcTechnologies.None is the only input that returns normally, with an empty
			// collection; any other combination, including ones outside SupportedTechnologies,
			// throws.
			if (technologies == OpcTechnologies.None)
			{
				result = ServerElementCollection.Empty;
			}
			else
			{
				throw CreateOpcException(location, technologies);
			}

			// Contract.Ensures is written after the branch; the Code Contracts rewriter still
			// treats it as a postcondition, and it holds because only
			// ServerElementCollection.Empty is ever returned.
			Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(),
				element => element != null));
			return result;
		}

		#endregion // Server Browsing

		#endregion  // Public Methods

		#region Public Events

		/// <summary>
		/// Raised when a failure in the eventing infrastructure occurs.
		/// </summary>
		// REFERENCE: EventDefinition
		// REFERENCE: AddRemove
		[Description("Raised when a failure in the eventing infrastructure occurs.")]
		public event FailureEventHandler EventingFailure
		{
			// Lock-free add: Delegate.Combine builds a new invocation list and CompareExchange
			// publishes it only if no other thread changed the field meanwhile; otherwise the loop
			// retries with the newer value, so concurrent subscribes are never lost.
			add
			{
				FailureEventHandler oldHandler;
				FailureEventHandler currentHandler = _eventingFailure;
				do
				{
					oldHandler = currentHandler;
					var newHandler = (FailureEventHandler)Delegate.Combine(oldHandler, value);
					currentHandler = Interlocked.CompareExchange(ref _eventingFailure, newHandler, oldHandler);
				} while (!ReferenceEquals(currentHandler, oldHandler));
			}
			// Same retry loop as add; removing a handler that is absent leaves the list unchanged
			// and the exchange still succeeds.
			remove
			{
				FailureEventHandler oldHandler;
				FailureEventHandler currentHandler = _eventingFailure;
				do
				{
					oldHandler = currentHandler;
					var newHandler = (FailureEventHandler)Delegate.Remove(oldHandler, value);
					currentHandler = Interlocked.CompareExchange(ref _eventingFailure, newHandler, oldHandler);
				} while (!ReferenceEquals(currentHandler, oldHandler));
			}
		}

		/// <summary>
		/// Raised when an event notification arrives from the OPC AE server.
		/// </summary>
		public event EasyAENotificationEventHandler Notification
		{
			// Same compare-and-swap pattern as EventingFailure, so SubscribeEvents can read
			// _notification without taking a lock on the event field.
			add
			{
				EasyAENotificationEventHandler oldHandler;
				EasyAENotificationEventHandler currentHandler = _notification;
				do
				{
					oldHandler = currentHandler;
					var newHandler = (EasyAENotificationEventHandler)Delegate.Combine(oldHandler, value);
					currentHandler = Interlocked.CompareExchange(ref _notification, newHandler, oldHandler);
				} while (!ReferenceEquals(currentHandler, oldHandler));
			}
			remove
			{
				EasyAENotificationEventHandler oldHandler;
				EasyAENotificationEventHandler currentHandler = _notification;
				do
				{
					oldHandler = currentHandler;
					var newHandler = (EasyAENotificationEventHandler)Delegate.Remove(oldHandler, value);
					currentHandler = Interlocked.CompareExchange(ref _notification, newHandler, oldHandler);
				} while (!ReferenceEquals(currentHandler, oldHandler));
			}
		}

		#endregion // Public Events

		#region Non-Public Utilities

		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "AlarmsEvents")]
		[NotNull]
		private static Exception CreateInnerException([NotNull] ServerDescriptor serverDescriptor)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");

			// The message names the technology, scheme and URL string so the user can see which
			// part of the server URL selected the unsupported technology.
			var result = new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "The requested OPC Alarms&Events technology '{0}' is not supported. Check the scheme \"{1}\" in server URL string \"{2}\".",
				serverDescriptor.Technology, serverDescriptor.Scheme, serverDescriptor.UrlString));
			Contract.Ensures(Contract.Result<Exception>() != null);
			return result;
		}

		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "AlarmsEvents")]
		[NotNull]
		private static Exception CreateInnerException([NotNull] string location, OpcTechnologies technologies)
		{
			Contract.Requires<ArgumentNullException>(location != null, "location");

			var result = new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "The location \"{0}\" does not support the requested OPC Alarms&Events technologies '{1}'.",
				location, technologies));
			Contract.Ensures(Contract.Result<Exception>() != null);
			return result;
		}

		[NotNull]
		private static OpcException CreateOpcException([NotNull] ServerDescriptor serverDescriptor)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
			// Every query, acknowledgement and browse path wraps the same not-supported exception
			// as SubscribeEvents delivers, under the shared ErrorCode.
			var result = OpcException.Create(ErrorCode, CreateInnerException(serverDescriptor));
			Contract.Ensures(Contract.Result<OpcException>() != null);
			return result;
		}

		[NotNull]
		private static OpcException CreateOpcException([NotNull] string location, OpcTechnologies technologies)
		{
			Contract.Requires<ArgumentNullException>(location != null, "location");
			var result = OpcException.Create(ErrorCode, CreateInnerException(location, technologies));
			Contract.Ensures(Contract.Result<OpcException>() != null);
			return result;
		}

		#endregion // Non-Public Utilities

		#region Private Fields

		private OpcTechnologies _supportedTechnologies;

		/// <summary>
		/// Event fields are not serialised; a deserialised instance starts with no subscribers.
		/// </summary>
		[NonSerialized]
		private FailureEventHandler _eventingFailure;

		[NonSerialized]
		private EasyAENotificationEventHandler _notification;

		/// <summary>
		/// Constructed with HandleOffset so allocated handles fall inside the range published by
		/// HandleRanges; guarded by _serialize at every use.
		/// </summary>
		[NotNull]
		private readonly HandleManager<EasyAEEventsSubscriptionArguments> _handleManager  =
			new HandleManager<EasyAEEventsSubscriptionArguments>(HandleOffset);

		/// <summary>
		/// Single lock serialising all handle-manager access and the synchronous subscription
		/// notification.
		/// </summary>
		[NotNull]
		private readonly object _serialize = new object();

		#endregion // Private Fields

		#region Object Invariant

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(_handleManager != null);
			Contract.Invariant(_serialize != null);
		}

		#endregion // Object Invariant
	}
}
