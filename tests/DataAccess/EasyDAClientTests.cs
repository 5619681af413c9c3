using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.Licensing;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.InMemory;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;
using Xunit;

namespace BriviNex.EasyOpc.Tests.DataAccess
{
	public class EasyDAClientTests
	{
		private readonly string _server = "Kit.DA." + Guid.NewGuid().ToString("N");
		private readonly InMemoryDAServer _host;
		private readonly ServerDescriptor _descriptor;
		private readonly EasyDAClient _easyDAClient = new EasyDAClient();
		private readonly IEasyDAClient _client; // the layer below the licence check of EasyDAClient's pipeline

		public EasyDAClientTests()
		{
			_host = InMemoryDAServers.Shared.AddServer("", _server, "Kit", "Kit server")
				.AddItem("Demo.Ramp", 1.5, VarTypes.R8, DAAccessRights.Both, "Path1")
				.AddItem("Demo.Limits.High", 100, VarTypes.I4)
				.AddItem("Demo.ReadOnly", 7, VarTypes.I4, DAAccessRights.Readable)
				.AddItem("Demo.WriteOnly", 0, VarTypes.I4, DAAccessRights.Writable)
				.SetProperty("Demo.Ramp", 101, "Ramp signal", VarTypes.BStr, "Item Description");
			_descriptor = new ServerDescriptor("", _server);
			_client = ((LicensingEasyDAClient)_easyDAClient.GetService(typeof(ILicensed))).Instance;
		}

		private static int Code(uint hresult) => unchecked((int)hresult);

		[Fact]
		public void J1_ReadsValuesAndVtqs()
		{
			Assert.Equal(1.5, _client.ReadItemValue("", _server, "Demo.Ramp"));
			DAVtq vtq = _client.ReadItem("", _server, "Demo.Ramp");
			Assert.True(vtq.Quality.IsGood);
			Assert.Equal(DateTimeKind.Utc, vtq.Timestamp.Kind);
			var results = _client.ReadMultipleItems(new[]
			{
				new DAReadItemArguments(_descriptor, "Demo.Limits.High", DAReadParameters.Default) { State = "a" },
				new DAReadItemArguments(_descriptor, "Demo.Ramp", DAReadParameters.Default) { State = "b" },
			});
			Assert.Equal(new object[] { 100, 1.5 }, results.Select(r => r.Vtq.Value));
			Assert.Equal(new object[] { "a", "b" }, results.Select(r => r.State));
		}

		[Fact]
		public void J2_WritesValuesAndVtqs()
		{
			_client.WriteItemValue("", _server, "Demo.Ramp", 2.5);
			Assert.Equal(2.5, _client.ReadItemValue("", _server, "Demo.Ramp"));
			var time = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
			_client.WriteItem("", _server, "Demo.Ramp", 3.5, time, (DAQuality)64);
			DAVtq vtq = _client.ReadItem("", _server, "Demo.Ramp");
			Assert.Equal(3.5, vtq.Value);
			Assert.Equal(time, vtq.Timestamp);
			Assert.True(vtq.Quality.IsUncertain);
		}

		[Fact]
		public void J3_GetsPropertyValues()
		{
			Assert.Equal(1.5, _client.GetPropertyValue("", _server, "Demo.Ramp", DAPropertyIds.Value));
			Assert.Equal("Ramp signal", _client.GetPropertyValue("", _server, "Demo.Ramp", 101));
			var results = _client.GetMultiplePropertyValues("", _server, "Demo.ReadOnly", new DAPropertyId[] { DAPropertyIds.AccessRights, DAPropertyIds.DataType });
			Assert.Equal(new object[] { 1, (short)3 }, results.Select(r => r.Value));
		}

