using System;
using System.Collections.Generic;
using System.Linq;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Licensing;
using BriviNex.EasyOpc.AlarmsAndEvents;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;
using BriviNex.EasyOpc.OperationModel;
using Xunit;

namespace BriviNex.EasyOpc.Tests.AlarmsAndEvents
{
	public class EasyAEClientTests
	{
		private const string Server = "Kit.AE.1";
		private readonly InMemoryEasyAEClient _engine = new InMemoryEasyAEClient();
		private readonly InMemoryAEServer _server;
		private readonly ServerDescriptor _descriptor = new ServerDescriptor("", Server);
		private readonly IEasyAEClient _client; // the layer below the licence check of EasyAEClient's pipeline

		public EasyAEClientTests()
		{
			_server = _engine.AddServer("", Server, "Kit server", "Kit");
			// AddArea returns the qualified name, so Area1 becomes "Plant.Area1" and the tank
			// becomes "Plant.Area1.Tank". The pump, added under "Plant", becomes "Plant.Pump".
			string area = _server.AddArea(_server.AddArea("", "Plant"), "Area1");
			_server.AddSource(area, "Tank");
			_server.AddSource("Plant", "Pump");
			_server.AddCategory(1, "Level", AEEventTypes.Condition);
			_server.AddAttribute(1, 100, VarTypes.R8, "Value");
			_server.AddCondition(1, "Level", new AESubconditionElement("HI", "x>90", 700, "High"), new AESubconditionElement("LO", "x<10", 500, "Low"));
			// Only the tank carries the Level condition, which the condition-state and
			// acknowledgement tests rely on.
			_server.AddSourceCondition("Plant.Area1.Tank", "Level");
			_server.AddCategory(2, "System", AEEventTypes.Simple);
			_server.AddCategory(3, "Operator", AEEventTypes.Tracking);
			// The outer EasyAEClient refuses every call with error -1 (see J17), so the tests go
			// through the layer below the licence check.
			_client = ((LicensingEasyAEClient)new EasyAEClient(_engine).GetService(typeof(ILicensed))).Instance;
		}

		private int Subscribe(IEasyAEClient client, List<EasyAENotificationEventArgs> received, AESubscriptionFilter filter = null)
		{
			// Asks for attribute 100 on events of category 1, so condition events carry that value
			// (see J8).
			var parameters = new AESubscriptionParameters(true, -1, filter ?? new AESubscriptionFilter(),
				new AEAttributeSetDictionary { { 1, new long[] { 100 } } });
			return client.SubscribeEvents(_descriptor, parameters, false, (sender, e) => received.Add(e), "state");
		}

		[Fact]
		public void J6_BrowseServersListsTheServersAtTheLocation()
		{
			ServerElement element = _client.BrowseServers("").Single();
			Assert.Equal(Server, element.ProgId);
			Assert.True(element.ServerCategories.OpcAlarmsAndEvents10);
		}

		[Fact]
		public void J10_BrowseAreasAndSources()
		{
			Assert.Equal(new[] { "Plant" }, _client.BrowseAreas("", Server, "").Select(e => e.QualifiedName));
			Assert.Equal(new[] { "Plant.Area1" }, _client.BrowseAreas("", Server, "Plant").Select(e => e.QualifiedName));
			AENodeElement pump = _client.BrowseSources("", Server, "Plant").Single();
			Assert.True(pump.IsSource && !pump.IsArea);
			// The two nodes under "Plant" are the area Area1 and the source Pump.
			Assert.Equal(2, _client.BrowseNodes(_descriptor, "Plant", "", AEBrowseFilter.All).Count);
		}

		[Fact]
		public void J11_QueryCategoriesConditionsAndAttributes()
		{
			Assert.Equal(3, _client.QueryEventCategories("", Server).Count);
			Assert.Equal(new long[] { 2 }, _client.QueryEventCategories("", Server, AEEventTypes.Simple).Select(c => c.CategoryId));
			Assert.Equal(new[] { "HI", "LO" }, _client.QueryCategoryConditions(_descriptor, 1)["Level"].SubconditionNames);
			Assert.Equal("Value", _client.QueryCategoryAttributes(_descriptor, 1)[100].Description);
			Assert.Equal("Level", _client.QuerySourceConditions("", Server, "Plant.Area1.Tank").Single().Name);
		}

		[Fact]
		public void J9_ConditionStateAndAcknowledge()
		{
			long cookie = _server.SetConditionActive("Plant.Area1.Tank", "Level", "HI", 700, "Too high");
			AEConditionState state = _client.GetConditionState(_descriptor, "Plant.Area1.Tank", "Level");
			Assert.True(state.Active && !state.Acknowledged);
			Assert.Equal("HI", state.ActiveSubcondition.Name);
			_client.AcknowledgeCondition(_descriptor, "Plant.Area1.Tank", "Level", state.ActiveTime, cookie, "op", "seen");
			state = _client.GetConditionState(_descriptor, "Plant.Area1.Tank", "Level");
			Assert.True(state.Acknowledged);
			Assert.Equal("op", state.AcknowledgerId);
		}

