using System;
using System.Collections.Generic;
using System.Linq;
using BriviNex.BaseLib;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.InMemory;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;
using Xunit;

namespace BriviNex.EasyOpc.Tests.Chains
{
	/// <summary>
	/// J19: the building blocks of client chains, each over the in-memory DA stand-in.
	/// </summary>
	public class ClientChainTests
	{
		private const string Server = "Kit.Chains.1";
		private readonly InMemoryDAServers _servers = new InMemoryDAServers();
		private readonly ServerDescriptor _descriptor = new ServerDescriptor("", Server);
		private readonly ServerDescriptor _xmlDescriptor = new ServerDescriptor("http://host/OpcXmlDa/Service.asmx");
		private readonly InMemoryDAServer _host;

		public ClientChainTests()
		{
			_host = _servers.AddServer("", Server, "Kit", "Kit server").AddItem("Demo.Ramp", 1.5, VarTypes.R8);
		}

		private static T Service<T>(IEasyDAClient client) => (T)client.GetService(typeof(T));

		private InMemoryEasyDAClient Engine() => new InMemoryEasyDAClient(_servers);

		private DAReadItemArguments Read(ServerDescriptor descriptor, object state) =>
			new DAReadItemArguments(descriptor, "Demo.Ramp", DAReadParameters.Default) { State = state };

		[Fact]
		public void J19_CompositeRoutesByTechnologyAndHandleRange()
		{
			var composite = new CompositeEasyDAClient();
			composite.ServiceProviders.Add(new TechnologyRestrictingEasyDAClient(OpcTechnologies.Com) { BaseClient = Engine() });
			composite.ServiceProviders.Add(new UnsupportedEasyDAClient(OpcTechnologies.None));
			Assert.Equal(OpcTechnologies.Com, composite.SupportedTechnologies);

			DAVtqResult[] results = composite.ReadMultipleItems(new[] { Read(_xmlDescriptor, "xml"), Read(_descriptor, "com") });
			Assert.Equal(new object[] { "xml", "com" }, results.Select(r => r.State));
			Assert.Equal(-1, results[0].ErrorCode);
			Assert.IsType<NotSupportedException>(results[0].Exception);
			Assert.Equal(1.5, results[1].Vtq.Value);
			Assert.Equal(-1, Assert.Throws<OpcException>(() => composite.BrowseBranches(_xmlDescriptor, "")).ErrorCode);

			var received = new List<string>();
			EasyDAItemChangedEventHandler callback = (sender, e) => received.Add((string)e.Arguments.State);
			int comHandle = composite.SubscribeItem("", Server, "Demo.Ramp", 100, callback, "com");
			int xmlHandle = composite.SubscribeItem(_xmlDescriptor, "Demo.Ramp", 100, callback, "xml");
			Assert.Equal(new[] { "com", "xml" }, received);
			Assert.True(composite.IsKnownItemSubscriptionHandle(comHandle));
			Assert.True(composite.IsKnownItemSubscriptionHandle(xmlHandle));
			composite.ChangeItemSubscription(comHandle, 500);
			composite.UnsubscribeItem(xmlHandle);
			Assert.False(composite.IsKnownItemSubscriptionHandle(xmlHandle));
			Assert.True(composite.IsKnownItemSubscriptionHandle(comHandle));
			_host.SetValue("Demo.Ramp", 2.5);
			Assert.Equal("com", received.Last());
			Assert.Throws<ArgumentException>(() => composite.UnsubscribeItem(12345));

			var overlapping = new CompositeEasyDAClient();
			overlapping.ServiceProviders.Add(Engine());
			Assert.Throws<ArgumentException>(() => overlapping.ServiceProviders.Add(Engine()));
		}