		[Fact]
		public void J4_SubscribesChangesAndUnsubscribes()
		{
			var received = new List<EasyDAItemChangedEventArgs>();
			var failures = new List<Exception>();
			_easyDAClient.EventingFailure += (sender, e) => failures.Add(e.Exception);
			int handle = _client.SubscribeItem("", _server, "Demo.Ramp", 100, (sender, e) => received.Add(e), "state");
			Assert.Equal(1.5, received.Single().Vtq.Value);
			Assert.Equal("state", received[0].Arguments.State);
			// The licensing layer above relays the notification too, and fails on a callback it did not pack itself.
			Assert.IsType<InvalidCastException>(failures.Single());
			_host.SetValue("Demo.Ramp", 9.0);
			Assert.Equal(9.0, received.Last().Vtq.Value);
			_client.ChangeItemSubscription(handle, 500);
			Assert.True(_client.IsKnownItemSubscriptionHandle(handle));
			_client.UnsubscribeItem(handle);
			_host.SetValue("Demo.Ramp", 10.0);
			Assert.Equal(2, received.Count);
			Assert.False(_client.IsKnownItemSubscriptionHandle(handle));
		}

		[Fact]
		public void J5_PullsChangesFromTheQueue()
		{
			((IEasyDAClientEnqueuing)_client.GetService(typeof(IEasyDAClientEnqueuing))).PullItemChangedQueueCapacity = 10;
			int handle = _client.SubscribeItem("", _server, "Demo.Ramp", 100, "pulled");
			_host.SetValue("Demo.Ramp", 4.0);
			Assert.Equal("pulled", _client.PullItemChanged(1000).Arguments.State);
			Assert.Equal(4.0, _client.PullMultipleItemChanges(1000).Single().Vtq.Value);
			Assert.Null(_client.PullItemChanged(0));
			_client.UnsubscribeItem(handle);
		}

		[Fact]
		public void J5_DequeuingTurnsPullsIntoCallbacks()
		{
			var counting = new PullCountingEasyDAClient { BaseClient = new InMemoryEasyDAClient() };
			var client = new DequeuingEasyDAClient { BaseClient = counting };
			var received = new BlockingQueue();
			var raised = new BlockingQueue();
			client.ItemChanged += (sender, e) => raised.Add(e);
			client.SubscribeItem("", _server, "Demo.Ramp", 100, (sender, e) => received.Add(e), "dequeued");
			EasyDAItemChangedEventArgs args = received.Take();
			Assert.Equal("dequeued", args.Arguments.State);
			Assert.Equal(1.5, args.Vtq.Value);
			Assert.Equal("dequeued", raised.Take().Arguments.State);
			client.SubscribeItem("", _server, "Demo.Ramp", 100, (sender, e) => received.Add(e), "again");
			Assert.Equal("again", received.Take().Arguments.State);
			Thread.Sleep(100);
			Assert.Equal(1, counting.MostPullingAtOnce); // one poll loop, however many subscriptions
			client.Dispose();
		}

		[Fact]
		public void J6_BrowsesServers()
		{
			ServerElement element = _client.BrowseServers("").Single(e => e.ProgId == _server);
			Assert.Equal("Kit", element.Vendor);
			Assert.True(element.ServerCategories.OpcDataAccess20);
			Assert.Equal(1.5, _client.ReadItemValue(element, "Demo.Ramp"));
		}

