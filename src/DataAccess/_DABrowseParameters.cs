using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{

/// <summary>
/// Fixed Guid and ComVisible(true), so COM clients depend on this identity and member order. No
/// InterfaceType attribute is given here, unlike _DAAccessRight, so the default COM interface type
/// applies. MembersFrom pulls further members from _Parameters, so the full member set is not only
/// what is declared below. DataTypeFilter and AccessRightsFilter are marked as throwing
/// ArgumentNullException on null, while the string filters take null on set yet are never null on
/// read. With the string filters, an empty string means no filtering, and for the other two filters
/// the no-filtering value is Empty or None, not null.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
[CLSCompliant(false)]
[Guid("902584CE-E9E5-4F44-A419-3BDFEF5D6FE2")]
[ComVisible(true)]
[Description("Contains filtering conditions for OPC Data Access node browsing.")]
// ReSharper disable once InconsistentNaming
[MembersFrom(typeof(_Parameters))]
[InterfaceKind(ComInterfaceKind.Duplex)]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
public interface _DABrowseParameters
{
#region Properties
    /// <summary>
    /// The display string for the current object.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    /// <summary>
    /// A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.
    /// </summary>
    [NotNull]
    string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [CanBeNull]set; }
#endregion

#region Methods
    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    [Description("Returns a string that represents the current object.")]
    [CanBeNull]
    // ReSharper disable once RedundantOverridenMember
    string ToString();

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <returns>
    /// true if the specified object  is equal to the current object; otherwise, false.
    /// </returns>
    /// <param name="obj">The object to compare with the current object. </param>
    /// <filterpriority>2</filterpriority>
    [Description("Determines whether the specified object is equal to the current object.")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="obj")]
    // ReSharper disable once RedundantOverridenMember
    bool Equals([CanBeNull]object obj);

    /// <summary>
    /// Returns a hash code for the current object.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer that is the hash code for this instance.
    /// </returns>
    /// <filterpriority>2</filterpriority>
    [Description("Returns a hash code for the current object.")]
    // ReSharper disable once RedundantOverridenMember
    int GetHashCode();

    /// <summary>
    /// Gets the Type of the current instance.
    /// </summary>
    /// <returns>
    /// The exact runtime type of the current instance.
    /// </returns>
    [Description("Gets the Type of the current instance.")]
    [CanBeNull]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="GetType")]
    // ReSharper disable once RedundantOverridenMember
    Type GetType();
#endregion

    #region Overridables

    /// <summary>
    /// Specifies which subset of browse elements to return (branches, leaves, or both).
    /// </summary>
    DABrowseFilter BrowseFilter { [Description("Specifies which subset of browse elements to return (branches, leaves, or both).")] get; set; }

    /// <summary>
    /// A wildcard string to filter the returned element names (empty string for no filtering).
    /// </summary>
    [NotNull]
    string ElementNameFilter { [Description("A wildcard string to filter the returned element names (empty string for no filtering).")] get; [CanBeNull]set; }

    /// <summary>
    /// A server specific filter string (empty string for no filtering).
    /// </summary>
    [NotNull]
    string VendorFilter { [Description("A server specific filter string (empty string for no filtering).")] get; [CanBeNull]set; }

    /// <summary>
    /// Specifies to only return nodes of certain data type. Use Empty for no filtering.
    /// </summary>
    [InvalidValue((string)null, typeof(ArgumentNullException))]
    [NotNull]
    VarType DataTypeFilter { [Description("Specifies to only return nodes of certain data type. Use Empty for no filtering.")] get; set; }

    /// <summary>
    /// Specifies to only return nodes with certain access rights. Use None for no filtering.
    /// </summary>
    [InvalidValue((string)null, typeof(ArgumentNullException))]
    [NotNull]
    DAAccessRight AccessRightsFilter { [Description("Specifies to only return nodes with certain access rights. Use None for no filtering.")] get; set; }

#endregion
}

}
