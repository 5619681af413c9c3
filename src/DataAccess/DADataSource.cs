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
/// Selects the data source for OPC reads (from device, from OPC cache, or dynamically determined).
/// </summary>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("Selects the data source for OPC reads (from device, from OPC cache, or dynamically determined).")]
[Guid("B0E1F79B-7601-44B3-8013-9398E4151091")]
public enum DADataSource
{
    /// <summary>
    /// ByValueAge may use memory, the server cache or the device, depending on the requested value
    /// age.
    /// </summary>
    [Description("The data source (memory, OPC cache or OPC device) selection will be based on the desired value age and current status of data received from the server.")]
    ByValueAge = 0,

    // Always read from cache
    [Description("OPC reads will be fulfilled from the cache in the OPC server.")]
    Cache = 1,

    // Always read from device
    [Description("OPC reads will be fulfilled from the device by the OPC server.")]
    Device = 2,
}

#endregion

}