		[Fact]
		public void J19_TechnologyRestrictingNarrowsTheSupportedTechnologies()
		{
			Assert.Equal(OpcTechnologies.Com, new TechnologyRestrictingEasyDAClient(OpcTechnologies.All) { BaseClient = Engine() }.SupportedTechnologies);
			Assert.Equal(OpcTechnologies.None, new TechnologyRestrictingEasyDAClient(OpcTechnologies.Xml) { BaseClient = Engine() }.SupportedTechnologies);
		}

		[Fact]
		public void J19_HandleRemappingIssuesAndTranslatesItsOwnHandles()
		{
			InMemoryEasyDAClient engine = Engine();
			var remapping = new HandleRemappingEasyDAClient { BaseClient = engine };
			var received = new List<double>();
			int handle = remapping.SubscribeItem("", Server, "Demo.Ramp", 100, (sender, e) => received.Add((double)e.Vtq.Value), null);
			Assert.Contains(remapping.HandleRanges, range => range.Contains(handle));
			Assert.True(remapping.IsKnownItemSubscriptionHandle(handle));
			Assert.False(engine.IsKnownItemSubscriptionHandle(handle));
			Assert.DoesNotContain(engine.HandleRanges, range => range.Contains(handle));

			remapping.ChangeItemSubscription(handle, 500);
			_host.SetValue("Demo.Ramp", 2.5);
			remapping.UnsubscribeItem(handle);
			_host.SetValue("Demo.Ramp", 3.5);
			Assert.Equal(new[] { 1.5, 2.5 }, received);
			Assert.False(remapping.IsKnownItemSubscriptionHandle(handle));
			Assert.Throws<ArgumentException>(() => remapping.UnsubscribeItem(handle));
		}

		[Fact]
		public void J19_ResilientReportsErrorsWhileDownAndReplaysSubscriptions()
		{
			InMemoryEasyDAClient engine = Engine();
			var flaky = new FlakyEasyDAClient { BaseClient = engine };
			var resilient = new ResilientEasyDAClient(flaky) { PullItemChangedQueueCapacity = 10 };
			flaky.Down = true;

			DAVtqResult read = resilient.ReadMultipleItems(new[] { Read(_descriptor, "r") }).Single();
			Assert.Equal("r", read.State);
			Assert.True(read.ErrorCode < 0);
			Assert.IsType<OpcException>(read.Exception);
			OperationResult written = resilient.WriteMultipleItemValues(new[] { new DAItemValueArguments(_descriptor, "Demo.Ramp", 2.0) { State = "w" } }).Single();
			Assert.Equal("w", written.State);
			Assert.True(written.ErrorCode < 0);
			Assert.Throws<OpcException>(() => resilient.BrowseBranches(_descriptor, ""));

			int handle = resilient.SubscribeItem("", Server, "Demo.Ramp", 100, "s");
			Assert.True(resilient.IsKnownItemSubscriptionHandle(handle));
			resilient.UnsubscribeItem(resilient.SubscribeItem("", Server, "Demo.Ramp", 100, "gone"));
			Assert.Throws<ProcedureCallException>(() => resilient.PullItemChanged(0));

			flaky.Down = false;
			EasyDAItemChangedEventArgs e = resilient.PullItemChanged(1000);
			Assert.Equal("s", e.Arguments.State);
			Assert.Equal(1.5, e.Vtq.Value);
			_host.SetValue("Demo.Ramp", 4.5);
			Assert.Equal(4.5, resilient.PullItemChanged(1000).Vtq.Value);

			// The wrapped client loses its state: every subscription is replayed under the same handle.
			engine.UnsubscribeAllItems();
			Service<IEasyDAClientResiliency>(resilient).TargetStateLost();
			e = resilient.PullItemChanged(1000);
			Assert.Equal("s", e.Arguments.State);
			Assert.Equal(4.5, e.Vtq.Value);
			resilient.UnsubscribeItem(handle);
			Assert.False(resilient.IsKnownItemSubscriptionHandle(handle));
			_host.SetValue("Demo.Ramp", 5.5);
			Assert.Null(resilient.PullItemChanged(0));
		}

