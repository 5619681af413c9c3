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
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.DataAccess.OperationModel
{

////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Item + VTQ arguments of a data <see cref="DAClient">accessing</see> operation.
/// </summary>
////////////////////////////////////////////////////////////////////////////////
[ClassInterface(ClassInterfaceType.None)]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_DAItemVtqArguments))]
[ComVisible(true)]
[Description("Holds an OPC server and item descriptor, and a value/timestamp/quality (DAVtq), as arguments "
    + " to some operation.")]
[Designable]
[Guid("D31DCB89-EF2E-4E3C-85A3-0B813A5DCB10")]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.DAItemVtqArgumentsInstances, BriviNex.EasyOpcClassicFactory, "
    + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(DAVtq))]
[MembersFrom(typeof(_DAItemArguments))]
[Serializable]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAVtq")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAItemVtqArguments : DAItemArguments, _DAItemVtqArguments, ICloneable
{
/// <summary>
/// Gets the default VTQ.
/// </summary>
/// <value>
/// The default VTQ.
/// </value>
[NotNull]
public static DAVtq DefaultVtq
{
    get
    {
        // DAVtq.Null is the one default shared by XML reading, XML writing, ResetVtq and
        // ShouldSerializeVtq. All of them must keep going through this property so that they agree
        // on what "default" means.
        var result = DAVtq.Null;
        Contract.Ensures(result != null);
        return result;
    }
}

/// <summary>
/// Returns true if both objects are equal. One or both objects being null is also taken into
/// account and detected as inequality.
/// </summary>
/// <param name="args1">Object to compare.</param>
/// <param name="args2">Object to compare.</param>
/// <returns><b>True</b> if both objects are equal.</returns>
public static bool operator ==(
    [CanBeNull] DAItemVtqArguments args1, [CanBeNull] DAItemVtqArguments args2)
{
    // The same reference, including two nulls, counts as equal without calling Equals.
    if (ReferenceEquals(args1, args2))
        return true;
    // The casts to object make these null tests reference comparisons; without them this operator
    // would call itself.
    if ((object)args1 == null || (object)args2 == null)
        return false;
    return args1.Equals(args2);
}

/// <summary>
/// Returns true if both objects are inequal. One or both objects being null is also taken into
/// account and detected as inequality.
/// </summary>
/// <param name="args1">Object to compare.</param>
/// <param name="args2">Object to compare.</param>
/// <returns><b>True</b> if both objects are inequal.</returns>
public static bool operator !=(
    [CanBeNull] DAItemVtqArguments args1, [CanBeNull] DAItemVtqArguments args2)
{
    // Defined through == so both operators handle null the same way.
    return !(args1 == args2);
}


/// <summary>
/// Gets or sets a <see cref="DAVtq">DAVtq</see> (value, timestamp and quality) that is
/// an argument to the operation.
/// </summary>
/// <value>
/// A <see cref="DAVtq">DAVtq</see> that is an argument to the operation.
/// </value>
/// <exception cref="ArgumentNullException">
///   The specified value is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</exception>
/// <implements>_DAItemVtqArguments.Vtq</implements>
[DataMember]
[Description("Gets or sets a DAVtq (value, timestamp and quality) that is an argument to the operation.")]
[InvalidValue(null, typeof(ArgumentNullException))]
[PropertyBehavior(true)]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAVtq")]
[ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAVtqInstances, BriviNex.EasyOpcClassicFactory, "
    + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public DAVtq Vtq
{
    get
    {
        var result = _vtq;
        Contract.Ensures(result != null);
        return result;
    }

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    set
    {
        // Null is refused first, then CheckVtq lets a derived class refuse other values. The field
        // is assigned only after both checks pass, so a refused value leaves the previous one in
        // place.
        Contract.Requires<ArgumentNullException>(value != null);
        CheckVtq(value);
        _vtq = value;
    }
}

/// <summary>
/// Holds a VTQ.
/// </summary>
[NotNull]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
private DAVtq _vtq;


/// <summary>
/// Determines if this object is equal to the specified object.
/// </summary>
/// <param name="obj">Object to compare.</param>
/// <returns><b>True</b> if objects are equal.</returns>
public override bool Equals(object obj)
{
    // The exact runtime types must match, so a derived instance never equals a base one and Equals
    // stays symmetric.
    if ((obj == null) || (GetType() != obj.GetType()))
        return false;
    var other = (DAItemVtqArguments)obj;
    return Equals(other);
}

/// <summary>
/// Returns a hash code.
/// </summary>
/// <returns>
/// A hash code.
/// </returns>
public override int GetHashCode()
{
    // Combines the same parts that Equals compares (base arguments and Vtq), so equal objects give
    // equal hash codes.
    return base.GetHashCode() ^ Vtq.GetHashCode();
}

/// <summary>
/// Sets the <see cref="SerializationInfo"/> object with the name and any other data needed to serialize a
/// <see cref="DAItemVtqArguments"/> class.
/// </summary>
/// <param name="info">The object to be populated with serialization information.</param>
/// <param name="context">The destination context of the serialization.</param>
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
[SecurityCritical]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
{
    Contract.Requires(info != null);
    NoContract.RequiresNotNull(info, "info");
    base.GetObjectData(info, context);
    // The "Vtq" key is part of the binary format; renaming it breaks reading data written under
    // the old name.
    info.AddValue("Vtq", Vtq);
}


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
    var result = Clone();
    Contract.Ensures(!(result == null));
    return result;
}

#endregion


string _DAItemVtqArguments.DisplayString
{
    get
    {
        return ToString();
    }
}


/// <summary>
/// Extension point called by the Vtq setter before assignment; this version only requires a
/// non-null value, and overrides may refuse more.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected virtual void CheckVtq([NotNull] DAVtq vtq)
{
    Contract.Requires<ArgumentNullException>(vtq != null);
}


/// <summary>
/// Determines if this object is equal to the specified object.
/// </summary>
/// <param name="other">Object to compare.</param>
/// <returns><b>True</b> if objects are equal.</returns>
[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected bool Equals([NotNull] DAItemVtqArguments other)
{
    Contract.Requires<ArgumentNullException>(other != null);
    // Equal only when the base arguments and the Vtq both compare equal.
    return base.Equals(other)
        && other.Vtq == Vtq;
}

/// <summary>
/// See <see cref="OperationArguments.ReadXmlElement"/> for details on how this method must behave.
/// </summary>
/// <param name="reader">See base.</param>
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected override void ReadXmlElement(XmlReader reader)
{
    Contract.Requires<ArgumentNullException>(reader != null);
    base.ReadXmlElement(reader);
    // Runs after the base elements, in the same order WriteXmlElement writes them. An absent
    // element yields DefaultVtq, and assigning through the property still refuses null and calls
    // CheckVtq.
    Vtq = reader.DeserializeWithDefault<DAVtq>("Vtq", XmlNs, DefaultVtq);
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
    // Passes the same DefaultVtq that the read side falls back to, so both directions agree on the
    // default.
    writer.SerializeWithDefault("Vtq", XmlNs, Vtq, DefaultVtq);
}


/// <summary>
/// The component model finds the Reset and ShouldSerialize methods for Vtq by name, so renaming
/// either one breaks designer reset and persistence.
/// </summary>
protected void ResetVtq()
{
    Vtq = DefaultVtq;
}

protected bool ShouldSerializeVtq()
{
    return (Vtq != DefaultVtq);
}


[NotNull]
private string XmlNs
{
    get
    {
        // Both XML methods read and write the Vtq element in this namespace.
        var result = ObjectUtilities.DataContractStaticNamespace<DAItemVtqArguments>(this);
        Contract.Ensures(result != null);
        return result;
    }
}


[NotNull]
private DAItemVtqArguments Clone()
{
    // Copies through the copy constructor; ICloneable.Clone forwards here.
    var result = new DAItemVtqArguments(this);
    Contract.Ensures(result != null);
    return result;
}


//// ===========================================================================
//// _DAItemVtqArguments
//// ===========================================================================

Type _DAItemVtqArguments.GetType()
{
    // Gives COM callers the runtime type through the interface.
    return base.GetType();
}


[ContractInvariantMethod]
protected override void ObjectInvariant()
{
    base.ObjectInvariant();
    // _vtq is never null because the setter refuses null; this is checked together with the base
    // invariant.
    Contract.Invariant(_vtq != null);
}

} // class DAItemVtqArguments
} // namespace BriviNex.EasyOpc.DataAccess.OperationModel
