namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

using System.Runtime.InteropServices;

/// <summary>
/// Determines what part or aspect of the OPC item a member is mapped to.
/// </summary>
[ComVisible(false)]
public enum DAItemMappingKind
{
    /// <summary>
    /// The value of the item.
    /// </summary>
    Value,

    /// <summary>
    /// The value, timestamp and quality of the item (a DAVtq).
    /// </summary>
    Vtq,

    /// <summary>
    /// The timestamp of the item value, in UTC.
    /// </summary>
    Timestamp,

    /// <summary>
    /// The timestamp of the item value, in local time.
    /// </summary>
    TimestampLocal,

    /// <summary>
    /// The quality of the item value.
    /// </summary>
    Quality,

    /// <summary>
    /// The whole result of the operation.
    /// </summary>
    Result,

    /// <summary>
    /// The status information of the result.
    /// </summary>
    StatusInfo,

    /// <summary>
    /// The error code of the result.
    /// </summary>
    ErrorCode,

    /// <summary>
    /// The exception of the result.
    /// </summary>
    Exception,

    /// <summary>
    /// The error message of the result.
    /// </summary>
    ErrorMessage,
}
}
