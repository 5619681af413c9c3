// The library's start: creates EasyDAClient and EasyAEClient, shows that a gated call reports the licence refusal,
// then works behind the licence check on the in-memory server stand-ins (stubs/).
using System;
using System.Linq;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Licensing;
using BriviNex.EasyOpc;
using BriviNex.EasyOpc.AlarmsAndEvents;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.InMemory;
using BriviNex.EasyOpc.DataAccess.LiveMapping;
using BriviNex.EasyOpc.LiveMapping;
using BriviNex.EasyOpc.OperationModel;

namespace BriviNex.EasyOpc.Example
{
	internal static class Program
	{
		// Live mapping: members bound to the items and a property of a node.
		[DAType, DAItemIdTemplate("$(ParentItemId).$(BrowseName)")]
		public class Line
		{
			[DANode, DAItem] public double Temperature;
			[DANode(BrowsePath = "Temperature"), DAProperty(DAPropertyIds.EUUnits)] public string Units;
		}

		[DAType]
		public class Site
		{
			[Server(ServerClass = "Demo.DA.1"), DANode(ItemId = "Plant")] public Line Line1 = new Line();
		}

		private static void Main()
		{
			DataAccess();
			AlarmsAndEvents();
		}

		private static void DataAccess()
		{
			InMemoryDAServer host = InMemoryDAServers.Shared.AddServer("", "Demo.DA.1", "Demo", "Demo DA server")
				.AddItem("Plant.Temperature", 21.5, VarTypes.R8, DAAccessRights.Both, "Line1")
				.AddItem("Plant.Setpoint", 20, VarTypes.I4)
				.SetProperty("Plant.Temperature", 100, "degC", VarTypes.BStr, "EU Units");

			EasyDAClient easyClient = EasyDAClient.Instance;
			try { easyClient.ReadItemValue("", "Demo.DA.1", "Plant.Temperature"); }
			catch (Exception exception) { Console.WriteLine("EasyDAClient: " + exception.Message); }

			IEasyDAClient client = ((LicensingEasyDAClient)easyClient.GetService(typeof(ILicensed))).Instance;
			Console.WriteLine("Read: " + client.ReadItem("", "Demo.DA.1", "Plant.Temperature"));
			client.WriteItemValue("", "Demo.DA.1", "Plant.Setpoint", 25);
			Console.WriteLine("Written, read back: " + client.ReadItemValue("", "Demo.DA.1", "Plant.Setpoint"));
			Console.WriteLine("Property 100: " + client.GetPropertyValue("", "Demo.DA.1", "Plant.Temperature", 100));
			Console.WriteLine("Servers: " + string.Join(", ", client.BrowseServers("").Select(e => e.ProgId)));
			Console.WriteLine("Branches: " + string.Join(", ", client.BrowseBranches("", "Demo.DA.1").Select(e => e.ItemId)));
			Console.WriteLine("Leaves: " + string.Join(", ", client.BrowseLeaves("", "Demo.DA.1", "Plant").Select(e => e.ItemId)));
			Console.WriteLine("Access paths: " + string.Join(", ", client.BrowseAccessPaths("", "Demo.DA.1", "Plant.Temperature")));
			Console.WriteLine("Properties: " + string.Join(", ", client.BrowseProperties("", "Demo.DA.1", "Plant.Temperature").Select(p => p.PropertyId)));

			client.ItemChanged += (sender, e) => Console.WriteLine("Changed: " + e.Arguments.State + " " + e.Vtq);
			int handle = client.SubscribeItem("", "Demo.DA.1", "Plant.Temperature", 100, "Temperature");
			client.WriteItemValue("", "Demo.DA.1", "Plant.Temperature", 22.0);
			client.UnsubscribeItem(handle);

			((IEasyDAClientEnqueuing)client.GetService(typeof(IEasyDAClientEnqueuing))).PullItemChangedQueueCapacity = 100;
			handle = client.SubscribeItem("", "Demo.DA.1", "Plant.Setpoint", 100, "Setpoint");
			host.SetValue("Plant.Setpoint", 30);
			foreach (var e in client.PullMultipleItemChanges(1000))
				Console.WriteLine("Pulled: " + e.Arguments.State + " " + e.Vtq);
			client.UnsubscribeItem(handle);

			var site = new Site();
			var mapper = new DAClientMapper(client);
			mapper.Map(site);
			mapper.Read();
			Console.WriteLine("Mapped: " + site.Line1.Temperature + " " + site.Line1.Units);
		}

		private static void AlarmsAndEvents()
		{
			var engine = new InMemoryEasyAEClient();
			InMemoryAEServer server = engine.AddServer("", "Demo.AE.1", "Demo AE server", "Demo");
			string area = server.AddArea("", "Plant");
			string source = server.AddSource(area, "Boiler");
			server.AddCategory(1, "Level", AEEventTypes.Condition);
			server.AddCondition(1, "Level", new AESubconditionElement("HI", "x>90", 700, "High"));
			server.AddSourceCondition(source, "Level");

			var easyClient = new EasyAEClient(engine);
			try { easyClient.BrowseServers(""); }
			catch (OpcException exception) { Console.WriteLine("EasyAEClient: " + (exception.InnerException ?? exception).Message); }

			IEasyAEClient client = ((LicensingEasyAEClient)easyClient.GetService(typeof(ILicensed))).Instance;
			var descriptor = new ServerDescriptor("", "Demo.AE.1");
			Console.WriteLine("AE servers: " + string.Join(", ", client.BrowseServers("").Select(e => e.ProgId)));
			Console.WriteLine("Areas: " + string.Join(", ", client.BrowseAreas("", "Demo.AE.1", "").Select(e => e.QualifiedName)));
			Console.WriteLine("Sources: " + string.Join(", ", client.BrowseSources("", "Demo.AE.1", area).Select(e => e.QualifiedName)));
			Console.WriteLine("Categories: " + string.Join(", ", client.QueryEventCategories("", "Demo.AE.1").Select(c => c.Description)));
			Console.WriteLine("Conditions of " + source + ": " + string.Join(", ", client.QuerySourceConditions("", "Demo.AE.1", source).Select(c => c.Name)));

			((IEasyAEClientEnqueuing)client.GetService(typeof(IEasyAEClientEnqueuing))).PullNotificationQueueCapacity = 100;
			client.Notification += (sender, e) =>
			{
				if (e.EventData != null) Console.WriteLine("Notification: " + e.EventData.QualifiedSourceName + " " + e.EventData.Message);
			};
			int handle = client.SubscribeEvents("", "Demo.AE.1", 1000, "Events", new AESubscriptionFilter());
			long cookie = server.SetConditionActive(source, "Level", "HI", 700, "Level high");
			AEConditionState state = client.GetConditionState(descriptor, source, "Level");
			Console.WriteLine("Condition: active " + state.Active + ", acknowledged " + state.Acknowledged);
			client.AcknowledgeCondition(descriptor, source, "Level", state.ActiveTime, cookie, "operator", "seen");
			Console.WriteLine("Acknowledged: " + client.GetConditionState(descriptor, source, "Level").Acknowledged);
			foreach (var e in client.PullMultipleNotifications(1000).Where(e => e.EventData != null))
				Console.WriteLine("Pulled: " + e.EventData.QualifiedSourceName + " " + e.EventData.Message + (e.AcknowledgedChanged ? " (acknowledged)" : ""));
			client.UnsubscribeEvents(handle);
		}
	}
}
