using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{

public sealed partial class DAPropertyElement
{

#region Default static properties

/// <summary>Gets the default value of the <see cref="DataType" /> property.</summary>
[NotNull]
public static VarType DefaultDataType
{
    get
    {
        Contract.Ensures(Contract.Result<VarType>() != null);

        // WriteXmlElement and ReadXmlElement compare DataType against this value.
        return VarTypes.Empty;
    }
}

/// <summary>Gets the default value of the <see cref="PropertyId" /> property.</summary>
[NotNull]
public static DAPropertyId DefaultPropertyId
{
    get
    {
        Contract.Ensures((object)Contract.Result<DAPropertyId>() != null);

        // Serves as the XML default for PropertyId.
        return DAPropertyIds.Null;
    }
}

/// <summary>Gets the default value of the <see cref="QualifiedName" /> property.</summary>
[NotNull]
public static System.Xml.XmlQualifiedName DefaultQualifiedName
{
    get
    {
        Contract.Ensures(Contract.Result<System.Xml.XmlQualifiedName>() != null);

        // XmlQualifiedName.Empty has "" as both name and namespace, so QualifiedNameString reads
        // back as "".
        return System.Xml.XmlQualifiedName.Empty;
    }
}

#endregion

#region Properties

/// <summary>Gets or sets the <see cref="VarType" /> of data the property has.</summary>
/// <value>
/// <see cref="VarType" /> of data the property has.
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <see cref="BriviNex.BaseLib.ComInterop.VarTypes.Empty" />.</para>
/// </remarks>
[DefaultValue(typeof(VarType), "Empty")]
[Description("The canonical data type of this property.")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
[RefreshProperties(RefreshProperties.All)]
[BriviNex.BaseLib.Testing.ValidValues(
    "BriviNex.BaseLibFactory.ComInterop.VarTypeInstances, " +
    "BriviNex.BaseLibFactory, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public VarType DataType
{
    get
    {
        VarType result = _DataType;
        #region Run-time contracts
        // These postconditions apply only outside flagged sections, because during construction
        // the field can still be null.
        if (!_initializing)
        {
            Contract.Ensures(Contract.Result<BriviNex.BaseLib.ComInterop.VarType>() != null);
            Contract.Ensures((Contract.Result<BriviNex.BaseLib.ComInterop.VarType>() == null) || DAUtilities.IsValidDataType(Contract.Result<BriviNex.BaseLib.ComInterop.VarType>()));
        }
        #endregion
        return result;
    }
    set
    {
        #region Run-time contracts
        // Null and values rejected by DAUtilities.IsValidDataType throw here only outside flagged
        // sections. Constructors rely on their own preconditions instead.
        if (!_initializing)
        {
            Contract.Requires<ArgumentNullException>(
                (value != null), "value");
            Contract.Requires<ArgumentException>(
                (value == null) || DAUtilities.IsValidDataType(value));
        }
        #endregion

        _DataType = value;
        // Inside a flagged section this call does nothing.
        ObjectInvariant();
    }
}

/// <summary>Gets or sets the non-localized text description of the property.</summary>
/// <value>Non-localized text description of the property.
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <c>""</c>.</para>
/// </remarks>
[NotNull]
[DefaultValue("")]
[Description("A non-localized text description of the property.")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
[RefreshProperties(RefreshProperties.All)]
[BriviNex.BaseLib.Testing.ValidValues(
    "BriviNex.BaseLibFactory.StringInstances, " +
    "BriviNex.BaseLibFactory, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public string Description
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        return _description;
    }
    set
    {
        // Unlike DataType and PropertyId, this check is not gated by the flag. A null value throws
        // even during construction.
        Contract.Requires<ArgumentNullException>(
            (value != null), "value");

        _description = value;
        ObjectInvariant();
    }
}

/// <summary>Gets or sets the Item Id for this property.</summary>
/// <value>
/// The Item Id that can be used to access the property.
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <c>""</c>.</para>
/// </remarks>
[NotNull]
[DefaultValue("")]
[Description("A fully qualified Item Id that can be used to access this property.")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
[BriviNex.BaseLib.Testing.ValidValues(
    "BriviNex.BaseLibFactory.StringInstances, " +
    "BriviNex.BaseLibFactory, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public string ItemId
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        return _itemId;
    }
    set
    {
        // Not gated by the flag, so a null value always throws ArgumentNullException.
        Contract.Requires<ArgumentNullException>(
            (value != null), "value");

        _itemId = value;
        ObjectInvariant();
    }
}

/// <summary>Gets or sets the Item path.</summary>
/// <value>
/// Item path (<c>""</c> for the root, <c>null</c> reference if unknown).
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <c>""</c>.</para>
/// </remarks>
[NotNull]
[DefaultValue("")]
[Description("Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML.")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
[BriviNex.BaseLib.Testing.ValidValues(
    "BriviNex.BaseLibFactory.StringInstances, " +
    "BriviNex.BaseLibFactory, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public string ItemPath
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        return _itemPath;
    }
    set
    {
        // Not gated by the flag. "" is a valid value, and null is rejected.
        Contract.Requires<ArgumentNullException>(
            (value != null), "value");

        _itemPath = value;
        ObjectInvariant();
    }
}

/// <summary>Gets name of the property, for pre-defined properties.</summary>
/// <value>
/// String identifier of the property, for pre-defined properties.
/// <c>""</c> if the property is not known.
/// </value>
/// <remarks>Gets name of the property, for pre-defined properties. <c>""</c> if the property is not known.</remarks>
/// <remarks>
/// <para>Default value: <c>""</c>.</para>
/// </remarks>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[DefaultValue("")]
[Description("A string identifier of the property, for pre-defined properties. An empty string if the property is not known.")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[XmlIgnore]
[RefreshProperties(RefreshProperties.All)]
public string Name
{
    get
    {
        // Computed from PropertyId on every read and never stored. With no setter, XmlIgnore and
        // hidden designer serialization, the value is never persisted.
        string result = PropertyId.GetName(System.Guid.Empty);
        Contract.Ensures(Contract.Result<string>() != null);
        return result;
    }
}

/// <summary>Gets or sets the Property Id that applies to this data element.</summary>
/// <value>
/// Property Id that applies to this data element.
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <see cref="DAPropertyIds.Null" />.</para>
/// </remarks>
[DefaultValue(typeof(DAPropertyId), "")]
[Description("The Property ID for this property.")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
[RefreshProperties(RefreshProperties.All)]
[BriviNex.BaseLib.Testing.ValidValues(
    "BriviNex.EasyOpcClassicFactory.DataAccess.DAPropertyIdInstances, " +
    "BriviNex.EasyOpcClassicFactory, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.ValidValues(
    typeof(DAPropertyId))]
public DAPropertyId PropertyId
{
    get
    {
        DAPropertyId result = _PropertyId;
        #region Run-time contracts
        if (!_initializing)
        {
            Contract.Ensures((object)Contract.Result<DAPropertyId>() != null);
        }
        #endregion
        return result;
    }
    set
    {
        #region Run-time contracts
        // Only null is rejected here; any non-null id is accepted.
        if (!_initializing)
        {
            Contract.Requires<ArgumentNullException>(
                ((object)value != null), "value");
        }
        #endregion

        _PropertyId = value;
        ObjectInvariant();
    }
}

/// <summary>Gets or sets the <see cref="System.Xml.XmlQualifiedName" /> of the property.</summary>
/// <value>
/// <see cref="System.Xml.XmlQualifiedName" /> of the property.
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <see cref="System.Xml.XmlQualifiedName.Empty" />.</para>
/// </remarks>
[NotNull]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Description("The qualified name for this property (used with OPC XML-DA).")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
[RefreshProperties(RefreshProperties.All)]
[SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
public System.Xml.XmlQualifiedName QualifiedName
{
    get
    {
        Contract.Ensures(Contract.Result<System.Xml.XmlQualifiedName>() != null);

        return _qualifiedName;
    }
    set
    {
        // Not gated by the flag, so null is rejected even while constructors run.
        Contract.Requires<ArgumentNullException>(
            (value != null), "value");

        _qualifiedName = value;
        ObjectInvariant();
    }
}

/// <summary>Gets or sets the string form of the qualified name of the property.</summary>
/// <value>
/// The string form of <see cref="QualifiedName" />.
/// The values must be valid. Invalid values are indicated when assigned.
/// </value>
/// <remarks>The values must be valid. Invalid values are indicated when assigned.</remarks>
/// <remarks>
/// <para>Default value: <c>""</c>.</para>
/// </remarks>
[NotNull]
[DefaultValue("")]
[Description("The string form of the qualified name for this property (used with OPC XML-DA).")]
[BriviNex.BaseLib.Testing.InvalidValue(
    (string)null,
    typeof(System.ArgumentNullException))]
[BriviNex.BaseLib.Testing.PropertyBehavior(false)]
[XmlIgnore]
[RefreshProperties(RefreshProperties.All)]
public string QualifiedNameString
{
    get
    {
        Contract.Ensures(Contract.Result<string>() != null);

        // XmlQualifiedName.ToString gives "namespace:name", or just the name when the namespace is
        // "". For example, name "x" with namespace "urn:a" gives "urn:a:x".
        return QualifiedName.ToString();
    }
    set
    {
        Contract.Requires<ArgumentNullException>(
            (value != null), "value");

        #region Set the initialization flag

        // The flag suppresses the invariant check inside the QualifiedName setter. The check then
        // runs once, after the flag is restored.
        bool oldInitializing = _initializing;
        _initializing = true;

        #endregion

        // Only the parsed XmlQualifiedName is stored. Reading the string back returns ToString of
        // that parsed value, not the assigned text.
        QualifiedName = BriviNex.BaseLib.Xml.XmlQualifiedNameUtilities.Parse(value, "");

        #region Restore the initialization flag

        _initializing = oldInitializing;

        #endregion

        ObjectInvariant();
    }
}

#endregion

}

}