		[Fact]
		public void J7_BrowsesTheAddressSpace()
		{
			Assert.Equal("Demo", _client.BrowseBranches("", _server).Single().Name);
			Assert.Equal(new[] { "Ramp", "ReadOnly", "WriteOnly" }, _client.BrowseLeaves("", _server, "Demo").Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
			Assert.Equal("Limits", _client.BrowseBranches("", _server, "Demo").Single().ItemId.Split('.').Last());
			Assert.Equal(new[] { "Demo.Ramp", "Demo.ReadOnly" }, _client.BrowseLeaves("", _server, "Demo", "R*").Select(e => e.ItemId).OrderBy(n => n));
			var flat = _client.BrowseNodes("", _server, "", new DABrowseParameters(DABrowseFilter.Flat, "", "", VarTypes.Empty, DAAccessRights.Writable));
			Assert.Equal(new[] { "Demo.Limits.High", "Demo.Ramp", "Demo.WriteOnly" }, flat.Select(e => e.ItemId).OrderBy(n => n));
			Assert.Equal(new[] { "Path1" }, _client.BrowseAccessPaths("", _server, "Demo.Ramp"));
			Assert.Equal(new long[] { 1, 2, 3, 4, 5, 101 }, _client.BrowseProperties("", _server, "Demo.Ramp").Select(p => p.PropertyId.NumericalValue));
		}

		[Fact]
		public void J17_GatedCallsThroughEasyDAClientReportTheLicenceRefusal()
		{
			var client = new EasyDAClient();
			DAVtqResult result = client.ReadMultipleItems(_descriptor, new DAItemDescriptor[] { "Demo.Ramp" }).Single();
			Assert.Equal(-1, result.ErrorCode);
			Assert.NotNull(result.Exception);
			Assert.Equal(-1, Assert.Throws<OpcException>(() => client.BrowseServers("")).ErrorCode);
			Assert.NotNull(((ILicensed)client.GetService(typeof(ILicensed))).LicenseInfo);
		}

		[Fact]
		public void ErrorsAreReportedPerItemOrThrown()
		{
			DAVtqResult[] results = _client.ReadMultipleItems(_descriptor, new DAItemDescriptor[]
				{ "Demo.Nothing", "", "Demo.WriteOnly", new DAItemDescriptor("Demo.Ramp") { AccessPath = "NoPath" } });
			Assert.Equal(new[] { Code(0xC0040007), Code(0xC0040008), Code(0xC0040006), Code(0xC004000A) }, results.Select(r => r.ErrorCode));
			Assert.All(results, r => Assert.IsType<OpcException>(r.Exception));
			Assert.Equal(Code(0x80040154), _client.ReadMultipleItems(new ServerDescriptor("", "No.Such.Server"), new DAItemDescriptor[] { "Demo.Ramp" }).Single().ErrorCode);
			Assert.Equal(Code(0xC0040006), Assert.Throws<OpcException>(() => _client.WriteItemValue("", _server, "Demo.ReadOnly", 1)).ErrorCode);
			Assert.Equal(Code(0xC0040203), Assert.Throws<OpcException>(() => _client.GetPropertyValue("", _server, "Demo.Ramp", 999)).ErrorCode);
			Assert.Throws<OpcException>(() => _client.BrowseAccessPaths("", _server, "Demo.Nothing"));
			Assert.Throws<OpcException>(() => _client.BrowseBranches("", "No.Such.Server"));
			Assert.Throws<ArgumentException>(() => _client.UnsubscribeItem(0x1FFFFFFF));
			var changes = new List<EasyDAItemChangedEventArgs>();
			_client.UnsubscribeItem(_client.SubscribeItem("", _server, "Demo.Nothing", 100, (sender, e) => changes.Add(e), "missing"));
			Assert.IsType<OpcException>(changes.Single().Exception);
			Assert.Equal(StatusInfo.Error, changes[0].StatusInfo);
		}

		/// <summary>Counts how many pulls run at once on the client below.</summary>
		private sealed class PullCountingEasyDAClient : ForwardingEasyDAClient
		{
			private int _pulling;
			public int MostPullingAtOnce { get; private set; }

			public override EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
			{
				MostPullingAtOnce = Math.Max(MostPullingAtOnce, Interlocked.Increment(ref _pulling));
				try { return base.PullMultipleItemChanges(millisecondsTimeout); }
				finally { Interlocked.Decrement(ref _pulling); }
			}
		}

		private sealed class BlockingQueue
		{
			private readonly Queue<EasyDAItemChangedEventArgs> _queue = new Queue<EasyDAItemChangedEventArgs>();

			public void Add(EasyDAItemChangedEventArgs e)
			{
				lock (_queue) { _queue.Enqueue(e); Monitor.PulseAll(_queue); }
			}

			public EasyDAItemChangedEventArgs Take()
			{
				lock (_queue)
				{
					while (_queue.Count == 0)
						Assert.True(Monitor.Wait(_queue, 10000), "No notification arrived.");
					return _queue.Dequeue();
				}
			}
		}
	}
}
