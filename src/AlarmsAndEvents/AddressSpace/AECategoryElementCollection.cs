using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Xml;


#pragma warning disable CA1716 // Warning CA1716 : Microsoft.Naming : Rename namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace so that it no longer conflicts with the reserved language keyword 'Namespace'. Using a reserved keyword as the name of a namespace makes it harder for consumers in other languages to use the namespace.

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{

#pragma warning restore CA1716

#region Class AECategoryElementCollection

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.Guid("D4383639-C033-4A56-8731-7A18CABDE5BE")]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComDefaultInterface(typeof(_AECategoryElementCollection))]
[Description("A collection of category elements (AECategoryElement), keyed by their Category Ids.")]
[Designable]
#pragma warning disable CA1405 // Warning CA1405: Microsoft.Interoperability: Ensure the base type 'KeyedCollection<long, AECategoryElement>' is COM visible or mark the type 'AECategoryElementCollection' COM non visible. Reducing COM exposure is not a concern for derived classes.
[Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AECategoryElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
#pragma warning restore CA1405
[Serializable]
#region Warning suppressions
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_AECategoryElement")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
#endregion
public class AECategoryElementCollection : KeyedCollection<long, AECategoryElement>, _AECategoryElementCollection, IXmlSerializable
{
    #region Construction

    // ----------------------------------------------------------------------
    /// <summary>
    /// Default constructor.
    /// </summary>
    // ----------------------------------------------------------------------

    public AECategoryElementCollection()
    {
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// Constructor from a collection of <see cref="AECategoryElement"/> instances.
    /// </summary>
    /// <param name="elements">
    /// A collection of <see cref="AECategoryElement"/> instances.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// <paramref name="elements"/> is null.
    /// </exception>
    // ----------------------------------------------------------------------

    public AECategoryElementCollection([NotNull] IEnumerable<AECategoryElement> elements)
    {
        // The check runs before any element is added, so a null argument leaves an empty
        // collection rather than a partly filled one.
        if (elements == null)
            throw new ArgumentNullException(nameof(elements));
        // Each element is stored as a new AECategoryElement built from the given one, not as the
        // caller's instance. Two elements with the same CategoryId make Add throw
        // ArgumentException partway through.
        elements.ForEach(element => Add(new AECategoryElement(element)));
    }

    #endregion


    #region '==' and '!=' operators (because of 'ValueSemanticsAttribute')

    // ----------------------------------------------------------------------
    /// <summary>
    /// Determines whether two specified <c>AECategoryElementCollection</c> values have the same value.
    /// </summary>
    /// <param name="categoryElementCollection1">
    /// The first <c>AECategoryElementCollection</c>, or null.
    /// </param>
    /// <param name="categoryElementCollection2">
    /// The second <c>AECategoryElementCollection</c>, or null.
    /// </param>
    /// <returns>
    /// True if the value of <paramref name="categoryElementCollection1"/> is the same as the value of
    /// <paramref name="categoryElementCollection2"/>; otherwise, false.
    /// </returns>
    // ----------------------------------------------------------------------

    public static bool operator ==([CanBeNull] AECategoryElementCollection categoryElementCollection1, [CanBeNull] AECategoryElementCollection categoryElementCollection2)
    {
        // The same reference, including two nulls, is equal without comparing any elements.
        if (ReferenceEquals(categoryElementCollection1, categoryElementCollection2))
            return true;
        // The casts to object make these null tests use reference comparison. Without them, this
        // operator would call itself and recurse.
        if ((object)categoryElementCollection1 == null || (object)categoryElementCollection2 == null)
            return false;
        return categoryElementCollection1.Equals(categoryElementCollection2);
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// Determines whether two specified <c>AECategoryElementCollection</c> values have the different values.
    /// </summary>
    /// <param name="categoryElementCollection1">
    /// The first <c>AECategoryElementCollection</c>, or null.
    /// </param>
    /// <param name="categoryElementCollection2">
    /// The second <c>AECategoryElementCollection</c>, or null.
    /// </param>
    /// <returns>
    /// True if the value of <paramref name="categoryElementCollection1"/> is different from the value of
    /// <paramref name="categoryElementCollection2"/>; otherwise, false.
    /// </returns>
    // ----------------------------------------------------------------------

    public static bool operator !=([CanBeNull] AECategoryElementCollection categoryElementCollection1, [CanBeNull] AECategoryElementCollection categoryElementCollection2)
    {
        // Defined through == so that both operators always agree, including when either side is
        // null.
        return !(categoryElementCollection1 == categoryElementCollection2);
    }

    #endregion


    #region Public properties

    // ----------------------------------------------------------------------
    /// <summary>
    /// A collection of Category Ids that are keys to the category elements in the dictionary.
    /// </summary>
    // ----------------------------------------------------------------------

    [CanBeNull]
    [Description("A collection of Category Ids that are keys to the category elements in the dictionary.")]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    [XmlIgnore]
    [DefaultValue(null)]
    public ICollection<long> Keys
    {
        // KeyedCollection creates its lookup dictionary only when the first item is added, so this
        // returns null for a collection that has never held an element.
        get { return Dictionary?.Keys; }
    }

    #endregion


    // ----------------------------------------------------------------------
    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
    /// </summary>
    /// <param name="obj">
    /// The <see cref="object"/> to compare with the current <see cref="object"/>.
    /// </param>
    /// <returns>
    /// true if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, false.
    /// </returns>
    /// <remarks>
    /// Implemented to support value semantics. Two <c>AECategoryElementCollection</c> instances are equal if their elements are equal.
    /// </remarks>
    // ----------------------------------------------------------------------

    public override bool Equals([CanBeNull] object obj)
    {
        // The exact runtime type must match. An instance of a derived class is never equal to a
        // base instance, even when it holds the same elements.
        if (obj == null || GetType() != obj.GetType())
            return false;

        AECategoryElementCollection other = (AECategoryElementCollection) obj;
        // The comparison is by content and in order. Two collections that hold equal elements in a
        // different order are not equal, and each pair of elements is compared with
        // AECategoryElement's own Equals.
        return this.SequenceEqual(other);
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="object"/>.
    /// </returns>
    // ----------------------------------------------------------------------

    public override int GetHashCode()
    {
        return this.HashCodeOfElements();
    }

    #region Interface IXmlSerializable

    // ----------------------------------------------------------------------
    /// <summary>
    /// XML serialization support method.
    /// </summary>
    /// <remarks>
    /// When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic)
    /// from this method, and instead, if specifying a custom schema is required, apply the
    /// <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> to the class. For more information,
    /// see Remarks in the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> class topic.
    /// 
    /// Use the <see cref="M:ReadXml"/> method to define how your class is serialized. Note that the object
    /// returned from this method is assumed to be empty; no call to ReadStart is made by the XmlSerializer
    /// before calling the ReadXml method. Conversely, the XmlSerializer does check that the position is
    /// moved forward after calling the ReadXml method. If it fails to move forward, the XmlSerializer will
    /// move the position forward implicitly, which may result in the deletion of certain XML data.
    /// 
    /// The default XmlSchema method for XmlSerializableAttribute returns the Type.XmlSchemaProvider method result.
    /// </remarks>
    // ----------------------------------------------------------------------

    public XmlSchema GetSchema()
    {
        // No schema is returned; the XML shape is defined entirely by ReadXml and WriteXml.
        return null;
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// XML serialization support method.
    /// </summary>
    /// <param name="reader">
    /// The input stream from which the object is deserialized.
    /// </param>
    // ----------------------------------------------------------------------

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public void ReadXml(XmlReader reader)
    {
        NoContract.RequiresNotNull(reader, nameof(reader));

        // The reader may be sitting on whitespace or the XML declaration, so it is moved to the
        // wrapping element first. The wrapper belongs to this collection; each child element is
        // one category.
        reader.MoveToContent();
        // This must be read before ReadStartElement. For a self-closing wrapper such as
        // <Categories/> there is no end tag, so calling ReadEndElement would throw.
        bool isEmpty = reader.IsEmptyElement;
        reader.ReadStartElement();
        if (!isEmpty)
        {
            // The loop ends at the wrapper's end tag. Elements that are read are appended to
            // whatever the collection already holds. A category ID that is already present makes
            // Add throw ArgumentException.
            while (reader.IsStartElement())
            {
                Add(reader.DeserializeNotNull<AECategoryElement>());
            }
            // This consumes the wrapper's end tag so that the XmlSerializer finds the reader
            // positioned after this collection.
            reader.ReadEndElement();
        }
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// XML serialization support method.
    /// </summary>
    /// <param name="writer">
    /// The stream to which the object is serialized.
    /// </param>
    // ----------------------------------------------------------------------

    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public void WriteXml(XmlWriter writer)
    {
        NoContract.RequiresNotNull(writer, nameof(writer));

        // Only the child elements are written. The caller has already written the wrapping element
        // that ReadXml expects. Elements are written in collection order, and Equals depends on
        // that order.
        foreach (AECategoryElement categoryElement in this)
        {
            System.Diagnostics.Contracts.Contract.Assert(categoryElement != null);
            writer.Serialize(categoryElement);
        }
    }

    #endregion // Interface IXmlSerializable


    #region Interface _AECategoryElementCollection

    // ----------------------------------------------------------------------
    /// <summary>
    /// Adds an object to the end of the <see cref="T:System.Collections.IList"/>.
    /// </summary>
    /// <param name="item">
    /// The object to be added to the end of the <see cref="T:System.Collections.IList"/>. 
    /// The value can be null for reference types.
    /// </param>
    /// <exception cref="T:System.NotSupportedException">
    /// The <see cref="T:System.Collections.IList"/> is read-only.-or- The <see cref="T:System.Collections.IList"/> has a fixed size. 
    /// </exception>
    /// <remarks>
    /// Implemented for COM access. Do not use from .NET applications, use the methods provided in the derived strongly-typed collection classes instead.
    /// </remarks>
    // ----------------------------------------------------------------------

    void _AECategoryElementCollection.Add([NotNull] object item)
    {
        // This rejects null before the cast, because a null cast succeeds and the failure would
        // only surface later, when the key is read.
        if (item == null)
            throw new ArgumentNullException(nameof(item));
        // A non-null item of any other type fails this cast with InvalidCastException. A duplicate
        // CategoryId throws ArgumentException, as in the typed Add.
        Add((AECategoryElement) item);
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// Determines whether the <see cref="T:System.Collections.IDictionary"/>  contains an element with the specified key.
    /// </summary>
    /// <param name="key">
    /// The key to locate in the <see cref="T:System.Collections.IDictionary"/>.
    /// </param>
    /// <returns>
    /// true if the <see cref="T:System.Collections.IDictionary"/> contains an element with the key; otherwise, false.
    /// </returns>
    /// <exception cref="T:System.NotSupportedException">
    /// The <see cref="T:System.Collections.IDictionary"/> contains an element with the specified key.
    /// </exception>
    /// <remarks>
    /// Implemented for COM access. Do not use from .NET applications, use the methods provided in the derived strongly-typed collection classes instead.
    /// </remarks>
    // ----------------------------------------------------------------------

    bool _AECategoryElementCollection.Contains(int key)
    {
        // The COM int is reinterpreted as unsigned before it is widened to the long key, so
        // negative values map to the upper 32-bit range. For example, -1 becomes 4294967295 rather
        // than -1.
        return Contains((uint)key);
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>
    /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
    /// </returns>
    /// <remarks>
    /// Implemented for COM access. Do not use from .NET applications, use the methods provided in the derived strongly-typed collection classes instead.
    /// </remarks>
    // ----------------------------------------------------------------------

    System.Collections.IEnumerator _AECategoryElementCollection.GetEnumerator()
    {
        // This exposes the typed enumerator through the non-generic interface so that COM clients
        // can enumerate the collection with for-each.
        return GetEnumerator();
    }

    // ----------------------------------------------------------------------
    /// <summary>
    /// Removes the element with the specified value from the <see cref="T:System.Collections.IDictionary"/>.
    /// </summary>
    /// <param name="key">
    /// The key of the element to remove.
    /// </param>
    /// <exception cref="T:System.NotSupportedException">
    /// The <see cref="T:System.Collections.IDictionary"/> is read-only.-or- The <see cref="T:System.Collections.IDictionary"/> has a fixed size.
    /// </exception>
    /// <remarks>
    /// Implemented for COM access. Do not use from .NET applications, use the methods provided in the derived strongly-typed collection classes instead.
    /// </remarks>
    // ----------------------------------------------------------------------

    bool _AECategoryElementCollection.Remove(int key)
    {
        // This uses the same int-to-uint mapping as Contains, so a COM client sees the same key
        // space for lookup and removal, e.g. -2 removes the key 4294967294.
        return Remove((uint)key);
    }

    #endregion // Interface _AECategoryElementCollection


    #region Contract checking

    // ----------------------------------------------------------------------
    /// <exception cref="System.ArgumentNullException">
    /// <paramref name="item"/> is null.
    /// </exception>
    // ----------------------------------------------------------------------

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    protected override long GetKeyForItem([NotNull] AECategoryElement item)
    {
        NoContract.RequiresNotNull(item, nameof(item));

        // CategoryId is the key used for lookups. If it changes while the element is in the
        // collection, lookups go wrong, because the dictionary keeps the key taken when the
        // element was added.
        return item.CategoryId;
    }

    #endregion // Contract checking
}

#endregion // Class AECategoryElementCollection
}
