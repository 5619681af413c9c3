using System;
using System.Linq;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.Generic;
using BriviNex.EasyOpc.DataAccess.InMemory;
using BriviNex.EasyOpc.DataAccess.LiveMapping;
using BriviNex.EasyOpc.LiveMapping;
using Xunit;

namespace BriviNex.EasyOpc.Tests.LiveMapping
{
	public class DALiveMappingTests
	{
		private const string ServerClass = "Kit.DA.1";
		/// <summary>
		/// Each instance gets its own registry, so the fixed ProgID does not clash between tests.
		/// </summary>
		private readonly InMemoryDAServers _servers = new InMemoryDAServers();
		private readonly InMemoryDAServer _server;
		private readonly DAClientMapper _mapper;

		public DALiveMappingTests()
		{
			_server = _servers.AddServer("", ServerClass);
			_server.AddItem("Plant.Tank1.Level", 1.5, VarTypes.R8);
			_server.AddItem("Plant.Tank1.Setpoint", 0, VarTypes.I4);
			_server.SetProperty("Plant.Tank1.Level", (long)DAPropertyIds.EUUnits, "m", VarTypes.BStr, "EU units");
			// The client layer below the licence check: the in-memory engine.
			_mapper = new DAClientMapper(new InMemoryEasyDAClient(_servers));
		}

		[DAType]
		[DAItemIdTemplate("$(ParentItemId).$(BrowseName)")]
		public class Tank : CommonMappedNode
		{
			[DANode, DAItem(Operations = DAItemMappingOperations.Read | DAItemMappingOperations.Subscribe)]
			public double Level;

			[DANode(BrowsePath = "Level"), DAItem(Kind = DAItemMappingKind.Quality)]
			public DAQuality LevelQuality;

			[DANode(BrowsePath = "Level"), DAItem(Kind = DAItemMappingKind.Vtq, ItemType = typeof(double))]
			public DAVtq<double> LevelVtq;

			[DANode(BrowsePath = "Level"), DAProperty(DAPropertyIds.EUUnits)]
			public string LevelUnits;

			[DANode, DAItem(Operations = DAItemMappingOperations.Write)]
			public int Setpoint;

			[DANode(BrowsePath = "Setpoint"), DAItem(Operations = DAItemMappingOperations.Write, Kind = DAItemMappingKind.ErrorCode)]
			public int SetpointError = 99;

			[DANode(ItemId = "Plant.Missing", BrowsePath = "Missing"), DAItem(Kind = DAItemMappingKind.ErrorCode)]
			public int MissingError;

			[DANode(ItemId = "Plant.Missing", BrowsePath = "Missing"), DAItem]
			public double MissingValue = 5;
		}

		[DAType]
		public class Plant
		{
			[Server(ServerClass = ServerClass)]
			[DANode(ItemId = "Plant.Tank1")]
			public Tank Tank1 = new Tank();
		}

		[Fact]
		public void J18_ReadWriteSubscribeAndPropertyThroughTheInMemoryServer()
		{
			var plant = new Plant();
			_mapper.Map(plant);
			Tank tank = plant.Tank1;
			// Members on the same node share one source (one item): Level, LevelQuality and LevelVtq, Setpoint and SetpointError,
			// MissingError and MissingValue.
			Assert.Equal(8, _mapper.Mappings.Count());
			// The fourth source is the EUUnits property of Level, read through LevelUnits.
			Assert.Equal(4, _mapper.MappingSources.Count());
			Assert.Equal(new ServerDescriptor("", ServerClass), tank.ServerDescriptor);

			_mapper.Read();
			Assert.Equal(1.5, tank.Level);
			Assert.True(tank.LevelQuality.IsGood);
			Assert.Equal(1.5, tank.LevelVtq.Value);
			Assert.Equal("m", tank.LevelUnits);

			tank.Setpoint = 42;
			_mapper.Write();
			Assert.Equal(0, tank.SetpointError);
			// Reading back through the mapper's client confirms that the write reached the server.
			Assert.Equal(42, _mapper.Client.ReadItemValue(new ServerDescriptor("", ServerClass), new DAItemDescriptor("Plant.Tank1.Setpoint")));

			_mapper.Subscribe();
			_server.SetValue("Plant.Tank1.Level", 7.25);
			// Changes are pushed synchronously, so the member is updated when SetValue returns.
			Assert.Equal(7.25, tank.Level);
			_mapper.Unsubscribe();
			_server.SetValue("Plant.Tank1.Level", 8.0);
			// After Unsubscribe, changes on the server no longer reach the member.
			Assert.Equal(7.25, tank.Level);
		}

		[Fact]
		public void J18_AnErrorResultReachesItsMemberAndLeavesTheValueAlone()
		{
			var plant = new Plant();
			_mapper.Map(plant);
			_mapper.Read();
			Assert.True(plant.Tank1.MissingError < 0);
			Assert.Equal(5, plant.Tank1.MissingValue);
		}

		[DAType]
		[DAItemIdTemplate("$(ParentNodePath)/$(BrowseName)", "$(ParentItemId).$(BrowseName)")]
		public class Unit
		{
			[DANode, DAItem] public double Pressure;
		}

		[DAType]
		public class Site
		{
			[Server(ServerClass = ServerClass)]
			[DANode(NodePath = "Site", ItemId = "S")]
			public Unit Unit1 = new Unit();
		}

		[Fact]
		public void J18_ItemIdTemplatesExpandTheParentAndBrowseNameMacros()
		{
			_mapper.Map(new Site());
			var source = (DAClientItemSource)_mapper.MappingSources.Single();
			Assert.Equal("S.Pressure", source.ItemDescriptor.ItemId);
			Assert.Equal("Site/Pressure", source.ItemDescriptor.NodePath);
		}

		[DAType]
		[DAItemIdTemplate("$(ParentItemId).$(BrowseName)")]
		public class Orphan
		{
			[Server(ServerClass = ServerClass)]
			[DANode, DAItem] public double Value;
		}

		[Fact]
		public void J18_AnUndefinedMacroGivesAMappingException()
		{
			Assert.Throws<MappingException>(() => _mapper.Map(new Orphan()));
		}

		/// <summary>
		/// Applies the Server attribute of one Servers field to a fresh context, which then holds
		/// the resulting descriptor.
		/// </summary>
		private static DAMappingContext ApplyServerAttribute(string memberName)
		{
			var definition = new DAMemberMappingDefinition(memberName);
			definition.LoadFromMemberInfo(typeof(Servers).GetField(memberName), new DAClientMappingProvider());
			var context = new DAMappingContext();
			context.ApplyMemberMappingDefinition(definition);
			return context;
		}

		private class Servers
		{
			[Server(MachineName = "host", ServerClass = ServerClass)] public int ByClass;
			[Server(UrlString = "opcda://host/Kit.DA.1")] public int ByUrl;
			[Server(UrlString = "opcda://host/Kit.DA.1", ServerClass = ServerClass)] public int Both;
			[Server] public int Neither;
		}

		[Fact]
		public void J18_TheServerAttributeGivesTheServerDescriptor()
		{
			Assert.Equal(new ServerDescriptor("host", ServerClass), ApplyServerAttribute("ByClass").ServerDescriptor);
			Assert.Equal(new ServerDescriptor("opcda://host/Kit.DA.1"), ApplyServerAttribute("ByUrl").ServerDescriptor);
			// Exactly one of UrlString and ServerClass must be set. Both or neither throws.
			Assert.Throws<MappingException>(() => ApplyServerAttribute("Both"));
			Assert.Throws<MappingException>(() => ApplyServerAttribute("Neither"));
		}
	}
}
