using System;
using System.Diagnostics.Contracts;
using Guid = System.Guid;
using XmlQualifiedName = System.Xml.XmlQualifiedName;
using JetBrains.Annotations;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{

public sealed partial class DAPropertyElement
{

#region Operators

/// <summary>
/// Determines whether the specified instances are equal.
/// The return value indicates whether the values of the two operands are equal.
/// </summary>
public static bool operator ==([CanBeNull] DAPropertyElement propertyElement1, [CanBeNull] DAPropertyElement propertyElement2)
{
    bool result;
    // Also covers the case where both operands are null.
    if ((object)propertyElement1 == (object)propertyElement2)
    {
        result = true;
    }
    else if ((object)propertyElement1 == null || (object)propertyElement2 == null)
    {
        result = false;
    }
    else
    {
        result = propertyElement1.Equals(propertyElement2);
    }
    return result;
}

/// <summary>
/// Determines whether the specified instances are not equal. The return value indicates whether
/// the values of the two operands are not equal.
/// </summary>
public static bool operator !=([CanBeNull] DAPropertyElement propertyElement1, [CanBeNull] DAPropertyElement propertyElement2)
{
    bool result = !(propertyElement1 == propertyElement2);
    return result;
}
    
/// <summary>Defines an implicit conversion of a data element to string. Internal use.</summary>
/// <param name="propertyElement">
/// Data element to convert.
/// </param>
/// <returns>
/// The result of the conversion.
/// </returns>
[CanBeNull]
public static implicit operator string([CanBeNull] DAPropertyElement propertyElement)
{
    // A null element converts to null rather than to "".
    string result;
    if (propertyElement == null)
    {
        result = null;
    }
    else
    {
        result = propertyElement.ToString();
    }
    return result;
}

#endregion

#region Public methods

/// <summary>
/// Determines whether the specified <see cref="System.Object" /> is equal to this
/// instance.
/// </summary>
/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
/// <returns>
/// <c>true</c> if the specified <see cref="System.Object" /> is equal to this
/// instance; otherwise, <c>false</c>.
/// </returns>
[ContractVerification(false)]
public override bool Equals(object obj)
{
    bool result;
    // Requires the exact same runtime type, so an object of any other type is never equal.
    if (obj == null || GetType() != obj.GetType())
    {
        result = false;
    }
    else
    {
        DAPropertyElement otherAsSame = (DAPropertyElement) obj;
        result = Equals(otherAsSame);
    }
    return result;
}

/// <summary>
/// Returns a hash code for this instance.
/// </summary>
/// <returns>
/// A hash code for this instance, suitable for use in hashing algorithms and data
/// structures like a hash table.
/// </returns>
public override int GetHashCode()
{
    // Hashes only PropertyId and QualifiedName, a subset of what Equals compares, so equal
    // instances hash equally. Both are settable, so changing either while the instance sits in a
    // hash-based collection makes it unfindable.
    int result = PropertyId.GetHashCode() ^ QualifiedName.GetHashCode() ^ 0;
    return result;
}

#endregion

#region IClonable Members

/// <summary>
/// Creates a new object that is a copy of the current instance.
/// </summary>
/// <returns>
/// A new object that is a copy of this instance.
/// The return value will not be a null reference.
/// </returns>
object System.ICloneable.Clone()
{
    object result = Clone();
    Contract.Ensures(result != null);
    return result;
}

#endregion

#region Private methods

/// <summary>Creates an object clone.</summary>
/// <returns>The object clone.</returns>
[NotNull]
private DAPropertyElement Clone()
{
    // Returns a new instance built from this one, so a change to the clone does not affect the
    // original.
    DAPropertyElement result = new DAPropertyElement(this);
    Contract.Ensures(result != null);
    return result;
}

/// <summary>
/// Determines whether the specified <see cref="DAPropertyElement" /> is equal to this
/// instance.
/// </summary>
/// <param name="other">The <see cref="DAPropertyElement" /> to compare with this instance.</param>
/// <returns>
/// <c>true</c> if the specified <see cref="DAPropertyElement" /> is equal to this
/// instance; otherwise, <c>false</c>.
/// </returns>
private bool Equals([NotNull] DAPropertyElement other)
{
    Contract.Requires<ArgumentNullException>((other != null), "other");
    // All six members must match, and strings compare ordinally with ==. Two elements that differ
    // only in Description are therefore unequal, yet they still share a hash code.
    bool result =
        other.DataType == DataType
        && other.Description == Description
        && other.ItemId == ItemId
        && other.ItemPath == ItemPath
        && ObjectUtilities.IsTrue(other.PropertyId == PropertyId)
        && other.QualifiedName == QualifiedName;
    return result;
}

/// <summary>Resets <see cref="QualifiedName" />.</summary>
private void ResetQualifiedName()
{
    // Found by System.ComponentModel through the ResetQualifiedName naming convention, because
    // QualifiedName has no DefaultValue attribute.
    QualifiedName = DefaultQualifiedName;
}

/// <summary>Determines whether <see cref="QualifiedName" /> should be serialized or not.</summary>
/// <returns><c>true</c> if the property should be serialized, <c>false</c> otherwise.</returns>
private bool ShouldSerializeQualifiedName()
{
    // XmlQualifiedName's != compares both name and namespace. A name with only a namespace set
    // still counts as non-default and is serialized.
    bool result = (QualifiedName != DefaultQualifiedName);
    return result;
}

#endregion

}

}
