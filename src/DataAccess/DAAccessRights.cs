namespace BriviNex.EasyOpc.DataAccess
{

#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM Enum Definition

/// <summary>
/// Contains pre-defined constants of DAAccessRight internal values.
/// </summary>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Flags]
[Description("Contains pre-defined constants of DAAccessRight internal values.")]
[Guid("0671A4E1-EF9C-4819-A717-5807AA9A1F18")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAAccessRight")]
public enum DAAccessRights
{
    //
    // Grouped by meaning:
    //

    // Null access rights
    [Description("The client cannot read or change the data item's value.")]
    None = 0,

    // Read only access right (only the lower-most bit)
    [Description("The client can read the data item's value.")]
    Readable = 1,

    // Write only access right (only the second bit from bottom)
    [Description("The client can change the data item's value.")]
    Writable = 2,

    // Read/Write access right (both bits)
    [Description("The client can read and change the data item's value.")]
    Both = 3, // = Readable|Writable
}

#endregion

}
