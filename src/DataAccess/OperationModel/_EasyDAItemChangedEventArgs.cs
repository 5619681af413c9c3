/*
 * Declares what a handler receives when a subscribed OPC Data Access item changes. It carries the
 * subscription arguments that produced the notification, the new value-timestamp-quality record,
 * and the outcome fields of the operation: error code, message, exception and diagnostics. The
 * interface only declares members, and null handling is stated through the JetBrains CanBeNull and
 * NotNull annotations rather than by runtime checks. The fixed Guid is the identity COM clients
 * bind to, so changing it breaks existing registrations.
 */
namespace BriviNex.EasyOpc.DataAccess.OperationModel
{

/// <summary>
/// Provides data for the EasyDAClient.ItemChanged event.
/// </summary>
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.ComponentModel.Description("Provides data for the EasyDAClient.ItemChanged event.")]
[System.Runtime.InteropServices.Guid("A506D7B7-0886-4A2F-AD95-7078D666F812")]
[BriviNex.BaseLib.Annotations.MembersFrom(typeof(BriviNex.BaseLib.OperationModel._OperationEventArgs))]
[BriviNex.BaseLib.Annotations.InterfaceKind(BriviNex.BaseLib.Annotations.ComInterfaceKind.DualInterfaceBridging)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_EasyDAClient")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ItemChanged")]
public interface _EasyDAItemChangedEventArgs
{
    /// <summary>
    /// COM clients can call only what an interface declares, so the System.Object members ToString,
    /// Equals, GetHashCode and GetType are restated here to keep them reachable through this
    /// interface.
    /// </summary>
    [System.ComponentModel.Description("Returns a string that represents the current object.")]
    [JetBrains.Annotations.CanBeNull]
    string ToString();
    [System.ComponentModel.Description("Determines whether the specified object is equal to the current object.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
    bool Equals([JetBrains.Annotations.CanBeNull] object obj);
    [System.ComponentModel.Description("Returns a hash code for the current object.")]
    int GetHashCode();
    [System.ComponentModel.Description("Gets the Type of the current instance.")]
    [JetBrains.Annotations.CanBeNull]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    System.Type GetType();
    /// <summary>
    /// DispId 0 makes this the default member, so a late-bound client that uses the object where a
    /// value is expected gets this string.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    [JetBrains.Annotations.CanBeNull]
    string DisplayString { [System.ComponentModel.Description("The display string for the current object.")] get; }
    /// <summary>
    /// Settable but annotated NotNull, and the InvalidValue annotation pairs a null assignment with
    /// ArgumentNullException, so implementations should reject null rather than store it.
    /// </summary>
    [BriviNex.BaseLib.Testing.InvalidValue(null, typeof(System.ArgumentNullException))]
    [JetBrains.Annotations.NotNull]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
    BriviNex.BaseLib.Collections.Specialized.ExceptionCollection Diagnostics { [System.ComponentModel.Description("Diagnostics information (such as warnings) assembled during the operation.")] get; set; }
    int DiagnosticsCount { [System.ComponentModel.Description("Count of diagnostic information elements assembled during the operation.")] get; }
    [JetBrains.Annotations.NotNull]
    string DiagnosticsSummary { [System.ComponentModel.Description("Textual summary of diagnostics information, one message per line.")] get; }
    /// <summary>
    /// Settable alongside ErrorMessage and Exception, so whoever raises the event can fill in the
    /// error fields; nothing in the interface keeps these fields consistent with one another.
    /// </summary>
    int ErrorCode { [System.ComponentModel.Description("Gets the numerical error code of the error.")] get; set; }
    [JetBrains.Annotations.CanBeNull]
    string ErrorMessage { [System.ComponentModel.Description("Gets or sets a message that describes the current exception.")] get; set; }
    [JetBrains.Annotations.NotNull]
    string ErrorMessageBrief { [System.ComponentModel.Description("The first line of the error message.")] get; }
    [JetBrains.Annotations.CanBeNull]
    System.Exception Exception { [System.ComponentModel.Description("Gets the current exception. Contains null reference when no exception.")] get; set; }
    /// <summary>
    /// Read-only, while the error fields it reports on are settable.
    /// </summary>
    bool Succeeded { [System.ComponentModel.Description("Gets indication whether the operation has succeeded.")] get; }
    /// <summary>
    /// The subscription that produced this notification; as with Diagnostics, the NotNull and
    /// InvalidValue annotations rule out assigning null.
    /// </summary>
    [BriviNex.BaseLib.Testing.InvalidValue(null, typeof(System.ArgumentNullException))]
    [JetBrains.Annotations.NotNull]
    EasyDAItemSubscriptionArguments Arguments { [System.ComponentModel.Description("Holds arguments that were used to subscribe to an item in an OPC-DA server.")] get; set; }
    BriviNex.BaseLib.Data.StatusInfo StatusInfo { [System.ComponentModel.Description("Status information corresponding to the contents of the event arguments.")] get; }
    /// <summary>
    /// May be null, so handlers should test Exception before reading the value, timestamp or
    /// quality from it.
    /// </summary>
    [JetBrains.Annotations.CanBeNull]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAVtq")]
    DAVtq Vtq { [System.ComponentModel.Description("Gets the current (new) DAVtq (value, timestamp and quality) of the OPC item. Null reference when Exception is not null.")] get; set; }
}

}
