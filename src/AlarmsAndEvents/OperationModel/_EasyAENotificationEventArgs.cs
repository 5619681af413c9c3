/*
 * Declares the COM interface for the data handed to a notification handler. It carries the
 * operation outcome (error code, message, exception, success flag and diagnostics), the
 * subscription arguments that produced the notification, and the event data. Flags report refresh
 * progress and which condition properties changed. Together these members let one handler tell
 * errors, refresh traffic and ordinary event notifications apart.
 */
namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{

#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Specialized;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;

#endregion

#region COM interface definition

/// <summary>
/// Provides data for the EasyAEClient.Notification event.
/// </summary>
[CLSCompliant(false)]
[ComVisible(true)]
[Description("Provides data for the EasyAEClient.Notification event.")]
[Guid("615EB036-EF3E-4B3F-8521-120483BF68AC")]
[InterfaceKind(ComInterfaceKind.Class)]
[MembersFrom(typeof(_OperationEventArgs))]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_EasyAEClient")]
public interface _EasyAENotificationEventArgs
{
    /// <summary>
    /// The System.Object members are declared again for COM clients; implementers satisfy them from
    /// Object.
    /// </summary>
    [CanBeNull]
    [Description("Returns a string that represents the current object.")]
    string ToString();

    [Description("Determines whether the specified object is equal to the current object.")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
    bool Equals([CanBeNull] object obj);

    [Description("Returns a hash code for the current object.")]
    int GetHashCode();

    [CanBeNull]
    [Description("Gets the Type of the current instance.")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
    Type GetType();

    /// <summary>
    /// DispId 0 makes the display string the default member.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    /// <summary>
    /// Settable and annotated not null, with null declared invalid through ArgumentNullException.
    /// DiagnosticsCount and DiagnosticsSummary below are read-only and, per their descriptions,
    /// report on these same diagnostics.
    /// </summary>
    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    ExceptionCollection Diagnostics { [Description("Diagnostics information (such as warnings) assembled during the operation.")] get; set; }

    int DiagnosticsCount { [Description("Count of diagnostic information elements assembled during the operation.")] get; }

    /// <summary>
    /// Never null per its annotation. The description gives one message per line, so three
    /// diagnostics yield three lines.
    /// </summary>
    [NotNull]
    string DiagnosticsSummary { [Description("Textual summary of diagnostics information, one message per line.")] get; }

    int ErrorCode { [Description("Gets the numerical error code of the error.")] get; set; }

    /// <summary>
    /// ErrorMessage may be null, while ErrorMessageBrief below is annotated never null. Per its
    /// description the brief form is the first line, so a message reading A, line break, B gives A.
    /// </summary>
    [CanBeNull]
    string ErrorMessage { [Description("Gets or sets a message that describes the current exception.")] get; set; }

    [NotNull]
    string ErrorMessageBrief { [Description("The first line of the error message.")] get; }

    /// <summary>
    /// Null when there is no exception, per the description. Succeeded is read-only, so success is
    /// reported rather than assigned.
    /// </summary>
    [CanBeNull]
    Exception Exception { [Description("Gets the current exception. Contains null reference when no exception.")] get; set; }

    bool Succeeded { [Description("Gets indication whether the operation has succeeded.")] get; }

    /// <summary>
    /// Links the notification back to the arguments used to subscribe, including the caller's State
    /// object, so one handler can serve several subscriptions.
    /// </summary>
    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    EasyAEEventsSubscriptionArguments Arguments { [Description("Holds arguments that were used to subscribe to events in an OPC-A&E server.")] get; set; }

    /// <summary>
    /// Refresh marks notifications that result from a subscription refresh, and RefreshComplete
    /// marks the notification that ends one.
    /// </summary>
    bool Refresh { [Description("Denotes whether this notification was triggered by subscription refresh.")] get; set; }

    bool RefreshComplete { [Description("When True, this notification denotes that the subscription refresh is complete.")] get; set; }

    /// <summary>
    /// Each of these flags names one condition property that changed. ChangeMask below carries
    /// change information as a single short, and since both have setters, nothing in the interface
    /// ties them together.
    /// </summary>
    bool EnabledChanged { [Description("Indicates to the application that the Enabled state of the condition has changed.")] get; set; }

    bool ActiveChanged { [Description("Indicates to the application that the Active state of the condition has changed.")] get; set; }

    bool AcknowledgedChanged { [Description("Indicates to the application that the Acknowledged state of the condition has changed.")] get; set; }

    bool QualityChanged { [Description("Indicates to the application that the Quality of the condition has changed.")] get; set; }

    bool SeverityChanged { [Description("Indicates to the application that the Severity of the condition has changed.")] get; set; }

    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubconditionName")]
    bool SubconditionChanged { [Description("Indicates to the application that the subcondition (SubconditionName) of the condition has changed.")] get; set; }

    bool MessageChanged { [Description("Indicates to the application that the Message of the condition has changed.")] get; set; }

    bool AttributeChanged { [Description("Indicates to the application that one or more attributes of the condition have changed.")] get; set; }

    /// <summary>
    /// May be null, so a handler checks it before reading event fields.
    /// </summary>
    [CanBeNull]
    AEEventData EventData { [Description("Event notification information.")] get; set; }

    short ChangeMask { [Description("Indicates to the client which properties of the condition have changed, to have caused the server to send the event notification.")] get; set; }

}
#endregion
}
