/*
 * Handles the element's persistence and display. GetObjectData and the serialization constructor
 * exchange six named entries, while WriteXmlElement and ReadXmlElement write and read six elements
 * in the same fixed order, in the namespace given by XmlNs. ToString builds the display text that
 * the COM DisplayString returns. The explicit _DAPropertyElement members let COM clients read and
 * write the values, turning a null string into an empty one because the public setters reject
 * null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{

public sealed partial class DAPropertyElement
{

#region Public methods

/// <summary>
/// When implemented in a derived class, gets an object data to be serialized.
/// </summary>
/// <remarks>
/// From <see cref="ISerializable" />.<see cref="ISerializable.GetObjectData" />
/// </remarks>
[SecurityCritical]
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
{
    Contract.Requires(info != null);
    #region Set the initialization flag

    bool oldInitializing = _initializing;
    // Raised so the DataType and PropertyId getters skip their result checks while values are read
    // for serialization.
    _initializing = true;

    #endregion

    NoContract.RequiresNotNull(info, nameof(info));

    // The base class writes its entries first, matching the serialization constructor, whose base
    // call reads them first.
    base.GetObjectData(info, context);

    // These six keys are the ones the serialization constructor reads back; PropertyId is passed
    // as object.
    info.AddValue("DataType", DataType);
    info.AddValue("Description", Description);
    info.AddValue("ItemId", ItemId);
    info.AddValue("ItemPath", ItemPath);
    info.AddValue("PropertyId", (object)PropertyId);
    info.AddValue("QualifiedName", QualifiedName);

    #region Restore the initialization flag

    _initializing = oldInitializing;

    #endregion

    ObjectInvariant();
}

/// <summary>
/// Returns a <see cref="System.String" /> that represents this instance.
/// </summary>
/// <returns>
/// A <see cref="System.String" /> that represents this instance.
/// The return value will not be a null reference.
/// </returns>
/// <remarks>Equivalent to the read-only property <see cref="_DAPropertyElement.DisplayString" />.</remarks>
public override string ToString()
{
    // When PropertyId.IsNull is true, the qualified name stands in for the id. For example, a null
    // id with qualified name "Value" in no namespace and description "Level" gives Value, "Level".
    string result = String.Format(System.Globalization.CultureInfo.CurrentCulture,
        "{0}, \"{1}\"", PropertyId.IsNull ? (object) QualifiedName : PropertyId, Description);

    Contract.Ensures(Contract.Result<string>() != null);
    Contract.Ensures(result != null);
    return result;
}

#endregion

#region IDAPropertyElement Members

string _DAPropertyElement.DisplayString
{
    get
    {
        string result = ToString();
        return result;
    }
}

string _DAPropertyElement.Description
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);
        return Description;
    }
    set
    {
        // A null from COM becomes an empty string, which is also the default.
        Description = value ?? "";
    }
}

string _DAPropertyElement.ItemId
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);
        return ItemId;
    }
    set
    {
        ItemId = value ?? "";
    }
}

string _DAPropertyElement.ItemPath
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);
        return ItemPath;
    }
    set
    {
        ItemPath = value ?? "";
    }
}

string _DAPropertyElement.QualifiedNameString
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);
        return QualifiedNameString;
    }
    set
    {
        // Null becomes an empty string before it is parsed into QualifiedName.
        QualifiedNameString = value ?? "";
    }
}

System.Type _DAPropertyElement.GetType()
{
    // Returns the element's runtime type through the COM interface.
    Type result = GetType();
    return result;
}

#endregion

#region Protected methods

/// <summary>When implemented in a derived class, reads element content.</summary>
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
protected override void ReadXmlElement(XmlReader reader)
{
    Contract.Requires<ArgumentNullException>((reader != null), "reader");

    NoContract.RequiresNotNull(reader, "reader");

    // Base content is read before this class's elements, mirroring WriteXmlElement, which writes
    // base content first.
    base.ReadXmlElement(reader);

    // The reader moves forward only, so these six reads must stay in the same order as the writes
    // in WriteXmlElement; each read passes the matching default value as the fallback.
    DataType = reader.DeserializeWithDefault<VarType>(
        "DataType", XmlNs, DefaultDataType);
    Description = reader.ReadElementContentAsStringWithDefault(
        "Description", XmlNs, DefaultDescription);
    ItemId = reader.ReadElementContentAsStringWithDefault(
        "ItemId", XmlNs, DefaultItemId);
    ItemPath = reader.ReadElementContentAsStringWithDefault(
        "ItemPath", XmlNs, DefaultItemPath);
    PropertyId = reader.DeserializeWithDefault<DAPropertyId>(
        "PropertyId", XmlNs, DefaultPropertyId);
    QualifiedName = reader.DeserializeWithDefault<XmlQualifiedName>(
        "QualifiedName", XmlNs, DefaultQualifiedName);
}

/// <summary>When implemented in a derived class, writes element content.</summary>
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
protected override void WriteXmlElement(XmlWriter writer)
{
    Contract.Requires<ArgumentNullException>((writer != null), "writer");

    NoContract.RequiresNotNull(writer, "writer");

    base.WriteXmlElement(writer);

    // Each value is written together with its default, in the order ReadXmlElement expects.
    writer.SerializeWithDefault("DataType", XmlNs, DataType, DefaultDataType);
    writer.WriteElementStringWithDefault("Description", XmlNs, Description, DefaultDescription);
    writer.WriteElementStringWithDefault("ItemId", XmlNs, ItemId, DefaultItemId);
    writer.WriteElementStringWithDefault("ItemPath", XmlNs, ItemPath, DefaultItemPath);
    writer.SerializeWithDefault("PropertyId", XmlNs, PropertyId, DefaultPropertyId);
    writer.SerializeWithDefault("QualifiedName", XmlNs, QualifiedName, DefaultQualifiedName);
}

#endregion

#region Private properties

/// <summary>
/// Gets the default static namespace of the data contract or XML schema for this class.
/// </summary>
[NotNull]
private string XmlNs
{
    get
    {
        // Both XML methods use this namespace, so the elements an element type writes and reads
        // carry the same namespace.
        string result = ObjectUtilities.DataContractStaticNamespace(this);
        Contract.Ensures(Contract.Result<string>() != null);
        return result;
    }
}

#endregion

}

}
