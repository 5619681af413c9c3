/*
 * Holds DANodeElement objects in a KeyedCollection keyed by each element's Name, and exposes them
 * to .NET callers and through the _DANodeElementCollection COM interface. GetKeyForItem supplies
 * the key whenever the base class stores an item, so adding a second element with a Name already
 * present throws. Equality compares the elements pairwise in order, and the hash is built from the
 * elements. The COM-facing members map a null key to an empty string before calling the base
 * collection, whose key lookups reject null.
 */
#define CONTRACTS_FULL
#define CODE_ANALYSIS

using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{

    /// <summary>
    /// A collection of node elements (DANodeElement), keyed by their names.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true), Guid("CB8E8501-EA6A-4B4A-A915-9F50F041E618")]
    [ComDefaultInterface(typeof(_DANodeElementCollection))]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DANodeElement")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    [Description("A collection of node elements (DANodeElement), keyed by their names.")]
    [Designable]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, " +
        "Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5." +
        "40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Ve" +
        "rsion=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.31" +
        "5.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5" +
        ".40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5." +
        "40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.AddressSpace.DANodeElementCollectionInst" +
        "ances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyTok" +
        "en=6faddca41dacb409")]
    public sealed class DANodeElementCollection : KeyedCollection<string, DANodeElement>, _DANodeElementCollection
    {

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public DANodeElementCollection()
        {
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="collection">Initial collection.</param>
        public DANodeElementCollection([NotNull] IEnumerable<DANodeElement> collection) 
        {
            // Null is rejected before AddRange enumerates the sequence; each element then goes
            // through the keyed add, so its Name becomes its key.
            Contract.Requires<ArgumentNullException>(collection != null, "collection");
            this.AddRange(collection);
        }


        /// <summary>
        /// Indicates whether the specified instances are equal.
        /// </summary>
        public static bool operator ==([CanBeNull] DANodeElementCollection nodeElementCollection1,
            [CanBeNull] DANodeElementCollection nodeElementCollection2)
        {
            // This also covers both operands being null, which counts as equal.
            if (ReferenceEquals(nodeElementCollection1, nodeElementCollection2))
                return true;
            // The casts to object make these null tests plain reference checks instead of calls
            // back into this operator.
            if ((object) nodeElementCollection1 == null || (object) nodeElementCollection2 == null)
                return false;
            // Casting to object selects the Equals(object) override, which checks the exact type
            // and then compares elements in order.
            return nodeElementCollection1.Equals((object) nodeElementCollection2);
        }

        /// <summary>
        /// Indicates whether the specified instances are different.
        /// </summary>
        public static bool operator !=([CanBeNull] DANodeElementCollection nodeElementCollection1,
            [CanBeNull] DANodeElementCollection nodeElementCollection2)
        {
            return !(nodeElementCollection1 == nodeElementCollection2);
        }

        #region Public Instance Properties

        /// <summary>
        /// A collection of condition names that are keys to the condition elements in the dictionary.
        /// </summary>
        [CanBeNull]
        [Description("A collection of condition names that are keys to the condition elements in the dictionary.")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [DefaultValue(null)]
        [XmlIgnore]
        public ICollection<string> Keys
        {
            // KeyedCollection creates its lookup dictionary only when the first item is added, so
            // a never-filled collection has none.
            get
            {
                // For a new, empty collection this returns null rather than an empty key
                // collection.
                if (Dictionary != null)
                    return Dictionary.Keys;
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        public override bool Equals([CanBeNull] object obj)
        {
            // Any other type, including a plain KeyedCollection holding the same elements, is
            // unequal.
            if (obj == null || GetType() != obj.GetType())
                return false;
            var other = (DANodeElementCollection) obj;
            // The comparison is order-sensitive: a collection holding A then B is not equal to one
            // holding B then A, even though the keys match.
            return this.SequenceEqual<DANodeElement>(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return this.HashCodeOfElements();
        }

        DANodeElement _DANodeElementCollection.this[string key]
        {
            get {
                Contract.Ensures(Contract.Result<DANodeElement>() != null);
                // A key that is not present makes the base indexer throw KeyNotFoundException, so
                // the non-null result holds only for keys that exist.
                var result = base[key ?? ""];
                Contract.Assume(result != null);
                return result;
            }
        }

        System.Collections.IEnumerator _DANodeElementCollection.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<System.Collections.IEnumerator>() != null);
            return this.GetEnumerator();
        }

        void _DANodeElementCollection.Add(object item)
        {
            Contract.Requires<ArgumentNullException>(item != null, "item");
            // An object that is not a DANodeElement makes this cast throw InvalidCastException.
            Add((DANodeElement) item);
        }

        bool _DANodeElementCollection.Contains(string key)
        {
            // Mapping null to an empty string means a COM caller passing null looks up an element
            // whose Name is empty.
            return Contains(key ?? "");
        }

        bool _DANodeElementCollection.Remove(string key)
        {
            // Removal uses the same null-to-empty mapping as Contains, returning false when no
            // element has that key.
            return Remove(key ?? "");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [NotNull]
        protected override string GetKeyForItem([NotNull] DANodeElement item)
        {
            NoContract.RequiresNotNull(item, "item");
            Contract.Ensures(Contract.Result<string>() != null);
            // The key is captured when an item is stored; changing an element's Name afterwards
            // does not move it to a new key in the lookup dictionary.
            return item.Name;
        }
    }
}
