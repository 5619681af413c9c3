using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.DataAccess.OperationModel
{

////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Holds an OPC server, OPC node and OPC property descriptors,
/// as arguments to some operation.
/// </summary>
////////////////////////////////////////////////////////////////////////////////
[ClassInterface(ClassInterfaceType.None)]
[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_DAPropertyArguments))]
[ComVisible(true)]
[Description("Holds an OPC server, OPC node and OPC property descriptors, as arguments "
    + "to some operation.")]
[Designable]
[Guid("D310A9B5-12AB-4B1C-9D65-801E1336EB8F")]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.DAPropertyArgumentsInstances, "
    + "BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(DANodeDescriptor))]
[KnownType(typeof(ServerDescriptor))]
[KnownType(typeof(DAPropertyDescriptor))]
[MembersFrom(typeof(_OperationArguments))]
[Serializable]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAPropertyArguments : OperationArguments, _DAPropertyArguments, ICloneable
{
/// <summary>
/// Gets the default <see cref="NodeDescriptor"/> value for this class.
/// </summary>
/// <value>
/// The default <see cref="NodeDescriptor"/> value.
/// </value>
[NotNull]
public static DANodeDescriptor DefaultNodeDescriptor
{
    get
    {
        // DANodeDescriptor.Null is the default that XML reading, XML writing and the
        // NodeDescriptor Reset and ShouldSerialize methods share, so they all agree.
        var result = DANodeDescriptor.Null;
        Contract.Ensures(result != null);
        return result;
    }
}

/// <summary>
/// Gets the default <see cref="PropertyDescriptor"/> value for this class.
/// </summary>
/// <value>
/// The default <see cref="PropertyDescriptor"/> value.
/// </value>
[NotNull]
public static DAPropertyDescriptor DefaultPropertyDescriptor
{
    get
    {
        // DAPropertyDescriptor.Null is the shared default for XML and for the PropertyDescriptor
        // Reset and ShouldSerialize methods.
        var result = DAPropertyDescriptor.Null;
        Contract.Ensures(result != null);
        return result;
    }
}

/// <summary>
/// Gets the default <see cref="ServerDescriptor"/> value for this class.
/// </summary>
/// <value>
/// The default <see cref="ServerDescriptor"/> value.
/// </value>
[NotNull]
public static ServerDescriptor DefaultServerDescriptor
{
    get
    {
        // ServerDescriptor.Null is the shared default for XML and for the ServerDescriptor Reset
        // and ShouldSerialize methods.
        var result = ServerDescriptor.Null;
        Contract.Ensures(result != null);
        return result;
    }
}


/// <summary>
/// Returns true if both objects are equal. One or both objects being null is also taken into
/// account and detected as inequality.
/// </summary>
/// <param name="propertyArguments1">Object to compare.</param>
/// <param name="propertyArguments2">Object to compare.</param>
/// <returns><b>True</b> if both objects are equal.</returns>
public static bool operator ==(
    [CanBeNull] DAPropertyArguments propertyArguments1, [CanBeNull] DAPropertyArguments propertyArguments2)
{
    // The same reference, including two nulls, counts as equal without calling Equals.
    if (ReferenceEquals(propertyArguments1, propertyArguments2))
        return true;
    // The casts to object make these null tests reference comparisons; without them this operator
    // would call itself.
    if ((object)propertyArguments1 == null || (object)propertyArguments2 == null)
        return false;
    return propertyArguments1.Equals(propertyArguments2);
}

/// <summary>
/// Returns true if both objects are inequal. One or both objects being null is also taken into
/// account and detected as inequality.
/// </summary>
/// <param name="propertyArguments1">Object to compare.</param>
/// <param name="propertyArguments2">Object to compare.</param>
/// <returns><b>True</b> if both objects are inequal.</returns>
public static bool operator !=(
    [CanBeNull] DAPropertyArguments propertyArguments1, [CanBeNull] DAPropertyArguments propertyArguments2)
{
    // Defined through == so both operators handle null the same way.
    return !(propertyArguments1 == propertyArguments2);
}


/// <summary>
/// Determines whether the specified object is equal to this instance.
/// </summary>
/// <param name="obj">The object to compare.</param>
/// <returns>
///   <see langword="true"/> if the specified object is equal to this instance;
///   otherwise, <see langword="false"/>.
/// </returns>
[ContractVerification(false)]
public override bool Equals([CanBeNull] object obj)
{
    // The exact runtime types must match, so a derived instance never equals a base one and Equals
    // stays symmetric.
    if ((obj == null) || (GetType() != obj.GetType()))
        return false;
    var other = (DAPropertyArguments)obj;
    return Equals(other);
}

/// <summary>
/// Serves as a hash function for this instance.
/// </summary>
/// <returns>
/// A hash code for the current instance.
/// </returns>
public override int GetHashCode()
{
    // XOR of the three descriptor hashes, which are the same parts Equals compares. Base
    // OperationArguments state takes part in neither. The trailing ^ 0 leaves the value unchanged.
    return (ServerDescriptor.GetHashCode()
        ^ NodeDescriptor.GetHashCode()
        ^ PropertyDescriptor.GetHashCode()
        ^ 0);
}


/// <summary>
/// Gets or sets the <see cref="NodeDescriptor">OPC node</see> descriptor that is an argument to the operation.
/// </summary>
/// <value>
/// The <see cref="DANodeDescriptor">OPC node</see> descriptor that is an argument.
/// </value>
/// <exception cref="ArgumentNullException">
///   The specified value is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</exception>
[DataMember]
[Description("Gets or sets the OPC node descriptor that is an argument to the operation.")]
[InvalidValue(null, typeof(ArgumentNullException))]
[PropertyBehavior(true)]
[ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DANodeDescriptorInstances, BriviNex.EasyOpcClassicFactory, "
    + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(DANodeDescriptor))]
