/*
 * Builds elements in four ways: with all defaults, as a copy of another element, from explicit
 * values (with or without item id and path), and from binary serialization data. The default and
 * four-value constructors chain to the six-value constructor, which checks each argument,
 * including that DAUtilities accepts the data type, and then assigns through the public setters.
 * Each assigning constructor first raises _initializing so that the setters' ObjectInvariant calls
 * skip their checks while later fields are still null. It then restores the previous flag and
 * finally runs ObjectInvariant once on the finished object.
 */
using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
public sealed partial class DAPropertyElement
{

#region Constructors
#pragma warning disable 626,1591,419
#pragma warning restore 626,1591,419

/// <summary>Initializes a new instance of the <see cref="DAPropertyElement" /> class with default values.</summary>
public DAPropertyElement()
    : this(DefaultPropertyId, DefaultQualifiedName, DefaultDataType, DefaultDescription, DefaultItemId, DefaultItemPath)
{
}

/// <summary>Initializes a new instance of the <see cref="DAPropertyElement" /> class that is a copy of the given instance.</summary>
public DAPropertyElement([NotNull] DAPropertyElement propertyElement)
    : this(new DAPropertyId(propertyElement.PropertyId), propertyElement.QualifiedName,
        new VarType(propertyElement.DataType), propertyElement.Description, propertyElement.ItemId,
        propertyElement.ItemPath)
{
    // The property id and the data type are copied, so the new element shares no changeable
    // object with the original.
    Contract.Requires<ArgumentNullException>(
        ((object)propertyElement != null), "propertyElement");
}

/// <summary>Initializes a new instance of the <see cref="DAPropertyElement" /> class.</summary>
public DAPropertyElement([NotNull] DAPropertyId propertyId,
    [NotNull] XmlQualifiedName qualifiedName, [NotNull] BriviNex.BaseLib.ComInterop.VarType dataType,
    [NotNull] string description)
    : this(propertyId, qualifiedName, dataType, description, DefaultItemId, DefaultItemPath)
{
    // These checks run after the chained constructor has already assigned all fields, because a
    // constructor body executes only once its this(...) initializer returns.
    Contract.Requires<ArgumentNullException>(
        ((object)propertyId != null), "propertyId");
    Contract.Requires<ArgumentNullException>(
        (dataType != null), "dataType");
    Contract.Requires<ArgumentOutOfRangeException>(
        DAUtilities.IsValidDataType(dataType), "dataType");
    Contract.Requires(DAUtilities.IsValidDataType(dataType));
    Contract.Requires<ArgumentNullException>(
        (description != null), "description");
    Contract.Requires<ArgumentNullException>(
        (qualifiedName != null), "qualifiedName");

    #region Set the initialization flag

    bool oldInitializing = _initializing;
    _initializing = true;

    #endregion

    #region Restore the initialization flag

    _initializing = oldInitializing;

    #endregion

    // Run-time contracts
    ObjectInvariant();
}

/// <summary>Initializes a new instance of the <see cref="DAPropertyElement" /> class.</summary>
public DAPropertyElement([NotNull] DAPropertyId propertyId,
    [NotNull] XmlQualifiedName qualifiedName, [NotNull] BriviNex.BaseLib.ComInterop.VarType dataType,
    [NotNull] string description, [NotNull] string itemId, [NotNull] string itemPath)
{
    // Every argument must be non-null, and the data type must be one that
    // DAUtilities.IsValidDataType accepts; item id and item path may be empty strings, which are
    // their defaults.
    Contract.Requires<ArgumentNullException>(
        ((object)propertyId != null), "propertyId");
    Contract.Requires<ArgumentNullException>(
        (dataType != null), "dataType");
    Contract.Requires<ArgumentOutOfRangeException>(
        DAUtilities.IsValidDataType(dataType), "dataType");
    Contract.Requires(DAUtilities.IsValidDataType(dataType));
    Contract.Requires<ArgumentNullException>(
        (description != null), "description");
    Contract.Requires<ArgumentNullException>(
        (itemId != null), "itemId");
    Contract.Requires<ArgumentNullException>(
        (itemPath != null), "itemPath");
    Contract.Requires<ArgumentNullException>(
        (qualifiedName != null), "qualifiedName");

    #region Set the initialization flag

    // Keeps the previous value so it can be put back; while the flag is true, the DataType and
    // PropertyId setters skip their argument checks and ObjectInvariant checks nothing.
    bool oldInitializing = _initializing;
    _initializing = true;

    #endregion

    #region Initialize the fields

    // In this order, DataType's setter runs ObjectInvariant while _qualifiedName is still null, so
    // the checks must stay suspended until QualifiedName has been set last.
    DataType = dataType;
    Description = description;
    ItemId = itemId;
    ItemPath = itemPath;
    PropertyId = propertyId;
    QualifiedName = qualifiedName;

    Contract.Assert(_qualifiedName != null);
    #endregion

    #region Restore the initialization flag

    // Restoring the previous value lets ObjectInvariant below run its checks on the complete
    // object.
    _initializing = oldInitializing;

    #endregion

    // Run-time contracts
    ObjectInvariant();
}

/// <summary>Initializes a new instance of the <see cref="DAPropertyElement" /> class.</summary>
private DAPropertyElement([NotNull] SerializationInfo info, StreamingContext context)
    : base(info, context)
{
    // The base constructor has already read its own entries from info before this body runs.
    Contract.Requires<ArgumentNullException>(
        (info != null), "info");

    #region Set the initialization flag

    bool oldInitializing = _initializing;
    _initializing = true;

    #endregion

    #region Get values from the info

    // The keys must match those written by GetObjectData; renaming either side breaks reading data
    // stored earlier.
    DataType = info.GetObjectNotNull<VarType>("DataType");
    Description = info.GetStringNotNull("Description");
    ItemId = info.GetStringNotNull("ItemId");
    ItemPath = info.GetStringNotNull("ItemPath");
    PropertyId = info.GetObjectNotNull<DAPropertyId>("PropertyId");
    QualifiedName = info.GetObjectNotNull<XmlQualifiedName>("QualifiedName");

    Contract.Assert(_qualifiedName != null);
    #endregion

    #region Restore the initialization flag

    _initializing = oldInitializing;

    #endregion

    // Run-time contracts
    ObjectInvariant();
}
#endregion
}

}
