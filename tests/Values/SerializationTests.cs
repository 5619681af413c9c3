using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using BriviNex.BaseLib.Browsing;
using BriviNex.BaseLib.ComInterop;
using BriviNex.EasyOpc.AlarmsAndEvents;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.DataAccess;
using BriviNex.EasyOpc.DataAccess.Engine;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using Xunit;

namespace BriviNex.EasyOpc.Tests.Values
{
	// J14: XML and binary serialization, cloning, equality and designer type converters.
	public class SerializationTests
	{
		/// <summary>
		/// The milliseconds and UTC kind must survive every round trip.
		/// </summary>
		private static readonly DateTime Time = new DateTime(2024, 5, 6, 7, 8, 9, 250, DateTimeKind.Utc);

		private static DAItemDescriptor Item(string nodePath, string browsePath, VarTypes dataType, string accessPath)
		{
			return new DAItemDescriptor(new DANodeDescriptor(nodePath, "Plant.Tank1.Level", browsePath == null ? null : BrowsePath.Parse(browsePath)))
			{
				RequestedDataType = dataType,
				AccessPath = accessPath,
			};
		}

		public static IEnumerable<object[]> Samples()
		{
			var instanceParameters = new EasyDAInstanceParameters();
			instanceParameters.Timeouts.ReadItem = 1234;
			instanceParameters.HoldPeriods.TopicRead = 777;
			// Descriptors, values, results and parameter sets must each round-trip through both
			// XML and binary serialization.
			yield return new object[] { new ServerDescriptor("opcda://plant-pc/Kit.DA.1/{0C0F3F1D-A4E8-4B1A-9E39-0D7A3A2B5C11}") };
			yield return new object[] { Item("np", "/Plant/Tank1/Level", VarTypes.R8, "Path1") };
			yield return new object[] { new AENodeDescriptor("Plant.Area1", BrowsePath.Parse("/Plant/Area1")) };
			yield return new object[] { new DAVtq(12.5, Time, DAQualities.LocalOverride) };
			yield return new object[] { (DAQuality)0x56 };
			yield return new object[] { new DAAccessRight(DAAccessRights.Readable) };
			yield return new object[] { new DAPropertyId(DAPropertyIds.EUUnits) };
			yield return new object[] { new DAGroupParameters(1000, 2.5f) };
			yield return new object[] { new DAVtqResult("state", new DAVtq("text", Time, DAQualities.GoodNonspecific)) };
			// Non-default values, so a round trip that drops them is caught.
			yield return new object[] { instanceParameters };
			yield return new object[] { new EasyDATopicParameters { LowestManualPercentDeadband = 5 } };
		}

		[Theory]
		[MemberData(nameof(Samples))]
		public void J14_XmlAndBinaryRoundTripsGiveEqualObjects(object sample)
		{
			var serializer = new XmlSerializer(sample.GetType());
			var writer = new StringWriter();
			serializer.Serialize(writer, sample);
			object fromXml = serializer.Deserialize(new StringReader(writer.ToString()));

			var stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, sample);
			stream.Position = 0;
			object fromBinary = new BinaryFormatter().Deserialize(stream);

			Assert.Equal(sample, fromXml);
			Assert.Equal(sample, fromBinary);
			// The XML copy is a new object, so the equality above checks values, not identity.
			Assert.NotSame(sample, fromXml);
		}

		public static IEnumerable<object[]> CloneableSamples()
		{
			// The clone test reuses the same samples, limited to those implementing ICloneable.
			return Samples().Where(sample => sample[0] is ICloneable);
		}

		[Theory]
		[MemberData(nameof(CloneableSamples))]
		public void ClonesAreEqualButSeparate(object sample)
		{
			object clone = ((ICloneable)sample).Clone();

			Assert.Equal(sample, clone);
			// Equal objects must also hash alike.
			Assert.Equal(sample.GetHashCode(), clone.GetHashCode());
			Assert.NotSame(sample, clone);
		}