		[Fact]
		public void J8_SubscribeReceiveRefreshChangePullUnsubscribe()
		{
			var client = _client;
			((IEasyAEClientEnqueuing)client.GetService(typeof(IEasyAEClientEnqueuing))).PullNotificationQueueCapacity = 10;
			var received = new List<EasyAENotificationEventArgs>();
			int handle = Subscribe(client, received);

			_server.RaiseSimple("Plant.Pump", 2, 100, "Started");
			// With a queue capacity set, the event still reaches the callback, and it can also be
			// pulled from the queue.
			Assert.Equal("state", received.Single().Arguments.State);
			Assert.Equal("Started", received[0].EventData.Message);
			Assert.Equal("Started", client.PullNotification(0).EventData.Message);

			_server.SetConditionActive("Plant.Area1.Tank", "Level", "HI", 700, "Too high");
			Assert.True(received[1].ActiveChanged);
			Assert.True(received[1].EventData.AttributeValues.ContainsKey(100));
			received.Clear();
			client.RefreshEventSubscription(handle);
			// A refresh resends the current condition events flagged Refresh, and then a
			// RefreshComplete marker.
			Assert.True(received[0].Refresh && received[1].RefreshComplete);

			client.ChangeEventSubscription(handle, -1, new AESubscriptionFilter(), false);
			received.Clear();
			_server.RaiseTracking("Plant.Pump", 3, 100, "Stopped", "op");
			// After the change, the tracking event reaches no one.
			Assert.Empty(received);

			client.UnsubscribeEvents(handle);
			Assert.False(client.IsKnownEventSubscriptionHandle(handle));
		}

		[Fact]
		public void J8_NotificationOutsideTheFilterIsNotDelivered()
		{
			var received = new List<EasyAENotificationEventArgs>();
			_AESubscriptionFilter filter = new AESubscriptionFilter(AEEventTypes.All, new long[] { 2 }, 200, 1000,
				new AENodeDescriptor[] { "Plant" }, new AENodeDescriptor[0]);
			filter.Categories = filter.Categories; // the categories as a COM client reads and writes them back
			Subscribe(_client, received, (AESubscriptionFilter)filter);
			// The filter keeps category 2 with severity from 200 to 1000 under "Plant". Severity
			// 100 is too low and category 3 is excluded, so only the last event passes.
			_server.RaiseSimple("Plant.Pump", 2, 100, "Too low");
			_server.RaiseTracking("Plant.Pump", 3, 500, "Other category", "op");
			_server.RaiseSimple("Plant.Pump", 2, 500, "Passes");
			Assert.Equal("Passes", received.Single().EventData.Message);
		}

		[Fact]
		public void J17_EasyAEClientReportsTheLicenceRefusal()
		{
			var client = new EasyAEClient(_engine);
			Assert.Equal(-1, Assert.Throws<OpcException>(() => client.BrowseServers("")).ErrorCode);
			Assert.Throws<OpcException>(() => client.QueryEventCategories("", Server));
			var received = new List<EasyAENotificationEventArgs>();
			// Subscribing still succeeds. Each event then arrives as error -1 with no event data,
			// but with the subscription state echoed.
			Subscribe(client, received);
			_server.RaiseSimple("Plant.Pump", 2, 100, "Started");
			Assert.Equal(-1, received.Single().ErrorCode);
			Assert.Null(received[0].EventData);
			Assert.Equal("state", received[0].Arguments.State);
			Assert.NotNull(((ILicensed)client.GetService(typeof(ILicensed))).LicenseInfo);
		}

		[Fact]
		public void J19_CompositeRoutesByTechnologyAndHandle()
		{
			var composite = new CompositeEasyAEClient();
			composite.ServiceProviders.Add(_engine);
			composite.ServiceProviders.Add(new UnsupportedEasyAEClient(OpcTechnologies.None));
			Assert.Single(composite.BrowseServers(""));
			// An http descriptor is not a COM server, so the engine does not serve it and the call
			// fails.
			Assert.Throws<OpcException>(() => composite.QueryEventCategories(new ServerDescriptor("http://host/x"), AEEventTypes.All));
			int handle = Subscribe(composite, new List<EasyAENotificationEventArgs>());
			Assert.True(composite.IsKnownEventSubscriptionHandle(handle));
			// Handle 5 is in no provider's handle range, so it is an argument error, not an OPC
			// error.
			Assert.Throws<ArgumentException>(() => composite.UnsubscribeEvents(5));
		}

		[Fact]
		public void ErrorsAreReported()
		{
			Assert.Throws<OpcException>(() => _client.QueryEventCategories("", "Unknown.Server"));
			Assert.Throws<OpcException>(() => _client.QuerySourceConditions("", Server, "Plant.NoSuchSource"));
			Assert.Throws<OpcException>(() => _client.QueryCategoryConditions(_descriptor, 99));
			long cookie = _server.SetConditionActive("Plant.Area1.Tank", "Level", "HI", 700, "Too high");
			DateTime activeTime = _client.GetConditionState(_descriptor, "Plant.Area1.Tank", "Level").ActiveTime;
			Assert.Throws<OpcException>(() => _client.AcknowledgeCondition(_descriptor, "Plant.Area1.Tank", "Level", activeTime, cookie + 1, "op", ""));
			// The cookie must match, or an OPC error follows. An active time in local rather than
			// the reported time is an argument error.
			Assert.Throws<ArgumentException>(() => _client.AcknowledgeCondition(_descriptor, "Plant.Area1.Tank", "Level", activeTime.ToLocalTime(), cookie, "op", ""));
			Assert.Throws<ArgumentException>(() => _client.RefreshEventSubscription(12345));
		}
	}
}
