namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The mapping operations allowed on an OPC item mapping.
/// </summary>
[ComVisible(false)]
[Flags]
public enum DAItemMappingOperations
{
    /// <summary>
    /// No operation is allowed.
    /// </summary>
    None = 0,

    /// <summary>
    /// The item can be read.
    /// </summary>
    Read = 1,

    /// <summary>
    /// The item can be written.
    /// </summary>
    Write = 2,

    /// <summary>
    /// The item can be subscribed to.
    /// </summary>
    Subscribe = 4,

    /// <summary>
    /// All operations are allowed.
    /// </summary>
    All = Read | Write | Subscribe,
}
}
