using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using BriviNex.BaseLib;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess;
using Xunit;

namespace BriviNex.EasyOpc.Tests.BaseLib
{
	/// <summary>The XML (IXmlSerializable through Info's ReadXmlElement/WriteXmlElement) and binary round trips.</summary>
	public class BaseLibSerializationTests
	{
		private static string ToXml<T>(T value)
		{
			var writer = new StringWriter();
			new XmlSerializer(typeof(T)).Serialize(writer, value);
			return writer.ToString();
		}

		private static T FromXml<T>(string xml) => (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));

		private static T XmlRoundTrip<T>(T value) => FromXml<T>(ToXml(value));

		private static T BinaryRoundTrip<T>(T value)
		{
			using (var stream = new MemoryStream())
			{
				var formatter = new BinaryFormatter();
				formatter.Serialize(stream, value);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}

		private static DAGroupParameters NonDefaultGroupParameters()
		{
			var parameters = new DAGroupParameters(1000, 5.5f, 1033);
			((_Parameters)parameters).StandardName = "Fast";
			return parameters;
		}

		[Fact]
		public void Parameters_XmlRoundTrip_KeepsNonDefaultContent()
		{
			DAGroupParameters copy = XmlRoundTrip(NonDefaultGroupParameters());
			Assert.Equal(1000, copy.RequestedUpdateRate);
			Assert.Equal(5.5f, copy.PercentDeadband);
			Assert.Equal(1033, copy.Locale);
			Assert.Equal("Fast", ((_Parameters)copy).StandardName);
			Assert.Equal(NonDefaultGroupParameters(), copy);
		}

		[Fact]
		public void Parameters_XmlOfDefaults_IsEmptyElement_AndReadsBackAsDefaults()
		{
			string xml = ToXml(new DAGroupParameters());
			var document = new XmlDocument();
			document.LoadXml(xml);
			Assert.Equal(0, document.DocumentElement.ChildNodes.Count); // defaults are not written

			DAGroupParameters copy = FromXml<DAGroupParameters>(xml);
			Assert.Equal(DAGroupParameters.DefaultRequestedUpdateRate, copy.RequestedUpdateRate);
			Assert.Equal(DAGroupParameters.DefaultPercentDeadband, copy.PercentDeadband);
			Assert.Equal(DAGroupParameters.DefaultLocale, copy.Locale);
			Assert.Equal("", ((_Parameters)copy).StandardName);
		}

		[Fact]
		public void Info_XmlReading_LeavesReaderAfterEachElement()
		{
			// Empty and non-empty elements in a row: each must be consumed exactly.
			var array = new[] { new DAGroupParameters(), NonDefaultGroupParameters(), new DAGroupParameters(250) };
			DAGroupParameters[] copy = XmlRoundTrip(array);
			Assert.Equal(array, copy);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void OperationResult_XmlAndBinaryRoundTrip(bool binary)
		{
			var success = new ValueResult("state", 12.5);
			var failure = new ValueResult(7, new InvalidOperationException("Item not found."), -2);
			var empty = new ValueResult();
			Func<ValueResult, ValueResult> roundTrip = binary ? (Func<ValueResult, ValueResult>)BinaryRoundTrip : XmlRoundTrip;

			Assert.Equal(success, roundTrip(success));
			Assert.Equal(empty, roundTrip(empty));

			ValueResult failureCopy = roundTrip(failure);
			Assert.False(failureCopy.Succeeded);
			Assert.IsType<InvalidOperationException>(failureCopy.Exception);
			Assert.Equal("Item not found.", failureCopy.Exception.Message);
			Assert.Equal(-2, failureCopy.ErrorCode);
			Assert.Equal("Item not found.", failureCopy.ErrorMessage);
			Assert.Equal(7, failureCopy.State);
			Assert.Throws<InvalidOperationException>(() => failureCopy.ThrowIfFailed());
		}

		// ProgID/CLSID parsing and technology are covered in tests/Values; here: authority, query, fragment, round trips.
		[Theory]
		[InlineData("http://user:secret@host:8080/Kit.DA.1", "http", "user:secret", "host", 8080, "Kit.DA.1", null, null)]
		[InlineData("opcda://m:135/Kit.DA.1?q=1#frag", "opcda", null, "m", 135, "Kit.DA.1", "q=1", "frag")]
		[InlineData("opcda:", "opcda", null, "", -1, "", null, null)]
		public void ObjectDescriptor_ParsesUrlString_AndRoundTrips(string url, string scheme, string userInfo, string host,
			int port, string path, string query, string fragment)
		{
			var descriptor = new ServerDescriptor(url);
			Assert.Equal(scheme, descriptor.Scheme);
			Assert.Equal(userInfo, descriptor.UserInfo);
			Assert.Equal(host, descriptor.MachineName);
			Assert.Equal(port, descriptor.Port);
			Assert.Equal(path, descriptor.ObjectId);
			Assert.Equal(query, descriptor.Query);
			Assert.Equal(fragment, descriptor.Fragment);
			Assert.Equal(url, descriptor.UrlString);
			Assert.Equal(url == "opcda:", descriptor.IsNull);

			Assert.Equal(descriptor, XmlRoundTrip(descriptor));
			Assert.Equal(descriptor, BinaryRoundTrip(descriptor));
		}

		[Fact]
		public void Parameters_BinaryRoundTrip_KeepsContent()
		{
			DAGroupParameters copy = BinaryRoundTrip(NonDefaultGroupParameters());
			Assert.Equal(NonDefaultGroupParameters(), copy);
			Assert.Equal("Fast", ((_Parameters)copy).StandardName);
		}
	}
}
