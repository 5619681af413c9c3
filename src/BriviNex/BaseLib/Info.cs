using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// Base of serializable data objects. Binary serialization and XML serialization are templates: a derived class
    /// overrides <see cref="GetObjectData"/>, <see cref="ReadXmlElement"/> and <see cref="WriteXmlElement"/>, calls
    /// the base first, and then handles its own members.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class Info : _Info, ISerializable, IXmlSerializable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Info"/> class.
        /// </summary>
        protected Info()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Info"/> class from binary serialization data.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The serialization context.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
        protected Info([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        [SecurityCritical]
        public virtual void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // The base holds no state of its own.
        }

        #endregion

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml([NotNull] XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");

            reader.MoveToContent();
            // The members are read from a reader limited to this element, so that the defaults of absent members
            // are restored even for an empty element, and unknown trailing content is skipped.
            using (XmlReader subtreeReader = reader.ReadSubtree())
            {
                subtreeReader.MoveToContent();
                subtreeReader.ReadStartElement();
                ReadXmlElement(subtreeReader);
            }
            // The original reader is now at the end of this element (its end tag, or the empty element itself).
            reader.Read();
        }

        void IXmlSerializable.WriteXml([NotNull] XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            // The enclosing element belongs to the caller.
            WriteXmlElement(writer);
        }

        #endregion

        #region Overridable methods

        /// <summary>
        /// Reads the members of this object from the content of its XML element.
        /// </summary>
        /// <param name="reader">The reader, positioned at the first child node of the element.</param>
        protected virtual void ReadXmlElement([NotNull] XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            // The base holds no state of its own.
        }

        /// <summary>
        /// Writes the members of this object as the content of its XML element.
        /// </summary>
        /// <param name="writer">The writer, positioned inside the element.</param>
        protected virtual void WriteXmlElement([NotNull] XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            // The base holds no state of its own.
        }

        /// <summary>
        /// Object invariant hook. Derived classes chain to it; it does nothing at run time.
        /// </summary>
        protected virtual void ObjectInvariant()
        {
        }

        /// <summary>
        /// Object invariant hook (hashed name). Derived classes chain to it; it does nothing at run time.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        protected virtual void __n0b645b34a53a190514324bd4()
        {
        }

        #endregion
    }
}