public DANodeDescriptor NodeDescriptor
{
    get
    {
        var result = _nodeDescriptor;
        Contract.Ensures(result != null);
        return result;
    }
    set
    {
        // Null is refused; any non-null node descriptor is stored as given, with no further check.
        Contract.Requires<ArgumentNullException>(value != null);
        _nodeDescriptor = value;
    }
}

/// <summary>
/// Gets or sets the <see cref="ServerDescriptor">OPC server</see> descriptor that is an argument to the operation.
/// </summary>
/// <value>
/// The <see cref="BriviNex.EasyOpc.ServerDescriptor">OPC server</see> descriptor that is an argument.
/// </value>
/// <exception cref="ArgumentNullException">
///   The specified value is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</exception>
[DataMember]
[Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
[InvalidValue(null, typeof(ArgumentNullException))]
[PropertyBehavior(true)]
[ValidValues("BriviNex.EasyOpcClassicFactory.ServerDescriptorInstances, BriviNex.EasyOpcClassicFactory, "
    + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(ServerDescriptor))]
public ServerDescriptor ServerDescriptor
{
    get
    {
        var result = _serverDescriptor;
        Contract.Ensures(result != null);
        return result;
    }
    set
    {
        // Null is refused; any non-null server descriptor is stored as given.
        Contract.Requires<ArgumentNullException>(value != null);
        _serverDescriptor = value;
    }
}

/// <summary>
/// Gets or sets the <see cref="BriviNex.EasyOpc.DataAccess.DAPropertyDescriptor">OPC property</see> descriptor
/// that is an argument to the operation.
/// </summary>
/// <value>
/// The <see cref="BriviNex.EasyOpc.DataAccess.DAPropertyDescriptor">OPC property</see>
/// descriptor that is an argument.
/// </value>
/// <exception cref="ArgumentNullException">
///   The specified value is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</exception>
[DataMember]
[Description("Gets or sets the OPC property descriptor that is an argument to the operation.")]
[InvalidValue(null, typeof(ArgumentNullException))]
[PropertyBehavior(true)]
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
[ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAPropertyDescriptorInstances, BriviNex.EasyOpcClassicFactory, "
    + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(DAPropertyDescriptor))]
public DAPropertyDescriptor PropertyDescriptor
{
    get
    {
        var result = _propertyDescriptor;
        Contract.Ensures(result != null);
        return result;
    }
    set
    {
        // Null is refused; any non-null property descriptor is stored as given.
        Contract.Requires<ArgumentNullException>(value != null);
        _propertyDescriptor = value;
    }
}


/// <summary>
/// Holds an OPC node descriptor.
/// </summary>
[NotNull]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private DANodeDescriptor _nodeDescriptor;

/// <summary>
/// Holds an OPC server descriptor.
/// </summary>
[NotNull]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private ServerDescriptor _serverDescriptor;

/// <summary>
/// Holds an OPC property descriptor.
/// </summary>
[NotNull]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private DAPropertyDescriptor _propertyDescriptor;


#region ICloneable Members

////<summary>
////Implements a method of ICloneable.  This is a method of a private interface: it is
////not part of public interface of this class.
////</summary>
////<returns>
////Copy of the instance.
////</returns>
object ICloneable.Clone()
{
    // Explicit interface member that forwards to the private Clone, which uses the copy
    // constructor.
    var result = Clone();
    Contract.Ensures(!(result == null));
    return result;
}

#endregion


/// <summary>
/// Sets the <see cref="SerializationInfo" /> object with the name and any other data needed to serialize a
/// <see cref="OperationArguments" /> class.
/// </summary>
/// <param name="info">The object to be populated with serialization information.</param>
/// <param name="context">The destination context of the serialization.</param>
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
[SuppressMessage("Microsoft.Contracts", "CC1035")]
[SecurityCritical]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
{
    Contract.Requires(info != null);
    NoContract.RequiresNotNull(info, "info");
    base.GetObjectData(info, context);
    // These three key names are part of the binary format; renaming any of them breaks reading
    // data written under the old names.
    info.AddValue("ServerDescriptor", ServerDescriptor);
    info.AddValue("NodeDescriptor", NodeDescriptor);
    info.AddValue("PropertyDescriptor", PropertyDescriptor);
}


