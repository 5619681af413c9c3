using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;

namespace BriviNex.EasyOpc.DataAccess
{

/// <summary>
/// Fixed Guid and ComVisible(true), so the identity and member order seen by COM clients must not
/// change. MembersFrom merges members from _Parameters, the same source as _DABrowseParameters.
/// RequestedUpdateRate is in milliseconds, and PercentDeadband is the percent change in an item
/// value that causes an update. CopyTo takes a NotNull target typed as object, so any type check on
/// the target happens in the implementation rather than in this signature. StandardName follows the
/// same rule as the other parameter types: a null assignment is accepted, and reading returns an
/// empty string when no standard name applies.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
[CLSCompliant(false)]
[Guid("720E4859-3E71-492A-B372-B3DABC352D51")]
[ComVisible(true)]
[Description("Contains subscription parameters, such as the requested update rate.")]
// ReSharper disable once InconsistentNaming
[MembersFrom(typeof(_Parameters))]
[InterfaceKind(ComInterfaceKind.Duplex)]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
public interface _DAGroupParameters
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
    /// The language to be used by the server when returning values.
    /// </summary>
    int Locale { [Description("The language to be used by the server when returning values.")] get; set; }

    /// <summary>
    /// The requested update rate (how often should the updates be received). In milliseconds.
    /// </summary>
    int RequestedUpdateRate { [Description("The requested update rate (how often should the updates be received). In milliseconds.")] get; set; }

    /// <summary>
    /// The percent change in an item value that will cause an update.
    /// </summary>
    float PercentDeadband { [Description("The percent change in an item value that will cause an update.")] get; set; }

    #endregion

#region Overrides

    /// <summary>
    /// Copies properties of this object to the given target object.
    /// </summary>
    [Description("Copies properties of this object to the given target object.")]
    void CopyTo([NotNull] object target);

#endregion

}

}
