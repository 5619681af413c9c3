using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Xml;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Xml
{
    /// <summary>
    /// Extension methods for <see cref="XmlReader"/>, the reading side of <see cref="XmlWriterExtension"/>.
    /// </summary>
    /// <remarks>
    /// Each "WithDefault" method reads the element with the given name if the reader is positioned at it, and
    /// otherwise returns the default without moving: the writing side omits elements whose value equals the default.
    /// </remarks>
    public static class XmlReaderExtension
    {
        #region Simple types

        /// <summary>
        /// Reads a <see cref="bool"/> element, or returns the default when the element is absent.
        /// </summary>
        public static bool ReadElementContentAsBooleanWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, bool defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : XmlConvert.ToBoolean(s);
        }

        /// <summary>
        /// Reads a <see cref="DateTime"/> element, or returns the default when the element is absent.
        /// </summary>
        /// <remarks>The kind written with the value (UTC, local offset, or none) is restored.</remarks>
        public static DateTime ReadElementContentAsDateTimeWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, DateTime defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
        }

        /// <summary>
        /// Reads an enumeration element (written as the value's name), or returns the default when the element is
        /// absent.
        /// </summary>
        public static T ReadElementContentAsEnumWithDefault<T>([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, T defaultValue)
            where T : struct
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : (T)Enum.Parse(typeof(T), s);
        }

        /// <summary>
        /// Reads a <see cref="float"/> element, or returns the default when the element is absent.
        /// </summary>
        public static float ReadElementContentAsFloatWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, float defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : XmlConvert.ToSingle(s);
        }

        /// <summary>
        /// Reads a <see cref="Guid"/> element, or returns the default when the element is absent.
        /// </summary>
        public static Guid ReadElementContentAsGuidWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, Guid defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : XmlConvert.ToGuid(s);
        }

        /// <summary>
        /// Reads an <see cref="int"/> element, or returns the default when the element is absent.
        /// </summary>
        public static int ReadElementContentAsIntWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, int defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : XmlConvert.ToInt32(s);
        }

        /// <summary>
        /// Reads a <see cref="long"/> element, or returns the default when the element is absent.
        /// </summary>
        public static long ReadElementContentAsLongWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, long defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return (s == null) ? defaultValue : XmlConvert.ToInt64(s);
        }

        /// <summary>
        /// Reads a string element, or returns the default when the element is absent.
        /// </summary>
        public static string ReadElementContentAsStringWithDefault([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, string defaultValue)
        {
            string s = ReadElementStringIfPresent(reader, localName, namespaceUri);
            return s ?? defaultValue;
        }

        /// <summary>
        /// Reads a string element, or returns null when the element is absent.
        /// </summary>
        [CanBeNull]
        public static string ReadElementContentAsStringIfPresent([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri)
        {
            return ReadElementStringIfPresent(reader, localName, namespaceUri);
        }

        /// <summary>
        /// Reads a string element that must be present.
        /// </summary>
        /// <exception cref="XmlException">The reader is not positioned at the element.</exception>
        [NotNull]
        public static string ReadElementStringNonNull([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            return reader.ReadElementContentAsString(localName, namespaceUri);
        }

        #endregion

        #region Objects

        /// <summary>
        /// Reads an object element, or returns the default when the element is absent.
        /// </summary>
        public static T DeserializeWithDefault<T>([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri, T defaultValue)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            if (!reader.IsStartElement(localName, namespaceUri))
                return defaultValue;
            return (T)XmlSerializationHelper.ReadElement(reader, typeof(T));
        }

        /// <summary>
        /// Reads an object element, or returns null (the default of <typeparamref name="T"/>) when the element is
        /// absent.
        /// </summary>
        [CanBeNull]
        public static T DeserializeIfPresent<T>([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri)
        {
            return DeserializeWithDefault(reader, localName, namespaceUri, default(T));
        }

        /// <summary>
        /// Reads the element the reader is positioned at, whatever its name, as an object.
        /// </summary>
        /// <exception cref="XmlException">The element holds no object.</exception>
        [NotNull]
        public static T DeserializeNotNull<T>([NotNull] this XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            object result = XmlSerializationHelper.ReadElement(reader, typeof(T));
            if (result == null)
                throw new XmlException(String.Format(CultureInfo.InvariantCulture, "A non-null {0} was expected.", typeof(T)));
            return (T)result;
        }

        /// <summary>
        /// Reads an object element that must be present and must hold an object.
        /// </summary>
        /// <exception cref="XmlException">The element is absent, or holds no object.</exception>
        [NotNull]
        public static T DeserializeNotNull<T>([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            if (!reader.IsStartElement(localName, namespaceUri))
                throw new XmlException(String.Format(CultureInfo.InvariantCulture,
                    "Element \"{0}\" in namespace \"{1}\" was expected.", localName, namespaceUri));
            return DeserializeNotNull<T>(reader);
        }

        /// <summary>
        /// Reads an element written by <see cref="XmlWriterExtension.NetSerialize"/>: a value whose .NET type is
        /// recorded with it. Returns null when the element is absent or holds null.
        /// </summary>
        [CanBeNull]
        public static T NetDeserialize<T>([NotNull] this XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            if (!reader.IsStartElement(localName, namespaceUri))
                return default(T);
            if (XmlSerializationHelper.IsNil(reader))
            {
                reader.Skip();
                return default(T);
            }

            string typeName = reader.GetAttribute(XmlWriterExtension.NetTypeAttributeName);
            if (typeName == null)
                throw new XmlException(String.Format(CultureInfo.InvariantCulture,
                    "Element \"{0}\" has no \"{1}\" attribute.", localName, XmlWriterExtension.NetTypeAttributeName));
            Type type = Type.GetType(typeName, true);

            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmpty)
                throw new XmlException(String.Format(CultureInfo.InvariantCulture, "Element \"{0}\" holds no value.", localName));
            object result = XmlSerializationHelper.ReadElement(reader, type);
            reader.ReadEndElement();
            return (T)result;
        }

        #endregion

        #region Private

        [CanBeNull]
        private static string ReadElementStringIfPresent([NotNull] XmlReader reader,
            [NotNull] string localName, [NotNull] string namespaceUri)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            if (!reader.IsStartElement(localName, namespaceUri))
                return null;
            return reader.ReadElementContentAsString(localName, namespaceUri);
        }

        #endregion
    }
}