		[Fact]
		public void J19_TransmittingRestoresStatesByIndexAndSubscriptionStatesOnPull()
		{
			var seen = new List<object>();
			var spy = new FlakyEasyDAClient { BaseClient = Engine(), Seen = seen };
			var transmitting = new TransmittingEasyDAClient { BaseClient = spy };
			DAVtqResult[] results = transmitting.ReadMultipleItems(new[] { Read(_descriptor, "a"), Read(_descriptor, null), Read(_descriptor, 3) });
			Assert.Equal(new object[] { "a", null, 3 }, results.Select(r => r.State));
			Assert.Equal(new object[] { null, null, null }, seen);
			ValueResult[] values = transmitting.ReadMultipleItemValues(new[] { Read(_descriptor, "x"), Read(_descriptor, "y") });
			Assert.Equal(new object[] { "x", "y" }, values.Select(r => r.State));
			OperationResult[] written = transmitting.WriteMultipleItemValues(new[] { new DAItemValueArguments(_descriptor, "Demo.Ramp", 2.0) { State = "w" } });
			Assert.Equal("w", written.Single().State);
			var changes = new List<object>();
			spy.EventingFailure += (sender, e) => changes.Add(e.Exception);
			spy.UnsubscribeItem(spy.SubscribeItem(_descriptor, "Demo.Ramp", new DAGroupParameters(100), (sender, e) => changes.Add(e.Vtq.Value), null));
			Assert.Equal(new object[] { 2.0 }, changes); // a forwarding layer passes on a callback subscription with no state
			var pushed = new List<object>();
			transmitting.UnsubscribeItem(transmitting.SubscribeItem(_descriptor, "Demo.Ramp", new DAGroupParameters(100), (sender, e) => pushed.Add(e.Arguments.State), "s"));
			Assert.DoesNotContain(pushed, state => state is long); // the callback stays with this layer, which sends only the cookie

			Service<IEasyDAClientEnqueuing>(transmitting).PullItemChangedQueueCapacity = 10;
			var state = new object();
			int handle = transmitting.SubscribeItem("", Server, "Demo.Ramp", 100, state);
			EasyDAItemChangedEventArgs e = transmitting.PullItemChanged(1000);
			Assert.Same(state, e.Arguments.State);
			Assert.Equal(2.0, e.Vtq.Value);
			_host.SetValue("Demo.Ramp", 3.0);
			transmitting.UnsubscribeItem(handle);
			Assert.Null(transmitting.PullItemChanged(0)); // the queued change has lost its state, and is dropped
		}

		/// <summary>
		/// Forwards to the stand-in, records the states it is sent, and throws <see cref="ProcedureCallException"/> while
		/// <see cref="Down"/>, as a broken transport would.
		/// </summary>
		private sealed class FlakyEasyDAClient : ForwardingEasyDAClient
		{
			public bool Down { get; set; }
			public List<object> Seen { get; set; }

			private void Check()
			{
				if (Down)
					throw new ProcedureCallException("The transport is down.");
			}

			public override DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
			{
				Check();
				Seen?.AddRange(argumentsArray.Select(a => a.State));
				return base.ReadMultipleItems(argumentsArray);
			}

			public override OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray) { Check(); return base.WriteMultipleItemValues(argumentsArray); }
			public override DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)
				{ Check(); return base.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters); }
			public override int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] argumentsArray) { Check(); return base.SubscribeMultipleItems(argumentsArray); }
			public override void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray) { Check(); base.ChangeMultipleItemSubscriptions(argumentsArray); }
			public override void UnsubscribeMultipleItems(IEnumerable<int> handles) { Check(); base.UnsubscribeMultipleItems(handles); }
			public override void UnsubscribeAllItems() { Check(); base.UnsubscribeAllItems(); }
			public override EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout) { Check(); return base.PullItemChanged(millisecondsTimeout); }
		}
	}
}
