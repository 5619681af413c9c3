using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections;
using BriviNex.BaseLib.Collections.Generic;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// This is a dictionary where the key is attribute ID, and the value is the actual value of that event attribute.
    /// </summary>
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible",
        Justification = "Base class has an internal default constructor.")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable",
        Justification = "Class not intended to be designed by the user.")]
    [ComDefaultInterface(typeof(_AEAttributeValueDictionary))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("B9B6AFEE-D98D-4D71-9FB6-F46AC668A070")]
    [Serializable]
    [CLSCompliant(true)]
    [Designable]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEAttributeValueDictionaryInstances, BriviNex.EasyOpcClassicFactory")]
    [Instances(typeof(AEAttributeValueDictionary))]
    [Description("This is a dictionary where the key is attribute ID, and the value is the actual value of that event attribute.")]
    public class AEAttributeValueDictionary : Dictionary<long, object>, _AEAttributeValueDictionary, IXmlSerializable
    {
        #region Construction

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public AEAttributeValueDictionary()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="dictionary"> The dictionary with the same content. </param>
        public AEAttributeValueDictionary([NotNull] IDictionary<long, object> dictionary)
            : base(dictionary)
        {
            // The base constructor has already copied every pair by the time this check runs.
            Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");
        }

        /// <summary>
        /// Constructs an empty dictionary of the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// Initial capacity. Dictionary can dynamically grow after reaching this capacity, but users are encouraged to
        /// specify certain capacity when initializing.
        /// </param>
        public AEAttributeValueDictionary(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Constructor for custom serialization.
        /// </summary>
        /// <param name="info">
        /// The SerializationInfo class which will hold all the information needed to serialize or deserialize this
        /// object.
        /// </param>
        /// <param name="context">
        /// Specification of the source and destination for a given serialized stream.
        /// </param>
        protected AEAttributeValueDictionary([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, nameof(info));
        }

        #endregion

        #region Comparison Operators

        /// <summary>
        /// Tests whether two dictionaries have the same content.
        /// </summary>
        /// <param name="attributeValueDictionary1"> The first dictionary to compare. </param>
        /// <param name="attributeValueDictionary2"> The second dictionary to compare. </param>
        /// <returns>
        /// True if the dictionaries have the same content, i.e. have the same number of items and the content is
        /// equal, false otherwise.
        /// </returns>
        public static bool operator ==([CanBeNull] AEAttributeValueDictionary attributeValueDictionary1, [CanBeNull] AEAttributeValueDictionary attributeValueDictionary2)
        {
            // This also covers both operands being null, which then compare equal.
            if (ReferenceEquals(attributeValueDictionary1, attributeValueDictionary2))
                return true;

            // The casts to object keep these null checks from calling this operator again and
            // recursing.
            if (((object)attributeValueDictionary1 == null) || ((object)attributeValueDictionary2 == null))
                return false;

            return attributeValueDictionary1.Equals(attributeValueDictionary2);
        }

        /// <summary>
        /// Tests whether two dictionaries have different content.
        /// </summary>
        /// <param name="attributeValueDictionary1"> The first dictionary to compare. </param>
        /// <param name="attributeValueDictionary2"> The second dictionary to compare. </param>
        /// <returns>
        /// True if the dictionaries have different content, i.e. they either have different number of items or their
        /// content differs, false otherwise.
        /// </returns>
        public static bool operator !=([CanBeNull] AEAttributeValueDictionary attributeValueDictionary1, [CanBeNull] AEAttributeValueDictionary attributeValueDictionary2)
        {
            // This is defined through == so the two operators can never disagree.
            return !(attributeValueDictionary1 == attributeValueDictionary2);
        }

        #endregion

        #region Fields

        /// <summary>
        /// A convenience static address of an empty dictionary.
        /// </summary>
        [NotNull]
        public static AEAttributeValueDictionary Empty
        {
            // Each call builds a new instance, so a caller that adds to the result does not change
            // what other callers get.
            get
            {
                Contract.Ensures(Contract.Result<AEAttributeValueDictionary>() != null);
                AEAttributeValueDictionary result = new AEAttributeValueDictionary();
                return result;
            }
        }

        #endregion

        #region Predefined Methods (Object, Enumerable)

        /// <summary>
        /// Tests whether this instance has the same content as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// True if the specified object has the same content as this instance, false otherwise.
        /// </returns>
        public override bool Equals([CanBeNull] object obj)
        {
            if (obj == null)
                return false;

            // A derived type never equals a base instance, which keeps Equals symmetric across the
            // hierarchy.
            if (GetType() != obj.GetType())
                return false;

            AEAttributeValueDictionary attributeValueDictionary = (AEAttributeValueDictionary)obj;

            // No comparer is passed here. Each value is compared with its own Equals, so boxed
            // values of different types are unequal, such as an int 1 and a long 1. Pairs are
            // matched by key, regardless of enumeration order.
            return (Count == attributeValueDictionary.Count) && this.All(pair =>
            {
                object otherValue;
                return attributeValueDictionary.TryGetValue(pair.Key, out otherValue) && object.Equals(pair.Value, otherValue);
            });
        }

        /// <summary>
        /// Serves as a hash function for the type, suitable for use in hashing algorithms and data structures like
        /// a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        [SuppressMessage("BriviNex.Design", "CX1005:GetHashCodeOnBaseMembers",
            MessageId = "System.Collections.Generic.Dictionary`2<System.Int64,System.Object>.Keys")]
        [SuppressMessage("BriviNex.Design", "CX1005:GetHashCodeOnBaseMembers",
            MessageId = "System.Collections.Generic.Dictionary`2<System.Int64,System.Object>.Values")]
        public override int GetHashCode()
        {
            // Values is cast to IEnumerable<object> so the same element-hash helper applies to the
            // values as to the keys. The two results are combined with XOR.
            return
                Keys.HashCodeOfElements() ^
                ((IEnumerable<object>)Values).HashCodeOfElements();
        }

        #endregion

        #region IXmlSerializable Implementation

        /// <summary>
        /// This method is reserved and should not be used. When implementing the <see cref="IXmlSerializable"/> interface,
        /// you should return null from this method, and instead, if specifying a custom schema is required, apply
        /// the <see cref="XmlSchemaProviderAttribute"/> to the class.
        /// </summary>
        /// <returns>
        /// This method is reserved and should not be used. When implementing the <see cref="IXmlSerializable"/> interface,
        /// you should return null from this method, and instead, if specifying a custom schema is required, apply
        /// the <see cref="XmlSchemaProviderAttribute"/> to the class.
        /// </returns>
        public XmlSchema GetSchema()
        {
            // Returning null follows the IXmlSerializable contract; no schema is published for
            // this type.
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public void ReadXml(XmlReader reader)
        {
            // The reader must sit on the container element. Its children are read one entry at a
            // time until the container's end tag.
            NoContract.RequiresNotNull(reader, nameof(reader));

            // Move past container
            reader.MoveToContent();
            // This must be captured before ReadStartElement. After that call the reader has moved
            // on, and a self-closing container has no end tag for ReadEndElement to consume.
            bool hasChildren = !reader.IsEmptyElement;
            reader.ReadStartElement();

            // For an empty container nothing more is read. Entries already present are kept, not
            // cleared.
            if (hasChildren)
            {
                while (reader.IsStartElement())
                {
                    DictionaryEntry<long, object> element = reader.DeserializeNotNull<DictionaryEntry<long, object>>();
                    // Add throws ArgumentException on a duplicate attribute ID. Entries read
                    // before the duplicate stay in the dictionary.
                    Add(element.Key, element.Value);
                }
                // This consumes the container's end tag so the reader is left just past this
                // object.
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public void WriteXml(XmlWriter writer)
        {
            NoContract.RequiresNotNull(writer, nameof(writer));

            foreach (KeyValuePair<long, object> element in this)
            {
                // The explicit conversion wraps each pair in an entry type the XML serializer can
                // handle. Each value object must itself be serializable by it.
                DictionaryEntry<long, object> dictionaryElement = (DictionaryEntry<long, object>)element;
                Contract.Assert(dictionaryElement != null);
                writer.Serialize(dictionaryElement);
            }
        }

        #endregion

        #region _AEAttributeValueDictionary Members

        object _AEAttributeValueDictionary.this[int key]
        {
            // A negative COM key such as -1 becomes 4294967295 through the uint cast. A missing
            // key throws KeyNotFoundException.
            get { return this[(uint)key]; }
        }

        void _AEAttributeValueDictionary.Add(int key, object item)
        {
            // The item is stored as given, and null is allowed as a value. A duplicate key throws
            // ArgumentException.
            Add((uint)key, item);
        }

        bool _AEAttributeValueDictionary.ContainsKey(int key)
        {
            return ContainsKey((uint)key);
        }

        System.Collections.IEnumerator _AEAttributeValueDictionary.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<System.Collections.IEnumerator>() != null);
            // The non-generic IDictionary enumerator yields DictionaryEntry items, which
            // DictionaryEnumerator2 wraps for COM enumeration.
            System.Collections.IEnumerator result = new DictionaryEnumerator2(((System.Collections.IDictionary)this).GetEnumerator());
            return result;
        }

        bool _AEAttributeValueDictionary.Remove(int key)
        {
            return Remove((uint)key);
        }

        bool _AEAttributeValueDictionary.TryGetValue(int key, out object value)
        {
            // This uses the same uint key mapping as Add, so keys round-trip through this
            // interface. On a miss, value is null.
            return TryGetValue((uint)key, out value);
        }

        #endregion
    }
}
