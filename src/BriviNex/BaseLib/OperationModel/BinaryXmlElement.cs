using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using BriviNex.BaseLib.Xml;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// Writes and reads objects that XML serialization cannot handle (exceptions), as XML elements that hold their
	/// binary serialization in base64.
	/// </summary>
	internal static class BinaryXmlElement
	{
		/// <summary>
		/// Writes the object as an element, unless it is null.
		/// </summary>
		internal static void WriteIfNotNull([NotNull] XmlWriter writer, [NotNull] string localName, [NotNull] string ns,
			[CanBeNull] object value)
		{
			if (value == null)
				return;
			using (var stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, value);
				writer.WriteElementString(localName, ns, Convert.ToBase64String(stream.ToArray()));
			}
		}

		/// <summary>
		/// Reads the object from an element, or returns null when the element is absent.
		/// </summary>
		[CanBeNull]
		internal static T ReadIfPresent<T>([NotNull] XmlReader reader, [NotNull] string localName, [NotNull] string ns)
			where T : class
		{
			string content = reader.ReadElementContentAsStringIfPresent(localName, ns);
			if (content == null)
				return null;
			using (var stream = new MemoryStream(Convert.FromBase64String(content)))
				return (T)new BinaryFormatter().Deserialize(stream);
		}
	}
}
