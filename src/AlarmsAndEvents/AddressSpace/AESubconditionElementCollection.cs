namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using BaseLib;
    using BaseLib.Annotations;
    using BaseLib.Collections.Generic.Extensions;
    using BaseLib.Diagnostics.Contracts;
    using BaseLib.Testing;
    using JetBrains.Annotations;

    #endregion


    /// <summary>
    /// This type represents a collection of sub-condition elements (<see cref="AESubconditionElement"/>), keyed by their names.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AESubconditionElementCollection))]
    [ComVisible(true)]
    [Description("A collection of subcondition elements (AESubconditionElement), keyed by their names.")]
    [DesignableAttribute]
    [Guid("EADBF866-8071-4C44-A102-2CBE1E59BEFC")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AESubconditionElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AESubconditionElement")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class AESubconditionElementCollection : KeyedCollection<string, AESubconditionElement>, _AESubconditionElementCollection
    {
        #region Constructors

        /// <summary>
        /// Creates and initializes the instance.
        /// </summary>
        public AESubconditionElementCollection()
        {
        }


        /// <summary>
        /// Creates and initializes the instance, based on a collection of elements.
        /// </summary>
        /// <param name="elements">The sequence of elements.</param>
        public AESubconditionElementCollection([NotNull] IEnumerable<AESubconditionElement> elements)
        {
            // A null sequence throws. An empty sequence yields an empty collection.
            Contract.Requires<ArgumentNullException>(elements != null, nameof(elements));

            // Each element is copied, so later changes to the source elements do not reach this
            // collection. Two elements with the same Name make Add throw ArgumentException, as
            // KeyedCollection does for a duplicate key.
            elements.ForEach(element => Add(new AESubconditionElement(element)));
        }
        #endregion


        #region Equality Operators

        /// <summary>
        /// Determines whether two specified <see cref="AESubconditionElementCollection"/> instances have the same value.
        /// </summary>
        /// <param name="subconditionElementCollection1">The first instance.</param>
        /// <param name="subconditionElementCollection2">The second instance.</param>
        /// <returns>True if the value of arg1 is the same as the value of arg2; otherwise false.</returns>
        public static bool operator ==([CanBeNull] AESubconditionElementCollection subconditionElementCollection1, [CanBeNull] AESubconditionElementCollection subconditionElementCollection2)
        {
            // Also covers both sides being null, which counts as equal.
            if (ReferenceEquals(subconditionElementCollection1, subconditionElementCollection2))
            {
                return true;
            }

            // The casts to object keep this comparison from recursing into this operator.
            if ((object)subconditionElementCollection1 == null || (object)subconditionElementCollection2 == null)
            {
                return false;
            }

            return subconditionElementCollection1.Equals(subconditionElementCollection2);
        }


        /// <summary>
        /// Determines whether two specified <see cref="AESubconditionElementCollection"/> instances have different values.
        /// </summary>
        /// <param name="subconditionElementCollection1">The first instance.</param>
        /// <param name="subconditionElementCollection2">The second instance.</param>
        /// <returns>True if the value of arg1 is different from the value of arg2; otherwise false.</returns>
        public static bool operator !=([CanBeNull] AESubconditionElementCollection subconditionElementCollection1, [CanBeNull] AESubconditionElementCollection subconditionElementCollection2)
        {
            return !(subconditionElementCollection1 == subconditionElementCollection2);
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// A collection of subcondition names that are keys to the subcondition elements in the dictionary.
        /// </summary>
        [CanBeNull]
        [DefaultValue(null)]
        [Description("A collection of subcondition names that are keys to the subcondition elements in the dictionary.")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [XmlIgnore]
        public ICollection<string> Keys
        {
            get
            {
                // ReSharper disable InconsistentNaming
                if (Dictionary != null)
                {
                    // KeyedCollection creates its lookup dictionary only when the first item is
                    // added. A collection that never held an item therefore returns null here, and
                    // one emptied by removal returns an empty key set.
                    return Dictionary.Keys;
                }
                return null;
                // ReSharper restore InconsistentNaming
            }
        }
        #endregion


        #region Overriden Methods

        /// <summary>
        /// Checks if the specified object is the same as the current object.
        /// </summary>
        /// <param name="obj">Argument to test.</param>
        /// <returns>True if the argument is the same as the current object, otherwise false.</returns>
        public override bool Equals([CanBeNull] object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            AESubconditionElementCollection op = (AESubconditionElementCollection)obj;
            // Compares element by element in order with AESubconditionElement.Equals, so the same
            // elements in a different order are not equal.
            return this.SequenceEqual(op);
        }


        /// <summary>
        /// Returns a hash code for the object.
        /// </summary>
        /// <returns>A hash code for the object.</returns>
        public override int GetHashCode()
        {
            // The hash is combined from the elements, consistent with Equals.
            return this.HashCodeOfElements();
        }
        #endregion


        #region _AESubconditionElementCollection

        // ReSharper disable InconsistentNaming

        AESubconditionElement _AESubconditionElementCollection.this[string key]
        {
            get
            {
                Contract.Ensures(Contract.Result<AESubconditionElement>() != null);
                // A null key from COM is looked up as "", which matches an unnamed element. A key
                // that is not present throws KeyNotFoundException.
                AESubconditionElement result = this[key ?? ""];
                Contract.Assume(result != null);
                return result;
            }
        }


        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        IEnumerator _AESubconditionElementCollection.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);
            IEnumerator result = GetEnumerator();
            return result;
        }


        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.IList" />.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="T:System.Collections.IList" />.</param>
        void _AESubconditionElementCollection.Add(object item)
        {
            Contract.Requires<ArgumentNullException>(item != null, nameof(item));
            // An item of any other type fails this cast with InvalidCastException. Unlike the
            // copying constructor, this adds the item itself and not a copy.
            Add((AESubconditionElement)item);
        }


        /// <summary>
        /// Determines whether the collection contains an element with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the collection.</param>
        /// <returns>
        /// true if the collection contains an element with the key; otherwise, false.
        /// </returns>
        bool _AESubconditionElementCollection.Contains(string key)
        {
            // A null key from COM is treated as "", matching an unnamed element, instead of
            // throwing.
            return Contains(key ?? "");
        }

        
        /// <summary>
        /// Removes the element with the specified key from the collection.
        /// </summary>
        /// <param name="key">The name of the element to remove.</param>
        /// <returns>
        /// True if the operation succeeded.
        /// </returns>
        bool _AESubconditionElementCollection.Remove(string key)
        {
            // Null becomes "" here as well. The result is false when no element has that name.
            return Remove(key ?? "");
        }

        // ReSharper restore InconsistentNaming
        #endregion


        #region Protected Methods

        /// <summary>
        /// Returns the key for the specified element, a part of the KeyedCollection.
        /// </summary>
        /// <param name="item">The element with the key.</param>
        /// <returns>The key for the specified element.</returns>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override string GetKeyForItem([NotNull] AESubconditionElement item)
        {
            Contract.Ensures(Contract.Result<string>() != null);
            NoContract.RequiresNotNull(item, nameof(item));

            // The key is the element's Name at the time it is added. Renaming an element already
            // in the collection does not update the lookup, so find it by its old name or take it
            // out first. All unnamed elements share the key "", so only one can be held.
            string result = item.Name;
            return result;
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Converts the element and inserts it into the collection.
        /// </summary>
        /// <param name="element">An instance of <see cref="AESubconditionElement"/> to be added.</param>
        private void AddAsCopy(AESubconditionElement element)
        {
            Add(new AESubconditionElement(element));
        }
        #endregion
    }
}
