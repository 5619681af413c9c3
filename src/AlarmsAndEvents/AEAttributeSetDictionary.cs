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
    /// This is a dictionary where the key is category ID, and the value an array of event attribute IDs for that
    /// category.
    /// </summary>
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible",
        Justification = "Base class has an internal default constructor.")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable",
        Justification = "Class not intended to be designed by the user.")]
    [ComDefaultInterface(typeof(_AEAttributeSetDictionary))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8522EB62-93D2-41DA-A906-5C4A7CF39C4D")]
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
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEAttributeSetDictionaryInstances, BriviNex.EasyOpcClassicFactory")]
    [Instances(typeof(AEAttributeSetDictionary))]
    [Description("This is a dictionary where the key is category ID, and the value an array of event attribute IDs for that category.")]
    public class AEAttributeSetDictionary : Dictionary<long, long[]>, _AEAttributeSetDictionary, IXmlSerializable
    {
        #region Construction

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public AEAttributeSetDictionary()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="dictionary"> The dictionary with the same content. </param>
        public AEAttributeSetDictionary([NotNull] IDictionary<long, long[]> dictionary)
            : base(dictionary)
        {
            Contract.Requires<ArgumentNullException>(dictionary != null, nameof(dictionary));
        }

        /// <summary>
        /// Constructs an empty dictionary of the specified initial capacity.
        /// </summary>
        /// <param name="capacity">
        /// Initial capacity. Dictionary can dynamically grow after reaching this capacity, but users are encouraged to
        /// specify certain capacity when initializing.
        /// </param>
        public AEAttributeSetDictionary(int capacity) : base(capacity)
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
        protected AEAttributeSetDictionary([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, nameof(info));
        }

        #endregion

        #region Fields

        /// <summary>
        /// A convenience static address of an empty dictionary.
        /// </summary>
        [NotNull]
        public static AEAttributeSetDictionary Empty
        {
            // Each call builds a new instance, so a caller that adds to the result does not change
            // what other callers get.
            get
            {
                Contract.Ensures(Contract.Result<AEAttributeSetDictionary>() != null);
                AEAttributeSetDictionary result = new AEAttributeSetDictionary();
                return result;
            }
        }

        #endregion

        #region Comparison Operators

        /// <summary>
        /// Tests whether two dictionaries have the same content.
        /// </summary>
        /// <param name="attributeSetDictionary1"> The first dictionary to compare. </param>
        /// <param name="attributeSetDictionary2"> The second dictionary to compare. </param>
        /// <returns>
        /// True if the dictionaries have the same content, i.e. have the same number of items and the content is
        /// equal, false otherwise.
        /// </returns>
        public static bool operator ==([CanBeNull] AEAttributeSetDictionary attributeSetDictionary1, [CanBeNull] AEAttributeSetDictionary attributeSetDictionary2)
        {
            // This also covers both operands being null, which then compare equal.
            if (ReferenceEquals(attributeSetDictionary1, attributeSetDictionary2))
                return true;

            // The casts to object keep these null checks from calling this operator again and
            // recursing.
            if (((object)attributeSetDictionary1 == null) || ((object)attributeSetDictionary2 == null))
                return false;

            return attributeSetDictionary1.Equals(attributeSetDictionary2);
        }

        /// <summary>
        /// Tests whether two dictionaries have different content.
        /// </summary>
        /// <param name="attributeSetDictionary1"> The first dictionary to compare. </param>
        /// <param name="attributeSetDictionary2"> The second dictionary to compare. </param>
        /// <returns>
        /// True if the dictionaries have different content, i.e. they either have different number of items or their
        /// content differs, false otherwise.
        /// </returns>
        public static bool operator !=([CanBeNull] AEAttributeSetDictionary attributeSetDictionary1, [CanBeNull] AEAttributeSetDictionary attributeSetDictionary2)
        {
            // This is defined through == so the two operators can never disagree.
            return !(attributeSetDictionary1 == attributeSetDictionary2);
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
            // on, and a self-closing container like <X/> has no end tag for ReadEndElement to
            // consume.
            bool hasChildren = !reader.IsEmptyElement;
            reader.ReadStartElement();

            // For an empty container nothing more is read and the dictionary stays as it was.
            // Entries already present are kept, not cleared.
            if (hasChildren)
            {
                // Each child start element is one serialized entry. The loop stops at the
                // container's end tag, or at anything that is not a start element.
                while (reader.IsStartElement())
                {
                    DictionaryEntry<long, long[]> element =
                        reader.DeserializeNotNull<DictionaryEntry<long, long[]>>();
                    // Add throws ArgumentException on a duplicate key, so XML that repeats a
                    // category ID fails part way through. Entries read before the duplicate stay
                    // in the dictionary.
                    Add(element.Key, element.Value);
                }
                // This consumes the container's end tag so the caller's reader is left just past
                // this object, as IXmlSerializable requires.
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

            // Entries are written in the dictionary's enumeration order. Only the entries are
            // written, because the caller has already written the container element.
            foreach (KeyValuePair<long, long[]> element in this)
            {
                // The explicit conversion wraps each pair in an entry type the XML serializer can
                // handle; KeyValuePair has no settable members for it to use.
                DictionaryEntry<long, long[]> dictionaryElement = (DictionaryEntry<long, long[]>)element;
                Contract.Assert(dictionaryElement != null);
                writer.Serialize(dictionaryElement);
            }
        }

        #endregion

        #region _AEAttributeSetDictionary Members

        // COM callers pass int keys. The cast to uint makes a negative key such as -1 look up
        // category 4294967295, not -1.
        object[] _AEAttributeSetDictionary.this[int key]
        {
            // ReSharper disable once ExceptionNotDocumented
            get
            {
                Contract.Ensures(Contract.Result<object[]>() != null);
                // This indexer throws KeyNotFoundException when the category is absent.
                long[] attributeIds = this[(uint)key];
                Contract.Assume(attributeIds != null);
                // Each attribute ID is narrowed to int and boxed so COM gets a VARIANT array. A
                // value above int.MaxValue keeps only its low 32 bits, so 4294967297 becomes 1.
                object[] result = attributeIds
                    .Select(l => (int) l) // ReSharper disable once RedundantEnumerableCastCall
                    .Cast<object>()
                    .ToArray();
                return result;
            }
        }

        // The key goes through the same uint cast as the indexer, so a key added here can be found
        // again through this interface.
        void _AEAttributeSetDictionary.Add(int key, object item)
        {
            Contract.Requires<ArgumentNullException>(item != null, nameof(item));

            // The item must be a long[]. Any other type, including an object[] from COM, throws
            // InvalidCastException. A duplicate key throws ArgumentException.
            Add((uint)key, (long[])item);
        }

        bool _AEAttributeSetDictionary.ContainsKey(int key)
        {
            return ContainsKey((uint)key);
        }

        System.Collections.IEnumerator _AEAttributeSetDictionary.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<System.Collections.IEnumerator>() != null);
            // The non-generic IDictionary enumerator yields DictionaryEntry items, which
            // DictionaryEnumerator2 wraps for COM enumeration.
            System.Collections.IEnumerator result = new DictionaryEnumerator2(((System.Collections.IDictionary)this).GetEnumerator());
            return result;
        }

        bool _AEAttributeSetDictionary.Remove(int key)
        {
            return Remove((uint)key);
        }

        bool _AEAttributeSetDictionary.TryGetValue(int key, out object value)
        {
            long[] longValue;
            // The long[] is returned as object so COM sees the array itself, unlike the indexer,
            // which converts it to object[]. On a miss, value is null and the result is false.
            bool result = TryGetValue((uint)key, out longValue);
            value = longValue;
            return result;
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
            // A derived type never equals a base instance, which keeps Equals symmetric across the
            // hierarchy.
            if (obj == null)
                return false;

            if (GetType() != obj.GetType())
                return false;

            AEAttributeSetDictionary attributeSetDictionary = (AEAttributeSetDictionary)obj;

            // Each pair is looked up by key in the other instance, and the comparer compares the
            // long[] values by content. The enumeration order of the pairs does not matter.
            AEAttributeSetKeyValuePairEqualityComparer comparer = new AEAttributeSetKeyValuePairEqualityComparer();
            return Count == attributeSetDictionary.Count && this.All(pair =>
                attributeSetDictionary.ContainsKey(pair.Key) &&
                comparer.Equals(pair, new KeyValuePair<long, long[]>(pair.Key, attributeSetDictionary[pair.Key])));
        }

        /// <summary>
        /// Serves as a hash function for the type, suitable for use in hashing algorithms and data structures like
        /// a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        [SuppressMessage("BriviNex.Design", "CX1005:GetHashCodeOnBaseMembers",
            MessageId = "System.Collections.Generic.Dictionary`2<System.Int64,System.Int64[]>.Keys")]
        [SuppressMessage("BriviNex.Design", "CX1005:GetHashCodeOnBaseMembers",
            MessageId = "System.Collections.Generic.Dictionary`2<System.Int64,System.Int64[]>.Values")]
        public override int GetHashCode()
        {
            // The hashes of all keys are combined with XOR. Equal instances hold the same keys, so
            // they hash alike; the attribute arrays are compared by content, so they are left out.
            return
                Keys.HashCodeOfElements();
        }

        #endregion
    }
}
