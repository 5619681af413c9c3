namespace BriviNex.EasyOpc.DataAccess
{

#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM Enum Definition

/// <summary>
/// The QualityChoice bit field of OPC quality.
/// </summary>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("The QualityChoice bit field of OPC quality.")]
[Guid("96D7AC55-36DF-4CB4-A16F-D368DFFC1AC4")]
public enum DAQualityChoice
{
    /// <summary>
    /// The QualityChoice field is a two-bit field; value 2 is not used by OPC.
    /// </summary>
    [Description("Bad. The value is not useful.")]
    Bad = 0,

    [Description("Uncertain. The quality of the value is uncertain.")]
    Uncertain = 1,

    [Description("Good. The quality of the value is good.")]
    Good = 3,
}

#endregion

}
