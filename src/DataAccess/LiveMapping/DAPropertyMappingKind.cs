namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

using System.Runtime.InteropServices;

/// <summary>
/// Determines what part or aspect of the OPC property a member is mapped to.
/// </summary>
[ComVisible(false)]
public enum DAPropertyMappingKind
{
    /// <summary>
    /// The value of the property.
    /// </summary>
    Value,

    /// <summary>
    /// The whole result of the operation.
    /// </summary>
    Result,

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

    /// <summary>
    /// The status information of the result.
    /// </summary>
    StatusInfo,
}
}
