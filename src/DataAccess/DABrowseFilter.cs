namespace BriviNex.EasyOpc.DataAccess
{

#region Using Directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM Enum Definition

/// <summary>
/// An enumeration specifying which subset of browse elements to return.
/// </summary>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("An enumeration specifying which subset of browse elements to return.")]
[Guid("527462FF-E277-4C9E-8294-37AEE04F2031")]
public enum DABrowseFilter
{
    // Do not return anything
    [Description("Do not return anything.")]
    None = 0,

    // Return branches and leaves
    [Description("Return branches and leaves.")]
    All = 1,

    // Return branches only
    [Description("Return branches only.")]
    Branches = 2,

    // Return leaves only
    [Description("Return leaves only.")]
    Leaves = 3,

    // Return leaves only, flattening the address space into a non-hierarchical list.
    [Description("Return leaves only, flattening the address space into a non-hierarchical list.")]
    Flat = 4,
}

#endregion

}