		[Fact]
		public void EqualityTellsApartTypesAndValues()
		{
			// The descriptor type is part of equality: a node and an item with the same ID differ.
			Assert.NotEqual<object>(new DANodeDescriptor("A"), new DAItemDescriptor("A"));
			Assert.NotEqual(Item(null, null, VarTypes.Empty, "P1"), Item(null, null, VarTypes.Empty, "P2"));
			Assert.NotEqual(Item(null, null, VarTypes.I4, ""), Item(null, null, VarTypes.R8, ""));
			// Timestamps one millisecond apart make the values unequal.
			Assert.NotEqual(new DAVtq(1, Time, 192), new DAVtq(1, Time.AddMilliseconds(1), 192));
			Assert.True((DAQuality)0x40 != (DAQuality)0x41);
		}

		[Fact]
		public void EqualContentsCompareAndHashAlike()
		{
			// Dictionaries compare regardless of insertion order, and set values regardless of
			// element order, e.g. {3, 4} and {4, 3}.
			var pairs = new[]
			{
				Tuple.Create<object, object>(
					new AEAttributeValueDictionary { { 1, "on" }, { 2, 5 } },
					new AEAttributeValueDictionary { { 2, 5 }, { 1, "on" } }),
				Tuple.Create<object, object>(
					new AEAttributeSetDictionary { { 1, new long[] { 3, 4 } }, { 2, new long[0] } },
					new AEAttributeSetDictionary { { 2, new long[0] }, { 1, new long[] { 4, 3 } } }),
				Tuple.Create<object, object>(
					new AESubconditionElementCollection { new AESubconditionElement("HI", "Level > 90", 500, "High") },
					new AESubconditionElementCollection { new AESubconditionElement("HI", "Level > 90", 500, "High") }),
				Tuple.Create<object, object>(
					new ServerElementCollection { new ServerElement() },
					new ServerElementCollection { new ServerElement() }),
			};
			foreach (Tuple<object, object> pair in pairs)
			{
				Assert.True(pair.Item1.Equals(pair.Item2));
				Assert.Equal(pair.Item1.GetHashCode(), pair.Item2.GetHashCode());
			}
		}

		public static IEnumerable<object[]> DesignerSamples()
		{
			// Each mix of optional parts must be rebuilt by the constructor the converter picks.
			yield return new object[] { new ServerDescriptor("opcda://plant-pc/Kit.DA.1") };
			yield return new object[] { new ServerDescriptor() };
			yield return new object[] { Item(null, null, VarTypes.Empty, "") };
			yield return new object[] { Item(null, null, VarTypes.R8, "") };
			yield return new object[] { Item(null, "/Plant/Tank1/Level", VarTypes.Empty, "") };
			yield return new object[] { Item(null, null, VarTypes.Empty, "Path1") };
			yield return new object[] { Item(null, "/Plant/Tank1/Level", VarTypes.R8, "") };
			yield return new object[] { Item(null, "/Plant/Tank1/Level", VarTypes.R8, "Path1") };
			yield return new object[] { Item("np", null, VarTypes.Empty, "") };
			yield return new object[] { new DANodeDescriptor("np", "Plant.Tank1", BrowsePath.Parse("/Plant/Tank1")) };
			yield return new object[] { new DAPropertyDescriptor(DAPropertyIds.EUUnits, "Plant.Tank1.Level.Units") };
			yield return new object[] { new DAPropertyId(DAPropertyIds.HighEU) };
			yield return new object[] { new DAAccessRight(DAAccessRights.Writable) };
		}

		[Theory]
		[MemberData(nameof(DesignerSamples))]
		public void ConverterInstanceDescriptorRebuildsAnEqualObject(object sample)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(sample);
			Assert.True(converter.CanConvertTo(typeof(InstanceDescriptor)));

			var descriptor = (InstanceDescriptor)converter.ConvertTo(sample, typeof(InstanceDescriptor));

			// MemberInfo is the member that designer code would call, and invoking it must rebuild
			// an equal object.
			Assert.NotNull(descriptor.MemberInfo);
			Assert.Equal(sample, descriptor.Invoke());
		}
	}
}
