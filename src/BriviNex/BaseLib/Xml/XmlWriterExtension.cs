using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Xml;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Xml
{
    /// <summary>
    /// Extension methods for <see cref="XmlWriter"/>, the writing side of <see cref="XmlReaderExtension"/>.
    /// </summary>
    /// <remarks>
    /// Each "WithDefault" method writes the element only when the value differs from the default; the reading side
    /// restores the default for an absent element.
    /// </remarks>
    public static class XmlWriterExtension
    {
        /// <summary>
        /// The attribute of a <see cref="NetSerialize"/> element that records the .NET type of the value.
        /// </summary>
        internal const string NetTypeAttributeName = "type";

        #region Simple types

        /// <summary>
        /// Writes a <see cref="bool"/> element unless the value equals the default.
        /// </summary>
        public static void WriteElementStringAsBooleanWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, bool value, bool defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != defaultValue)
                writer.WriteElementString(localName, namespaceUri, XmlConvert.ToString(value));
        }

        /// <summary>
        /// Writes a <see cref="DateTime"/> element unless the value equals the default.
        /// </summary>
        /// <remarks>The value and the default are compared as <see cref="DateTime"/> does (ticks only).</remarks>
        public static void WriteElementStringAsDateTimeWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, DateTime value,
            XmlDateTimeSerializationMode dateTimeOption, DateTime defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != defaultValue)
                writer.WriteElementString(localName, namespaceUri, XmlConvert.ToString(value, dateTimeOption));
        }

        /// <summary>
        /// Writes an enumeration element (as the value's name) unless the value equals the default.
        /// </summary>
        public static void WriteElementStringAsEnumWithDefault<T>([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, T value, T defaultValue)
            where T : struct
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (!EqualityComparer<T>.Default.Equals(value, defaultValue))
                writer.WriteElementString(localName, namespaceUri, value.ToString());
        }

        /// <summary>
        /// Writes a <see cref="float"/> element unless the value equals the default.
        /// </summary>
        public static void WriteElementStringAsFloatWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, float value, float defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (!value.Equals(defaultValue))
                writer.WriteElementString(localName, namespaceUri, XmlConvert.ToString(value));
        }

        /// <summary>
        /// Writes a <see cref="Guid"/> element unless the value equals the default.
        /// </summary>
        public static void WriteElementStringAsGuidWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, Guid value, Guid defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != defaultValue)
                writer.WriteElementString(localName, namespaceUri, XmlConvert.ToString(value));
        }

        /// <summary>
        /// Writes an <see cref="int"/> element unless the value equals the default.
        /// </summary>
        public static void WriteElementStringAsIntWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, int value, int defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != defaultValue)
                writer.WriteElementString(localName, namespaceUri, XmlConvert.ToString(value));
        }

        /// <summary>
        /// Writes a <see cref="long"/> element unless the value equals the default.
        /// </summary>
        public static void WriteElementStringAsLongWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, long value, long defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != defaultValue)
                writer.WriteElementString(localName, namespaceUri, XmlConvert.ToString(value));
        }

        /// <summary>
        /// Writes a string element unless the value equals the default.
        /// </summary>
        /// <remarks>A null value is never written; it reads back as the default.</remarks>
        public static void WriteElementStringWithDefault([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, [CanBeNull] string value, [CanBeNull] string defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if ((value != null) && (value != defaultValue))
                writer.WriteElementString(localName, namespaceUri, value);
        }

        /// <summary>
        /// Writes a string element unless the value is null.
        /// </summary>
        public static void WriteElementStringIfNotNull([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, [CanBeNull] string value)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != null)
                writer.WriteElementString(localName, namespaceUri, value);
        }

        #endregion

        #region Objects

        /// <summary>
        /// Writes an object element unless the value equals the default.
        /// </summary>
        public static void SerializeWithDefault<T>([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, [CanBeNull] T value, [CanBeNull] T defaultValue)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (!Equals(value, defaultValue))
                XmlSerializationHelper.WriteElement(writer, localName, namespaceUri, typeof(T), value);
        }

        /// <summary>
        /// Writes an object element unless the value is null.
        /// </summary>
        public static void SerializeIfNotNull<T>([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, [CanBeNull] T value)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value != null)
                XmlSerializationHelper.WriteElement(writer, localName, namespaceUri, typeof(T), value);
        }

        /// <summary>
        /// Writes an object element with the given name.
        /// </summary>
        public static void Serialize<T>([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, [CanBeNull] T value)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            XmlSerializationHelper.WriteElement(writer, localName, namespaceUri, typeof(T), value);
        }

        /// <summary>
        /// Writes an object element named after its type (read back by
        /// <see cref="XmlReaderExtension.DeserializeNotNull{T}(XmlReader)"/>).
        /// </summary>
        public static void Serialize<T>([NotNull] this XmlWriter writer, [NotNull] T value)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            Contract.Requires<ArgumentNullException>(value != null, "value");
            XmlSerializationHelper.WriteElement(writer, XmlSerializationHelper.DefaultElementName(typeof(T)), "",
                typeof(T), value);
        }

        /// <summary>
        /// Writes a value of any .NET type as an element that records the type, so that
        /// <see cref="XmlReaderExtension.NetDeserialize{T}"/> restores a value of the same type. A null value is
        /// written as an empty element marked xsi:nil.
        /// </summary>
        public static void NetSerialize([NotNull] this XmlWriter writer,
            [NotNull] string localName, [NotNull] string namespaceUri, [CanBeNull] object value)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            if (value == null)
            {
                XmlSerializationHelper.WriteElement(writer, localName, namespaceUri, typeof(object), null);
                return;
            }

            Type type = value.GetType();
            writer.WriteStartElement(localName, namespaceUri);
            // Types of the core library are found by their full name; others need the assembly too.
            writer.WriteAttributeString(NetTypeAttributeName,
                (type.Assembly == typeof(object).Assembly) ? type.FullName : type.AssemblyQualifiedName);
            XmlSerializationHelper.WriteElement(writer, "Value", namespaceUri, type, value);
            writer.WriteEndElement();
        }

        #endregion
    }
}
