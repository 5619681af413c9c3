/*
 * Implements the client interface by forwarding every call and property to one inner client taken
 * from the composed service providers, and re-raises that client's failure and notification events
 * as its own. Each time the provider set changes, the change handler calls UpdateClient.
 * UpdateClient moves both event subscriptions from the previous inner client to the newly composed
 * one. The forwarding members use whichever inner client UpdateClient last stored, and they rely
 * on it having run.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Utilities;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

#endregion

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Allows the composition of multiple components implementing individual providers of services required for
	/// the <see cref="IEasyAEClient"/> interface.
	/// </summary>
	[CLSCompliant(true)]
	[ComVisible(false)]
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	public class CompositeEasyAEClient : CompositeServiceProvider, IEasyAEClient
	{
		#region IServiceProvider Members

		/// <summary></summary>
		public override object GetService(Type serviceType)
		{
			#region Contracts

			NoContract.RequiresNotNull(serviceType, "serviceType");
			Contract.EndContractBlock();

			#endregion // Contracts

			// A request for the client interface returns this composite rather than the inner
			// client, so callers resolving through the provider get the object whose events
			// re-raise the inner client's events; any other type goes to the base lookup.
			if (serviceType == typeof(IEasyAEClient))
				return this;

			return (base.GetService(serviceType));
		}

		#endregion // IServiceProvider Members

		#region IEasyAEClient Members

		/// <summary></summary>
		public IEnumerable<Int32Range> HandleRanges
		{
			get { return _client.HandleRanges; }
		}

		/// <summary></summary>
		public OpcTechnologies SupportedTechnologies
		{
			get { return _client.SupportedTechnologies; }
		}

		/// <summary></summary>
		public bool IsKnownEventSubscriptionHandle(int handle)
		{
			// Only the current inner client is asked, so a handle is known only if that client
			// issued it or accepts it.
			return _client.IsKnownEventSubscriptionHandle(handle);
		}

		/// <summary></summary>
		public AEConditionState GetConditionState(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName, long[] attributes)
		{
			return _client.GetConditionState(serverDescriptor, sourceDescriptor, conditionName, attributes);
		}

		/// <summary></summary>
		public void AcknowledgeCondition(ServerDescriptor serverDescriptor, AENodeDescriptor sourceDescriptor, string conditionName, DateTime activeTime, long cookie, string acknowledgerId, string comment)
		{
			_client.AcknowledgeCondition(serverDescriptor, sourceDescriptor, conditionName, activeTime, cookie, acknowledgerId, comment);
		}

		/// <summary></summary>
		public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
		{
			return _client.BrowseServers(location, technologies);
		}

		/// <summary></summary>
		public AENodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, AENodeDescriptor parentNodeDescriptor, AEBrowseParameters browseParameters)
		{
			return _client.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
		}

		/// <summary></summary>
		public AECategoryElementCollection QueryEventCategories(ServerDescriptor serverDescriptor, AEEventType eventTypes)
		{
			return _client.QueryEventCategories(serverDescriptor, eventTypes);
		}

		/// <summary></summary>
		public AEConditionElementCollection QuerySourceConditions(ServerDescriptor serverDescriptor, AENodeDescriptor sourceNodeDescriptor)
		{
			return _client.QuerySourceConditions(serverDescriptor, sourceNodeDescriptor);
		}

		/// <summary></summary>
		public int SubscribeEvents(ServerDescriptor serverDescriptor, AESubscriptionParameters subscriptionParameters, bool refreshWhenActive, EasyAENotificationEventHandler callback, object state)
		{
			// The returned handle comes from the current inner client, and the change, refresh and
			// unsubscribe methods below pass handles to whichever client is current when they are
			// called.
			return _client.SubscribeEvents(serverDescriptor, subscriptionParameters, refreshWhenActive, callback, state);
		}

		/// <summary></summary>
		public void ChangeEventSubscription(int handle, int notificationRate, AESubscriptionFilter filter, bool active)
		{
			_client.ChangeEventSubscription(handle, notificationRate, filter, active);
		}

		/// <summary></summary>
		public void RefreshEventSubscription(int handle)
		{
			_client.RefreshEventSubscription(handle);
		}

		/// <summary></summary>
		public void UnsubscribeEvents(int handle)
		{
			_client.UnsubscribeEvents(handle);
		}

		/// <summary></summary>
		public void UnsubscribeAllEvents()
		{
			_client.UnsubscribeAllEvents();
		}

		/// <summary></summary>
		public EasyAENotificationEventArgs PullNotification(int millisecondsTimeout)
		{
			// The timeout is passed through unchanged, so its meaning and any limit on its value
			// are decided by the inner client.
			return _client.PullNotification(millisecondsTimeout);
		}

		/// <summary></summary>
		public EasyAENotificationEventArgs[] PullMultipleNotifications(int millisecondsTimeout)
		{
			return _client.PullMultipleNotifications(millisecondsTimeout);
		}

		/// <summary></summary>
		[field: NonSerialized]
		public event FailureEventHandler EventingFailure;

		/// <summary></summary>
		[field: NonSerialized]
		public event EasyAENotificationEventHandler Notification;

		#endregion // IEasyAEClient Members

		#region Event Handlers

		private void ClientOnEventingFailure([NotNull] object sender, [NotNull] FailureEventArgs failureEventArgs)
		{
			Contract.Requires<ArgumentNullException>(sender != null, "sender");
			Contract.Requires<ArgumentNullException>(failureEventArgs != null, "failureEventArgs");

			// The delegate is copied to a local first, so a handler removed on another thread
			// between the null check and the call cannot lead to invoking null.
			FailureEventHandler handler = EventingFailure;
			// The original sender is passed on, so subscribers see the inner client as the sender
			// rather than this composite.
			if (handler != null)
				handler(sender, failureEventArgs);
		}

		/// <summary></summary>
		protected void ClientOnNotification([NotNull] object sender, [NotNull] EasyAENotificationEventArgs e)
		{
			Contract.Requires<ArgumentNullException>(sender != null, "sender");
			Contract.Requires<ArgumentNullException>(e != null, "e");

			// The same copy-then-check pattern is used as for the failure event, and the inner
			// client's sender is kept.
			EasyAENotificationEventHandler handler = Notification;
			if (handler != null)
				handler(sender, e);
		}

		#endregion // Event Handlers

		#region Service Provider Changes

		/// <summary></summary>
		protected override void OnServiceProvidersChanged()
		{
			// UpdateClient queries the composed providers, so it runs only after the base class
			// has handled the change.
			base.OnServiceProvidersChanged();
			UpdateClient();
		}

		#endregion // Service Provider Changes

		#region Private Implementation

		private void UpdateClient()
		{
			// Unhooking first means the old client no longer raises events through this composite.
			// If composition returns the same instance again, it ends up with one subscription per
			// event instead of two.
			if (ObjectUtilities.IsNotNull(_client))
			{
				_client.EventingFailure
					-= ClientOnEventingFailure;
				_client.Notification
					-= ClientOnNotification;
			}

			IEasyAEClient client = GetComposedService<IEasyAEClient>();
			// This tells the contract checker that composition yields a client, which the
			// invariant below requires.
			Contract.Assume(client != null);
			_client = client;

			_client.EventingFailure
				+= ClientOnEventingFailure;
			_client.Notification
				+= ClientOnNotification;
		}

		/// <summary>
		/// The contracts tooling checks this invariant method after public members, enforcing that
		/// a client is always set.
		/// </summary>
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(_client != null);
		}

		[NotNull]
		private IEasyAEClient _client;

		#endregion // Private Implementation
	}
}
