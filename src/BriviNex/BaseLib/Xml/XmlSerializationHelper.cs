using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Xml
{
    /// <summary>
    /// Shared machinery of <see cref="XmlReaderExtension"/> and <see cref="XmlWriterExtension"/>: how an object is
    /// written as one XML element, and read back from it.
    /// </summary>
    internal static class XmlSerializationHelper
    {
        internal const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        private static readonly Dictionary<string, XmlSerializer> Serializers = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// The element name used for an object of the given type when the caller names none.
        /// </summary>
        [NotNull]
        internal static string DefaultElementName([NotNull] Type type)
        {
            var xmlRootAttribute = (XmlRootAttribute)Attribute.GetCustomAttribute(type, typeof(XmlRootAttribute));
            if ((xmlRootAttribute != null) && !String.IsNullOrEmpty(xmlRootAttribute.ElementName))
                return xmlRootAttribute.ElementName;
            string name = type.Name;
            int index = name.IndexOf('`');
            if (index >= 0)
                name = name.Substring(0, index);
            return XmlConvert.EncodeLocalName(name);
        }

        [NotNull]
        private static XmlSerializer GetSerializer([NotNull] Type type, [NotNull] string localName, [NotNull] string ns)
        {
            string key = type.AssemblyQualifiedName + "|" + localName + "|" + ns;
            lock (Serializers)
            {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(key, out serializer))
                {
                    serializer = new XmlSerializer(type, new XmlRootAttribute(localName) { Namespace = ns });
                    Serializers.Add(key, serializer);
                }
                return serializer;
            }
        }

        /// <summary>
        /// Writes a value as an element with the given name. A null value is written as an empty element marked
        /// xsi:nil.
        /// </summary>
        internal static void WriteElement([NotNull] XmlWriter writer, [NotNull] string localName, [NotNull] string ns,
            [NotNull] Type type, [CanBeNull] object value)
        {
            if (value == null)
            {
                writer.WriteStartElement(localName, ns);
                writer.WriteAttributeString("nil", XsiNamespace, "true");
                writer.WriteEndElement();
                return;
            }

            var xmlSerializable = value as IXmlSerializable;
            if (xmlSerializable != null)
            {
                writer.WriteStartElement(localName, ns);
                xmlSerializable.WriteXml(writer);
                writer.WriteEndElement();
                return;
            }

            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            GetSerializer(type, localName, ns).Serialize(writer, value, namespaces);
        }

        /// <summary>
        /// Reads the element the reader is positioned at (whatever its name) as a value of the given type, and moves
        /// past it.
        /// </summary>
        [CanBeNull]
        internal static object ReadElement([NotNull] XmlReader reader, [NotNull] Type type)
        {
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element)
                throw new XmlException(String.Format("An element was expected, found {0} \"{1}\".", reader.NodeType, reader.Name));

            if (IsNil(reader))
            {
                reader.Skip();
                return null;
            }

            if (typeof(IXmlSerializable).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var xmlSerializable = (IXmlSerializable)Activator.CreateInstance(type, true);
                xmlSerializable.ReadXml(reader);
                return xmlSerializable;
            }

            // The serializer is made for the element actually present, so that its name is accepted as the root.
            return GetSerializer(type, reader.LocalName, reader.NamespaceURI).Deserialize(reader);
        }

        internal static bool IsNil([NotNull] XmlReader reader)
        {
            string nil = reader.GetAttribute("nil", XsiNamespace);
            return (nil != null) && XmlConvert.ToBoolean(nil);
        }
    }
}
