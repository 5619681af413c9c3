using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// Base of parameter objects (settings). Adds a standard name of the parameter combination to <see cref="Info"/>.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class Parameters : Info, _Parameters
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _standardName = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameters"/> class.
        /// </summary>
        protected Parameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected Parameters([NotNull] Parameters source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _standardName = source._standardName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameters"/> class from binary serialization data.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The serialization context.</param>
        protected Parameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // A stream written by a class that adds no base data has no standard name.
            foreach (SerializationEntry entry in info)
                if (entry.Name == "StandardName")
                    _standardName = (entry.Value as string) ?? "";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            base.GetObjectData(info, context);
            info.AddValue("StandardName", _standardName);
        }

        /// <summary>
        /// Returns a string that represents the current object: its standard name if it has one, otherwise the
        /// values of its data members.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            if (_standardName.Length != 0)
                return _standardName;

            var stringBuilder = new StringBuilder();
            foreach (PropertyInfo propertyInfo in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!propertyInfo.CanRead || (propertyInfo.GetIndexParameters().Length != 0))
                    continue;
                if (!Attribute.IsDefined(propertyInfo, typeof(DataMemberAttribute)))
                    continue;
                if (stringBuilder.Length != 0)
                    stringBuilder.Append(", ");
                object value = propertyInfo.GetValue(this, null);
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}: {1}", propertyInfo.Name, value);
            }
            return "{" + stringBuilder + "}";
        }

        /// <summary>
        /// Reads the members of this object from the content of its XML element.
        /// </summary>
        /// <param name="reader">The reader, positioned at the first child node of the element.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            base.ReadXmlElement(reader);
            _standardName = reader.ReadElementContentAsStringWithDefault("StandardName", XmlNs, "");
        }

        /// <summary>
        /// Writes the members of this object as the content of its XML element.
        /// </summary>
        /// <param name="writer">The writer, positioned inside the element.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            base.WriteXmlElement(writer);
            writer.WriteElementStringWithDefault("StandardName", XmlNs, _standardName, "");
        }

        [NotNull]
        private string XmlNs
        {
            get { return ObjectUtilities.DataContractStaticNamespace<Parameters>(this); }
        }

        #endregion

        #region _Parameters Members

        string _Parameters.StandardName
        {
            get { return _standardName; }
            set { _standardName = value ?? ""; }
        }

        #endregion
    }
}
