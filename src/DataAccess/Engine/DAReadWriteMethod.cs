namespace BriviNex.EasyOpc.DataAccess.Engine
{

#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM Enum Definition

/// <summary>
/// Specifies the method of reading or writing the data in the OPC server.
/// </summary>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("Specifies the method of reading or writing the data in the OPC server.")]
[Guid("6B0ABD18-7499-4081-87CB-DF22371A5C65")]
public enum DAReadWriteMethod
{
    /// <summary>
    /// Synchronous OPC reads and writes.
    /// </summary>
    [Description("Synchronous OPC reads and writes.")]
    Synchronous = 0,

    /// <summary>
    /// Asynchronous OPC reads and writes.
    /// </summary>
    [Description("Asynchronous OPC reads and writes.")]
    Asynchronous = 1,
}

#endregion

}
