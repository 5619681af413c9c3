using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    /// <summary>
    /// A collection of attribute elements (<see cref="AEAttributeElement"/>), keyed by their Attribute Ids.
    /// </summary>
    [Serializable]
    [DesignableAttribute]
    [InstancesAttribute("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AEAttributeElementCollectionInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEAttributeElement")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    [Description("A collection of attribute elements (AEAttributeElement), keyed by their Attribute Ids.")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AEAttributeElementCollection))]
    [ComVisible(true)]
    [Guid("B02B6E23-9C24-43F9-ADCC-C7D3F5BBE87E")]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    public class AEAttributeElementCollection : KeyedCollection<long, AEAttributeElement>, IXmlSerializable, _AEAttributeElementCollection
    {
        /// <summary>
        /// Implements the == (equality) operator.
        /// See <see cref="object.Equals(object)"/> for semantics description.
        /// </summary>
        // ReSharper disable once SuspiciousEqualityOperatorOnReferenceType
        public static bool operator ==([CanBeNull] AEAttributeElementCollection attributeElementCollection1, [CanBeNull] AEAttributeElementCollection attributeElementCollection2)
        {
            // This also covers two null references.
            if (ReferenceEquals(attributeElementCollection1, attributeElementCollection2))
            {
                return true;
            }

            // The casts to object avoid recursing into this operator.
            if (((object)attributeElementCollection1 == null) || ((object)attributeElementCollection2 == null))
            {
                return false;
            }

            return attributeElementCollection1.Equals(attributeElementCollection2);
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// See <see cref="object.Equals(object)"/> for semantics description.
        /// </summary>
        // ReSharper disable once SuspiciousEqualityOperatorOnReferenceType
        public static bool operator !=([CanBeNull] AEAttributeElementCollection attributeElementCollection1, [CanBeNull] AEAttributeElementCollection attributeElementCollection2)
        {
            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (ReferenceEquals(attributeElementCollection1, attributeElementCollection2))
            {
                // Any other pair goes through ==, keeping both operators consistent.
                return false;
            }

            return !(attributeElementCollection1 == attributeElementCollection2);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AEAttributeElementCollection()
        {
        }

        /// <summary>
        /// Constructor initializing the collection from another collection.
        /// </summary>
        /// <param name="elements">Collection of element instances.</param>
        public AEAttributeElementCollection([NotNull] IEnumerable<AEAttributeElement> elements)
        {
            Contract.Requires<ArgumentNullException>(elements != null, "elements");

            // Each element is copied, so the new collection does not hold the caller's instances.
            // A repeated AttributeId makes Add throw ArgumentException part way through.
            elements.ForEach(element =>
            {
                Add(new AEAttributeElement(element));
            });
        }

        /// <summary>
        /// A collection of Attribute Ids that are keys to the attribute elements in the dictionary.
        /// </summary>
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [CanBeNull]
        [XmlIgnore]
        [DefaultValue(null)]
        [Description("A collection of Attribute Ids that are keys to the attribute elements in the dictionary.")]
        public ICollection<long> Keys
        {
            get
            {
                // KeyedCollection creates its lookup dictionary only when the first item is added.
                // Keys is therefore null for a collection that has never held an item.
                if (Dictionary != null)
                {
                    return Dictionary.Keys;
                }
                return null;
            }
        }

        /// <summary>
        /// Compares for equality with another object.
        /// Two collections of OPC event attribute elements are considered equal here
        /// if they contain equal elements in the same order.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <seealso cref="Enumerable.SequenceEqual{TSource}(IEnumerable{TSource},IEnumerable{TSource})"/>
        public override bool Equals([CanBeNull] object obj)
        {
            // The comparison is order-sensitive. The same elements in a different order are not
            // equal.
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }
            var other = (AEAttributeElementCollection) obj;
            // Elements are compared with AEAttributeElement.Equals, that is, by ID, description
            // and data type.
            return this.SequenceEqual(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return this.HashCodeOfElements();
        }

        #region IXmlSerializable Members

        /// <summary>
        /// See <see cref="IXmlSerializable"/> for description.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// See <see cref="IXmlSerializable"/> for description.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public void ReadXml(XmlReader reader)
        {
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");

            // IsEmptyElement must be captured before ReadStartElement moves past the start tag. A
            // self-closing element has no end tag, and calling ReadEndElement on it would fail.
            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmpty)
            {
                // Each child element is read as one AEAttributeElement and appended. Existing
                // items are kept, and a duplicate ID throws.
                while (reader.IsStartElement())
                {
                    Add(reader.DeserializeNotNull<AEAttributeElement>());
                }
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// See <see cref="IXmlSerializable"/> for description.
        /// </summary>
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public void WriteXml(XmlWriter writer)
        {
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");

            // Only the child elements are written here. The enclosing element belongs to the
            // caller, as IXmlSerializable requires.
            foreach (AEAttributeElement attributeElement in this)
            {
                Contract.Assert(attributeElement != null);
                writer.Serialize(attributeElement);
            }
        }

        #endregion

        #region _AEAttributeElementCollection Members

        /// <summary>
        /// See the same property in the <see cref="AEAttributeElementCollection"/> class
        /// for documentation.
        /// </summary>
        void _AEAttributeElementCollection.Add(object item)
        {
            Contract.Requires<ArgumentNullException>(item != null, "item");

            // An item that is not an AEAttributeElement throws InvalidCastException.
            Add((AEAttributeElement) item);
        }

        /// <summary>
        /// See the same property in the <see cref="AEAttributeElementCollection"/> class
        /// for documentation.
        /// </summary>
        bool _AEAttributeElementCollection.Contains(int key)
        {
            Contract.Requires<ArgumentNullException>((object) key != null, "key");

            // The uint cast mirrors the element's COM AttributeId setter, so -1 looks up key
            // 4294967295.
            bool result = Contains((uint) key);
            return result;
        }

        /// <summary>
        /// See the same property in the <see cref="AEAttributeElementCollection"/> class
        /// for documentation.
        /// </summary>
        IEnumerator _AEAttributeElementCollection.GetEnumerator()
        {
            IEnumerator result = GetEnumerator();
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// See the same property in the <see cref="AEAttributeElementCollection"/> class
        /// for documentation.
        /// </summary>
        bool _AEAttributeElementCollection.Remove(int key)
        {
            Contract.Requires<ArgumentNullException>((object) key != null, "key");

            // This uses the same int-to-uint mapping as Contains, so COM clients remove IDs above
            // int.MaxValue by their negative int form.
            bool result = Remove((uint) key);
            return result;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Extracts the key <see cref="AEAttributeElement.AttributeId"/> from an added element item.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override long GetKeyForItem([NotNull] AEAttributeElement item)
        {
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(item, "item");

            // The key is read once, when the item is added. Changing AttributeId afterwards does
            // not update the lookup.
            return item.AttributeId;
        }

        #endregion
    }
}
