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
/// Dual COM interface with a fixed Guid, so COM clients bind to it both by vtable and by dispatch.
/// Reordering, inserting or removing members changes the vtable slots existing clients call, and
/// the Guid must stay fixed for that layout. The leading underscore and the CA1715 and CA1707
/// suppressions keep the COM-facing name in this form, and MembersFrom takes further members from
/// _Info.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
[CLSCompliant(false)]
[Guid("59598176-113E-4008-B99D-E98F9641E769")]
[ComVisible(true)]
[Description("Indicates if the item is read only, write only or read/write.")]
// ReSharper disable once InconsistentNaming
[MembersFrom(typeof(_Info))]
[InterfaceKind(ComInterfaceKind.Duplex)]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface _DAAccessRight
{
#region Properties
    /// <summary>
    /// The display string for the current object.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    /// <summary>
    /// A symbolic name of the current DAAccessRight if it has a standard name. Empty otherwise.
    /// </summary>
    [InvalidValue("unk", typeof(ArgumentException))]
    [NotNull]
    string StandardName
    {
        // StandardName is NotNull on read but CanBeNull on write, so a null assignment is accepted
        // and the getter still returns a string, empty when no standard name applies. The
        // InvalidValue marker declares that assigning "unk" throws ArgumentException.
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAAccessRight")]
        [Description("A symbolic name of the current DAAccessRight if it has a standard name. Empty otherwise.")]
        get;
        // A null value is permitted here even though the getter never yields null.
        [CanBeNull]set;
    }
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
    /// Gets or sets the Readable indicator.
    /// </summary>
    bool AllowRead { [Description("Gets or sets the Readable indicator.")] get; set; }

    /// <summary>
    /// Gets or sets the Writable indicator.
    /// </summary>
    bool AllowWrite { [Description("Gets or sets the Writable indicator.")] get; set; }

    /// <summary>
    /// An internal value of the access rights - a combination of enumerated values.
    /// </summary>
    DAAccessRights InternalValue { [Description("An internal value of the access rights - a combination of enumerated values.")] get; set; }

    /// <summary>
    /// The numerical (integer) value of the access rights.
    /// </summary>
    int NumericalValue { [Description("The numerical (integer) value of the access rights.")] get; set; }

#endregion
}

}
