/*
 * Lists the kinds of data an event mapping can target, from operation outcome members such as
 * Result and ErrorCode to event and condition fields; it is hidden from COM.
 */
namespace BriviNex.EasyOpc.AlarmsAndEvents.LiveMapping
{

using System.Runtime.InteropServices;

[ComVisible(false)]
public enum AEEventMappingKind
{
    Result,

    ErrorCode,

    Exception,

    ErrorMessage,

    StatusInfo,

    QualifiedSourceName,

    Time,

    Message,

    EventType,

    CategoryId,

    Severity,

    AttributeValues,

    Value,

    ConditionName,

    SubconditionName,

    Enabled,

    Active,

    Acknowledged,

    Quality,

    AcknowledgeRequired,

    ActiveTime,

    Cookie,

    ActorId,
}
}
