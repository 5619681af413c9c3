using System;
using BriviNex.BaseLib.Browsing;
using BriviNex.BaseLib.ComInterop;
using BriviNex.EasyOpc.AlarmsAndEvents;
using BriviNex.EasyOpc.DataAccess;
using Xunit;

namespace BriviNex.EasyOpc.Tests.Values
{
	// J12: servers, nodes and items identified by descriptors.
	public class DescriptorTests
	{
		private const string Clsid = "{0C0F3F1D-A4E8-4B1A-9E39-0D7A3A2B5C11}";

		[Fact]
		public void J12_IdentifiesServerAndItemFromStrings()
		{
			// The implicit conversion parses the string as a server URL.
			ServerDescriptor server = "opcda://plant-pc/Kit.DA.1";
			DAItemDescriptor item = "Plant.Tank1.Level";

			Assert.Equal("plant-pc", server.MachineName);
			Assert.Equal("Kit.DA.1", server.ServerClass);
			Assert.Equal(OpcTechnologies.Com, server.Technology);
			Assert.Equal(new ServerDescriptor("plant-pc", "Kit.DA.1"), server);
			Assert.Equal("ItemId=Plant.Tank1.Level", item.ArgumentString);
			Assert.Equal("{ItemId=Plant.Tank1.Level}", item.ToString());
			// This matches even though only the right side carries a browse path.
			Assert.True(item.Match(new DAItemDescriptor(new DANodeDescriptor("Plant.Tank1.Level", (BrowsePath)"/Plant/Tank1/Level"))));
		}

		[Theory]
		[InlineData("opcda://m/Kit.DA.1", OpcTechnologies.Com)]
		[InlineData("OPCAE://m/Kit.AE.1", OpcTechnologies.Com)]
		[InlineData("dcom://m/Kit.DA.1", OpcTechnologies.Com)]
		[InlineData("opchda://m/Kit.HDA.1", OpcTechnologies.Com)]
		[InlineData("http://m:8080/da", OpcTechnologies.Xml)]
		[InlineData("https://m/da", OpcTechnologies.Xml)]
		[InlineData("opc.xmlda://m/da", OpcTechnologies.Xml)]
		[InlineData("opc.tcp://m:4840", OpcTechnologies.Unknown)]
		[InlineData("Kit.DA.1", OpcTechnologies.Com)] // no scheme: the default one
		public void ServerTechnologyComesFromScheme(string urlString, OpcTechnologies technology)
		{
			Assert.Equal(technology, new ServerDescriptor(urlString).Technology);
		}

		[Theory]
		[InlineData("", "Kit.DA.1", "opcda:Kit.DA.1", "Kit.DA.1", "")]
		[InlineData("m", Clsid, "opcda://m/" + Clsid, "", Clsid)]
		[InlineData("m", "Kit.DA.1/" + Clsid, "opcda://m/Kit.DA.1/" + Clsid, "Kit.DA.1", Clsid)]
		public void ServerClassIsProgIdOrClsid(string machine, string serverClass, string urlString, string progId, string clsidString)
		{
			var server = new ServerDescriptor(machine, serverClass);

			Assert.Equal(urlString, server.UrlString);
			Assert.Equal(progId, server.ProgId);
			Assert.Equal(clsidString, server.ClsidString);
			Assert.Equal(clsidString.Length == 0 ? Guid.Empty : new Guid(clsidString), server.Clsid);
			// The URL string parses back to an equal descriptor.
			Assert.Equal(server, new ServerDescriptor(urlString));
		}

		[Fact]
		public void ServerFromGuidAndNullConversions()
		{
			ServerDescriptor fromGuid = new Guid(Clsid);
			// The CLSID comes out in lower case in the URL, yet the descriptor equals the one
			// built from the upper-case string.
			Assert.Equal("opcda:" + Clsid.ToLowerInvariant(), fromGuid.UrlString);
			Assert.Equal(new ServerDescriptor("", Clsid), fromGuid);
			// A null string converts to null, not to ServerDescriptor.Null.
			Assert.Null((ServerDescriptor)(string)null);
			Assert.True(ServerDescriptor.Null == new ServerDescriptor());
			// Equality ignores case in the scheme, machine name and server class.
			Assert.True(new ServerDescriptor("OPCDA://M/kit.da.1") == new ServerDescriptor("opcda://m/Kit.DA.1"));
			Assert.False(new ServerDescriptor("opcda://m/Kit.DA.1") == new ServerDescriptor("opcda://m/Kit.DA.2"));
		}

		[Theory]
		[InlineData(null, "A.B", null, "", VarTypes.Empty, "ItemId=A.B", "{ItemId=A.B}")]
		[InlineData(null, "A.B", "/A/B", "", VarTypes.Empty, "ItemId=A.B,BrowsePath=/A/B", "{ItemId=A.B}")]
		[InlineData(null, null, "/A/B", "", VarTypes.Empty, "BrowsePath=/A/B", "{/A/B}")]
		[InlineData("np", "A.B", null, "P1", VarTypes.R8, "NodePath=np,ItemId=A.B,RequestedDataType=R8,AccessPath=P1", "{NodePath=np,ItemId=A.B,RequestedDataType=R8}")]
		[InlineData(null, "", null, "", VarTypes.Empty, "ItemId=", "{}")]
		public void ItemArgumentStrings(string nodePath, string itemId, string browsePath, string accessPath, VarTypes dataType,
			string argumentString, string display)
		{
			var item = new DAItemDescriptor(new DANodeDescriptor(nodePath, itemId, browsePath == null ? null : BrowsePath.Parse(browsePath)))
			{
				AccessPath = accessPath,
				RequestedDataType = dataType,
			};

			Assert.Equal(argumentString, item.ArgumentString);
			Assert.Equal(display, item.ToString());
		}

		[Fact]
		public void NodeDescriptorsRootNullAndAE()
		{
			Assert.True(DANodeDescriptor.Root.IsRoot);
			Assert.True(DANodeDescriptor.Null.IsNull);
			Assert.Equal("", DANodeDescriptor.Null.ToString());
			Assert.False(new DANodeDescriptor("A").IsRoot);

			AENodeDescriptor area = "Plant.Area1";
			Assert.Equal("QualifiedName=Plant.Area1", area.ArgumentString);
			Assert.Equal(new AENodeDescriptor("Plant.Area1"), area);
			// Unlike Match, equality takes the browse path into account.
			Assert.NotEqual(new AENodeDescriptor("Plant.Area1", BrowsePath.Parse("/Plant/Area1")), area);
		}

		[Theory]
		[InlineData("A.B", null, "A.B", "/X/Y", true)] // browse path compared only when both have one
		[InlineData("A.B", "/X/Y", "A.B", "/X/Z", false)]
		[InlineData("A.B", null, "A.C", null, false)]
		[InlineData(null, "/X/Y", "A.C", "/X/Y", true)] // item ID compared only when both have one
		public void NodesMatchOnTheMembersBothHave(string itemId1, string path1, string itemId2, string path2, bool match)
		{
			var left = new DANodeDescriptor(itemId1, path1 == null ? null : BrowsePath.Parse(path1));
			var right = new DANodeDescriptor(itemId2, path2 == null ? null : BrowsePath.Parse(path2));

			Assert.Equal(match, left.Match(right));
			Assert.Equal(match, right.Match(left));
		}
	}
}
