using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

// ReSharper disable CheckNamespace
// ReSharper disable UnusedMember.Global

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{

#region Public Definitions

/// <summary>
/// Contains information gathered about an OPC event category.
/// </summary>
/// <remarks>
/// <para>
/// Event category is a useful mechanism for clients to group the event types they wish to receive. Event types
/// are typically grouped into one event category on the basis of their semantic or functional similarity, thus placing
/// an event type in two or more categories is not recommended. Typically, the information in a <c>AECategoryElement</c>
/// object corresponds to an OPC Event Category, but it may also represent event category information assembled from
/// non-OPC environments as well.
/// </para>
/// </remarks>
/// <threadsafety static="true" instance="false"/>
[Description(@"Contains information gathered about an OPC event category.")]
[ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_AECategoryElement))]
[Guid("98A139C6-0F0F-428B-A40D-8C3F503B4651")]
[Serializable]
[CLSCompliant(true)]
[BriviNex.BaseLib.Annotations.Designable]
[SuppressMessage("BriviNex.Interoperability", @"CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AECategoryElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(AEConditionElementCollection))]
[KnownType(typeof(AEAttributeElementCollection))]
public sealed partial class AECategoryElement : Info, _AECategoryElement, ICloneable
{
#region Public Constants

/// <summary>
/// Default value for the <see cref="CategoryId"/> property.
/// </summary>
public const long DefaultCategoryId = 0;

/// <summary>
/// Default value for the <see cref="Description"/> property.
/// </summary>
public const string DefaultDescription = @"";

#endregion

#region Private Fields

// Not marked NotNull because it stays null between the deserialization constructor and
// OnDeserializedMethod. Outside that window the setter keeps it non-null.
private AEAttributeElementCollection _attributeElements;

// Same as _attributeElements: null only while binary deserialization is in progress.
private AEConditionElementCollection _conditionElements;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private long _categoryId;

[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[NotNull]
private string _description;

// Non-null only between the deserialization constructor and OnDeserializedMethod.
[CanBeNull]
private AEAttributeElementCollection _deserializingAttributeElements;

// Non-null only between the deserialization constructor and OnDeserializedMethod.
[CanBeNull]
private AEConditionElementCollection _deserializingConditionElements;

#endregion

#region Public Static Properties

/// <summary>
/// Represents the default values for the corresponding property.
/// </summary>
[NotNull]
public static AEAttributeElementCollection DefaultAttributeElements
{
    get
    {
        Contract.Ensures(Contract.Result<AEAttributeElementCollection>() != null);
        // MAKE SURE THAT THIS RETURNS A NEW OBJECT EACH TIME. SINCE WE ARE RETURNING A MUTABLE OBJECT.
        AEAttributeElementCollection result = new AEAttributeElementCollection();
        return result;
    }
}

/// <summary>
/// Represents the default values for the corresponding property.
/// </summary>
[NotNull]
public static AEConditionElementCollection DefaultConditionElements
{
    get
    {
        Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);
        // MAKE SURE THAT THIS RETURNS A NEW OBJECT EACH TIME. SINCE WE ARE RETURNING A MUTABLE OBJECT.
        AEConditionElementCollection result = new AEConditionElementCollection();
        return result;
    }
}

#endregion

#region Public Static Operators

/// <summary>
/// Determines whether two specified object have the same value.
/// </summary>
/// <param name="attributeElement1">The first object to compare.</param>
/// <param name="attributeElement2">The second object to compare.</param>
/// <returns>
/// <b>true</b> if the value of <paramref name="attributeElement1"/> is the same as the value of <paramref name="attributeElement2"/>;
/// <b>false</b> otherwise.
/// </returns>
public static bool operator ==([CanBeNull] AECategoryElement attributeElement1, [CanBeNull] AECategoryElement attributeElement2)
{
    // Two identical references, including two nulls, are equal without any further work.
    if (ReferenceEquals(attributeElement1, attributeElement2))
        return true;

    // The casts to object keep this null test from calling this operator again and recursing.
    if ((object) attributeElement1 == null || (object) attributeElement2 == null)
        return false;

    return attributeElement1.Equals(attributeElement2);
}


/// <summary>
/// Determines whether two specified object have not the same value.
/// </summary>
/// <param name="attributeElement1">The first object to compare.</param>
/// <param name="attributeElement2">The second object to compare.</param>
/// <returns>
/// <b>true</b> if the value of <paramref name="attributeElement1"/> is different to the value of <paramref name="attributeElement2"/>;
/// <b>false</b> otherwise.
/// </returns>
public static bool operator !=([CanBeNull] AECategoryElement attributeElement1, [CanBeNull] AECategoryElement attributeElement2)
{
    // Defined through == so the two operators can never disagree.
    return ! (attributeElement1 == attributeElement2);
}

/// <summary>
/// Converts the specified instance to a sring using its <see cref="ToString"/> method.
/// </summary>
/// <param name="categoryElement">The instance to be converted; may be <b>null</b>.</param>
/// <returns>
/// String that represents the specified instance.
/// </returns>
[CanBeNull]
public static implicit operator string([CanBeNull] AECategoryElement categoryElement)
{
    // A null instance converts to a null string, not to an empty one.
    return categoryElement == null ? null : categoryElement.ToString();
}

#endregion

#region Public Constructors

/// <summary>
/// Initializes a new instance of the <see cref="AECategoryElement"/> class.
/// </summary>
/// <param name="categoryId">
/// A value for the <see cref="CategoryId"/> property.
/// </param>
/// <param name="description">
/// A value for the <see cref="Description"/> property.
/// </param>
/// <param name="conditionElements">
/// A value for the <see cref="ConditionElements"/> property.
/// </param>
/// <param name="attributeElements">
/// A value for the <see cref="AttributeElements"/> property.
/// </param>
[SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
public AECategoryElement(long categoryId, [NotNull] string description, [NotNull] AEConditionElementCollection conditionElements, [NotNull] AEAttributeElementCollection attributeElements)
{
    Contract.Requires<ArgumentNullException>(description != null, "description");
    Contract.Requires<ArgumentNullException>(conditionElements != null, "conditionElements");
    Contract.Requires<ArgumentNullException>(attributeElements != null, "attributeElements");

    // The collections and the category ID go through their setters so the null, element and range
    // contracts run. Description is already null-checked above, so it is stored directly.
    this.AttributeElements = attributeElements;
    this.CategoryId = categoryId;
    this.ConditionElements = conditionElements;
    this._description = description;
}

// Deserialization constructor
private AECategoryElement([NotNull] SerializationInfo info, StreamingContext context)
: base(info, context)
{
    Contract.Requires<ArgumentNullException>(info != null, "info");

    CategoryId = info.GetInt64("CategoryId");

    _description = info.GetStringNotNull("Description");

    _deserializingConditionElements = info.GetObject<AEConditionElementCollection>("ConditionElements");

    _deserializingAttributeElements = info.GetObject<AEAttributeElementCollection>("AttributeElements");
}

#endregion

#region Public Properties

/// <summary>
/// Event attributes that the server can provide as part of an event notification within this event category.
/// </summary>
/// <returns>
/// Collection containing exactly certain number of elements. Empty collection or <b>null</b> (ignored for write methods)
/// should be specified if the event category supports no event attributes.
/// </returns>
/// <exception cref="PropertyNotSetException">No values have been set for the property.</exception>
/// <remarks>
/// If the collection is empty or <b>null</b>, it means that the client would receive
/// a predetermined set of event attributes in its event notifications.
/// </remarks>
/// <threadsafety static="true" instance="false"/>
[Description(@"Event attributes that the server can provide as part of an event notification within this event category.")]
[PropertyBehavior(true)]
[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
[InvalidValue(null, typeof(ArgumentNullException))]
[ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AEAttributeElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public AEAttributeElementCollection AttributeElements
{
    get
    {
        Contract.Ensures(Contract.Result<AEAttributeElementCollection>() != null);
        Contract.Ensures((Contract.Result<AEAttributeElementCollection>() == null) || Contract.ForAll(Contract.Result<AEAttributeElementCollection>(), attributeElement => attributeElement != null));

        var result = this._attributeElements;
        return result;
    }
    set
    {
        Contract.Requires<ArgumentNullException>(value != null, "value");
        Contract.Requires<ArgumentException>((value == null) || Contract.ForAll(value, attributeElement => attributeElement != null));

        this._attributeElements = value;
    }
}

/// <summary>
/// Category ID.
/// </summary>
/// <returns>
/// Category ID.
/// </returns>
/// <exception cref="PropertyNotSetException">No value has been set for the property.</exception>
/// <remarks>
/// <para>
/// Category ID is an integer that is used both by the OPC client software and the OPC server
/// software to refer to an event category.
/// </para>
/// <para>
/// Use the <see cref="_AEServer._AEServer.DiscoverCategoryElements"/> method to get a list of category IDs supported
/// by an OPC server.
/// </para>
/// </remarks>
/// <threadsafety static="true" instance="false"/>
[DefaultValue(DefaultCategoryId)]
[Description(@"Category ID.")]
[PropertyBehavior(true)]
[RefreshProperties(RefreshProperties.All)]
[SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
[InvalidValue(-9223372036854775808L, typeof(ArgumentOutOfRangeException))]
[InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
[InvalidValue(-2000, typeof(ArgumentOutOfRangeException))]
[InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
[InvalidValue(4294967296L, typeof(ArgumentOutOfRangeException))]
[InvalidValue(9223372036854775807L, typeof(ArgumentOutOfRangeException))]
[ValidValue(0L)]
[ValidValue(1L)]
[ValidValue(1000L)]
[ValidValue(99999999L)]
[ValidValue(4294967294L)]
[ValidValue(4294967295L)]
public long CategoryId
{
    get
    {
        Contract.Ensures(AEUtilities.IsValidCategoryId(Contract.Result<long>()));

        var result = this._categoryId;
        return result;
    }
    set
    {
        Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidCategoryId(value), "value");

        this._categoryId = value;
    }
}

/// <summary>
/// Event conditions supported by this event category.
/// </summary>
/// <returns>
/// Collection containing exactly certain number of elements. Empty collection or <b>null</b> (ignored for write methods)
/// should be specified if the event category does not define any specific condition types.
/// </returns>
/// <exception cref="PropertyNotSetException">No values have been set for the property.</exception>
/// <remarks>
/// If the collection is <b>null</b> or empty, the event category does not provide any specific condition type.
/// </remarks>
/// <threadsafety static="true" instance="false"/>
[Description(@"Event conditions supported by this event category.")]
[PropertyBehavior(true)]
[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
[InvalidValue(null, typeof(ArgumentNullException))]
[ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AEConditionElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public AEConditionElementCollection ConditionElements
{
    get
    {
        Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);
        Contract.Ensures((Contract.Result<AEConditionElementCollection>() == null) || Contract.ForAll(Contract.Result<AEConditionElementCollection>(), conditionElement => conditionElement != null));

        var result = this._conditionElements;
        return result;
    }
    set
    {
        Contract.Requires<ArgumentNullException>(value != null, "value");
        Contract.Requires<ArgumentException>((value == null) || Contract.ForAll(value, conditionElement => conditionElement != null));

        this._conditionElements = value;
    }
}

/// <summary>
/// Text name or description for the event category.
/// </summary>
/// <returns>
/// Text name or description for the event category.
/// </returns>
/// <exception cref="PropertyNotSetException">No value has been set for the property.</exception>
/// <remarks>This field contains a text that can be displayed to the operator.</remarks>
/// <threadsafety static="true" instance="false"/>
[NotNull]
[DefaultValue(DefaultDescription)]
[Description(@"Text name or description for the event category.")]
[PropertyBehavior(true)]
[RefreshProperties(RefreshProperties.All)]
[InvalidValue(null, typeof(ArgumentNullException))]
[ValidValues(typeof(string))]
[ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public string Description
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        var result = this._description;
        return result;
    }
    set
    {
        Contract.Requires<ArgumentNullException>(value != null, "value");

        this._description = value;
    }
}

#endregion

#region Public Methods and Operators

/// <summary>
/// Determines whether the specified <see cref="object"/> is equal to the current instance.
/// </summary>
/// <returns>
/// <b>true</b> if the specified object is equal to the current instance; otherwise, <b>false</b>.
/// </returns>
/// <param name="obj">The object to compare to the current instance.</param>
public override bool Equals(object obj)
{
    // Instances of any other type are never equal, and a null argument returns false instead of
    // throwing.
    if ((obj == null) || (this.GetType() != obj.GetType()))
        return false;
    var other = (AECategoryElement) obj;
    return this.Equals(other);
}

/// <summary>
/// Returns a hash code for the current instance.
/// </summary>
/// <returns>
/// A hash code for the current instance. 
/// </returns>
public override int GetHashCode()
{
    // The hash XORs all four parts, and unchecked keeps any overflow from throwing. The
    // collections are hashed from their elements, not their references, so these parts must stay
    // in step with Equals.
    unchecked
    {
      var result = CategoryId.GetHashCode();
      result = result ^ Description.GetHashCode();
      result = result ^ ConditionElements.HashCodeOfElements();
      result = result ^ AttributeElements.HashCodeOfElements();
      return result;
    }
}

/// <summary>
/// Returns a text that represents this instance.
/// </summary>
/// <returns>
/// The string that represents this instance.
/// </returns>
/// <remarks>
/// <para>
/// The information is presented in a format similar to the following:
/// </para>
/// <code language="none"><![CDATA[
/// <categoryId> (0x<categoryId>), "<description>"
/// ]]></code>
/// </remarks>
[NotNull]
public override string ToString()
{
    Contract.Ensures(Contract.Result<string>() != null);

    // The category ID appears twice, once in decimal and once as eight hex digits. For example,
    // 1000 gives "1000 (0x000003E8), \"...\"" and 4294967295 gives "4294967295 (0xFFFFFFFF), ...".
    var result = string.Format(CultureInfo.CurrentCulture, "{0} (0x{0:X8}), \"{1}\"",
    CategoryId, Description);
    return result;
}

#endregion

#region Explicit Interface Methods

// Delegates to the private Clone, which builds a new instance from this one.
object ICloneable.Clone()
{
    Contract.Ensures(Contract.Result<object>() != null);

    var result = Clone();
    return result;
}

/// <summary>
/// Populates a <c>SerializationInfo</c> with the data needed to serialize the target object.
/// </summary>
/// <param name="info">
/// The <c>SerializationInfo</c> to populate with data.
/// </param>
/// <param name="context">
/// The destination (see<see cref="StreamingContext"/>) for this serialization.
/// </param>
/// <seealso cref="ISerializable.GetObjectData"/>
[SecurityCritical]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
{
    // The contract states the rule, and NoContract repeats the null check as ordinary code.
    Contract.Requires(info != null);

    NoContract.RequiresNotNull(info, "info");

    // This calls it on the base.
    base.GetObjectData(info, context);

    // These keys must match the names the deserialization constructor reads. Renaming one side
    // breaks binary round trips.
    info.AddValue("CategoryId", CategoryId);

    info.AddValue("Description", Description);

    info.AddValue("ConditionElements", ConditionElements);

    info.AddValue("AttributeElements", AttributeElements);
}


#region Explicit Interface Properties

// COM clients get the same text as ToString.
string _AECategoryElement.DisplayString
{
    get
    {
        var result = ToString();
        return result;
    }
}

/// <summary>
/// Category ID.
/// </summary>
/// <returns>
/// Category ID.
/// </returns>
[Description(@"Category ID.")]
int _AECategoryElement.CategoryId
{
    // COM exposes the category ID as a 32-bit int. Values above int.MaxValue wrap on the way out
    // and are restored by the uint cast on the way in. For example, 3000000000 is read as
    // -1294967296, and writing -1294967296 gives back 3000000000.
    get
    {
        var result = ((int) (CategoryId));
        return result;
    }
    set
    {
        // Casting to uint first keeps negative COM values from turning into negative longs. For
        // example, -1 becomes 4294967295 rather than -1.
        CategoryId = ((uint) (value));
    }
}

string _AECategoryElement.Description
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        var result = Description;
        return result;
    }
    set
    {
        // A null string coming from COM becomes the empty default instead of failing the non-null
        // contract on Description.
        Description = value ?? DefaultDescription;
    }
}

#endregion Explicit Interface Properties

#endregion Explicit Interface Methods

#region Overrides

/// <summary>
/// Reads informative properties from the current XML element node.
/// </summary>
/// <param name="reader">The XML reader to use.</param>
/// <remarks>This method is called from within <see cref="ReadXml"/>.</remarks>
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
protected override void ReadXmlElement(XmlReader reader)
{
    // The contract states the rule, and NoContract repeats the null check as ordinary code.
    Contract.Requires<ArgumentNullException>(reader != null, "reader");
    NoContract.RequiresNotNull(reader, "reader");

    // The base element's content comes first, ahead of this type's elements.
    base.ReadXmlElement(reader);

    // Elements are read in the order WriteXmlElement writes them. An absent element falls back to
    // its default, so an omitted empty collection is read back as a new empty collection.
    CategoryId = reader.ReadElementContentAsLongWithDefault("CategoryId", this.XmlNs, DefaultCategoryId);
    Description = reader.ReadElementContentAsStringWithDefault("Description", this.XmlNs, DefaultDescription);
    ConditionElements = reader.DeserializeWithDefault<AEConditionElementCollection>("ConditionElements", this.XmlNs, DefaultConditionElements);
    AttributeElements = reader.DeserializeWithDefault<AEAttributeElementCollection>("AttributeElements", this.XmlNs, DefaultAttributeElements);
}

/// <summary>
/// Writes informative properties to the current XML element node.
/// </summary>
/// <param name="writer">The XML writer to use.</param>
/// <remarks>This method is called from within <see cref="WriteXml"/>.</remarks>
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
protected override void WriteXmlElement(XmlWriter writer)
{
    // The contract states the rule, and NoContract repeats the null check as ordinary code.
    Contract.Requires<ArgumentNullException>(writer != null, "writer");
    NoContract.RequiresNotNull(writer, "writer");

    // The base element's content is written first, matching the read order in ReadXmlElement.
    base.WriteXmlElement(writer);

    writer.WriteElementStringAsLongWithDefault("CategoryId", this.XmlNs, CategoryId, DefaultCategoryId);
    writer.WriteElementStringWithDefault("Description", this.XmlNs, Description, DefaultDescription);
    // Empty collections are left out of the XML. ReadXmlElement restores them as empty defaults,
    // so equality survives the round trip.
    if (ShouldSerializeConditionElements())
        writer.Serialize("ConditionElements", this.XmlNs, ConditionElements);
    if (ShouldSerializeAttributeElements())
        writer.Serialize("AttributeElements", this.XmlNs, AttributeElements);
}

#endregion

#region Private methods

[NotNull]
private AECategoryElement Clone()
{
    Contract.Ensures(Contract.Result<AECategoryElement>() != null);

    var result = new AECategoryElement(this);
    return result;
}

// All four properties must match. The collections are compared with whatever == their own types
// define.
private bool Equals([NotNull] AECategoryElement other)
{
    Contract.Requires<ArgumentNullException>(other != null, "other");

    return
      other.CategoryId == CategoryId &&
      other.Description == Description &&
      ObjectUtilities.IsTrue(other.ConditionElements == ConditionElements) &&
      (other.AttributeElements == AttributeElements);
}

// Runs after the whole graph is deserialized, so the parked collections are complete and can pass
// the setters' element checks. Requires that the deserialization constructor stored both of them.
[OnDeserialized]
private void OnDeserializedMethod(StreamingContext context)
{
    Contract.Requires(_deserializingConditionElements != null);
    Contract.Requires(_deserializingAttributeElements != null);

    // Each parked field is cleared after use so the instance holds only one reference to each
    // collection.
    ConditionElements = _deserializingConditionElements;
    _deserializingConditionElements = null; // Do not hang unused objects.

    AttributeElements = _deserializingAttributeElements;
    _deserializingAttributeElements = null; // Do not hang unused objects.
}

// The Reset and ShouldSerialize pairs follow the component model naming pattern that designers and
// property grids use to reset and persist a property.
private void ResetAttributeElements()
{
    // Takes a fresh collection from DefaultAttributeElements, so resetting never shares one
    // collection between instances.
    AttributeElements = DefaultAttributeElements;
}

// Only a non-empty collection counts as different from the default. The same rule decides what
// WriteXmlElement emits.
private bool ShouldSerializeAttributeElements()
{
    // Collection
    return this.AttributeElements.Count > 0;
}

private void ResetConditionElements()
{
    // Takes a fresh collection from DefaultConditionElements, so resetting never shares one
    // collection between instances.
    ConditionElements = DefaultConditionElements;
}

private bool ShouldSerializeConditionElements()
{
    // Collection
    return this.ConditionElements.Count > 0;
}

// The XML elements use the namespace of this type's data contract, so reads and writes resolve the
// same namespace.
[NotNull]
private string XmlNs
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        var result = ObjectUtilities.DataContractStaticNamespace(this);
        return result;
    }
}

// Checked by Code Contracts after public members run. The category ID stays in its valid range and
// the description is never null.
[ContractInvariantMethod]
private void ObjectInvariant()
{
    Contract.Invariant(AEUtilities.IsValidCategoryId(this._categoryId));
    Contract.Invariant(this._description != null);
}

#endregion Private methods

#region 2nd part of explicit interface methods

// Gives COM clients the runtime type through the interface.
Type _AECategoryElement.GetType()
{
    var result = base.GetType();
    return result;
}

#endregion
} // AECategoryElement

#endregion
}
