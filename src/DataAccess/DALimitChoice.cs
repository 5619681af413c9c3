/*
 * Lists the four values of the Limit field in OPC quality, which tells whether a value is pegged
 * at a low or high limit, held constant, or free to move.
 */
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
/// The Limit bit field of OPC quality.
/// </summary>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("The Limit bit field of OPC quality.")]
[Guid("15B0FF4A-D144-4F57-96E8-E43384FB81AE")]
public enum DALimitChoice
{
    /// <summary>
    /// Values 0 through 3 fill exactly a two-bit field, so every bit combination has a named
    /// member.
    /// </summary>
    [Description("Not Limited. The value is free to move up or down.")]
    LimitOk = 0,

    [Description("Low Limited. The value has ‘pegged’ at some lower limit.")]
    LimitLow = 1,

    [Description("High Limited. The value has ‘pegged’ at some high limit.")]
    LimitHigh = 2,

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Const")]
    [Description("Constant. The value is a constant and cannot move.")]
    LimitConst = 3,
}

#endregion

}