/// <summary>
/// COM callers get the same text as ToString.
/// </summary>
string _DAPropertyArguments.DisplayString
{
    get
    {
        return ToString();
    }
}


/// <summary>
/// See <see cref="OperationArguments.ReadXmlElement"/> for details on
/// how this method must behave.
/// </summary>
/// <param name="reader">See base.</param>
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected override void ReadXmlElement(XmlReader reader)
{
    Contract.Requires<ArgumentNullException>(reader != null);
    // Base elements come first, then server, node and property, in the same order WriteXmlElement
    // writes them; keep the two lists in step.
    base.ReadXmlElement(reader);
    // An absent element falls back to its Null descriptor, and assigning through the property
    // still refuses null.
    ServerDescriptor = reader.DeserializeWithDefault<ServerDescriptor>("ServerDescriptor", XmlNs, DefaultServerDescriptor);
    NodeDescriptor = reader.DeserializeWithDefault<DANodeDescriptor>("NodeDescriptor", XmlNs, DefaultNodeDescriptor);
    PropertyDescriptor = reader.DeserializeWithDefault<DAPropertyDescriptor>("PropertyDescriptor", XmlNs, DefaultPropertyDescriptor);
}

/// <summary>
/// See <see cref="OperationArguments.WriteXmlElement"/> for details on how this method must behave.
/// </summary>
/// <param name="writer">See base.</param>
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected override void WriteXmlElement(XmlWriter writer)
{
    Contract.Requires<ArgumentNullException>(writer != null);
    base.WriteXmlElement(writer);
    // Each default passed here matches the one the read side falls back to, so a round trip
    // restores the same values.
    writer.SerializeWithDefault("ServerDescriptor", XmlNs, ServerDescriptor, DefaultServerDescriptor);
    writer.SerializeWithDefault("NodeDescriptor", XmlNs, NodeDescriptor, DefaultNodeDescriptor);
    writer.SerializeWithDefault("PropertyDescriptor", XmlNs, PropertyDescriptor, DefaultPropertyDescriptor);
}


/// <summary>
/// The component model finds these Reset and ShouldSerialize pairs by name even though they are
/// private, so renaming one breaks designer reset and persistence.
/// </summary>
private void ResetNodeDescriptor()
{
    NodeDescriptor = DefaultNodeDescriptor;
}

/// <summary>
/// Reports for serialization only a value that differs from the default.
/// </summary>
private bool ShouldSerializeNodeDescriptor()
{
    return (NodeDescriptor != DefaultNodeDescriptor);
}

private void ResetPropertyDescriptor()
{
    PropertyDescriptor = DefaultPropertyDescriptor;
}

private bool ShouldSerializePropertyDescriptor()
{
    return (PropertyDescriptor != DefaultPropertyDescriptor);
}

private void ResetServerDescriptor()
{
    ServerDescriptor = DefaultServerDescriptor;
}

private bool ShouldSerializeServerDescriptor()
{
    return (ServerDescriptor != DefaultServerDescriptor);
}


[NotNull]
private string XmlNs
{
    get
    {
        // Both XML methods read and write the three descriptor elements in this namespace.
        var result = ObjectUtilities.DataContractStaticNamespace<DAPropertyArguments>(this);
        Contract.Ensures(result != null);
        return result;
    }
}


[NotNull]
private DAPropertyArguments Clone()
{
    // Copies through the copy constructor; ICloneable.Clone forwards here.
    var result = new DAPropertyArguments(this);
    Contract.Ensures(result != null);
    return result;
}


/// <summary>
/// Determines if this object is equal to the specified object.
/// </summary>
/// <param name="other">Object to compare.</param>
/// <returns><b>True</b> if objects are equal.</returns>
private bool Equals([NotNull] DAPropertyArguments other)
{
    Contract.Requires<ArgumentNullException>(other != null);
    // Compares the same three descriptors that GetHashCode combines; a change here must be
    // mirrored there.
    return (ObjectUtilities.IsTrue(other.ServerDescriptor == ServerDescriptor)
        && (other.NodeDescriptor == NodeDescriptor)
        && (other.PropertyDescriptor == PropertyDescriptor));
}


//// ===========================================================================
//// _DAPropertyArguments
//// ===========================================================================

Type _DAPropertyArguments.GetType()
{
    // Gives COM callers the runtime type through the interface.
    return base.GetType();
}


[ContractInvariantMethod]
protected override void ObjectInvariant()
{
    // None of the three fields is ever null, because every setter refuses null.
    Contract.Invariant(_nodeDescriptor != null);
    Contract.Invariant(_serverDescriptor != null);
    Contract.Invariant(_propertyDescriptor != null);
}

} // class DAPropertyArguments
} // namespace BriviNex.EasyOpc.DataAccess.OperationModel
