/*
 * Declares the COM face of exceptions raised by OPC operations. It offers the standard
 * System.Exception members (message, stack trace, help link, source, inner exception, target site,
 * base exception and serialization data) plus an ErrorCode. Unlike the other interfaces alongside
 * it, it is explicitly marked InterfaceIsDual, so it supports both early-bound vtable calls and
 * IDispatch calls. Only HelpLink and Source are writable; every other property is read-only
 * through this interface.
 */
namespace BriviNex.EasyOpc.OperationModel
{

/// <summary>
/// Exceptions arising from OPC operations.
/// </summary>
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.ComponentModel.Description("Exceptions arising from OPC operations.")]
[System.Runtime.InteropServices.Guid("91B32D57-6F70-442B-9C14-94D534BC6D1A")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[BriviNex.BaseLib.Annotations.MembersFrom(typeof(BriviNex.BaseLib.OperationModel._OperationException))]
[BriviNex.BaseLib.Annotations.InterfaceKind(BriviNex.BaseLib.Annotations.ComInterfaceKind.DualInterfaceBridging)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
public interface _OpcException
{
    /// <summary>
    /// COM sees only declared members, so the System.Object members are repeated here.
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
    /// DispId 0 makes this the default value member for late-bound callers.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    [JetBrains.Annotations.CanBeNull]
    string DisplayString { [System.ComponentModel.Description("The display string for the current object.")] get; }
    /// <summary>
    /// Read-only, matching System.Exception, where the message is supplied when the exception is
    /// constructed.
    /// </summary>
    [JetBrains.Annotations.CanBeNull]
    string Message { [System.ComponentModel.Description("Gets a message that describes the current exception.")] get; }
    [JetBrains.Annotations.CanBeNull]
    string StackTrace { [System.ComponentModel.Description("Gets a string representation of the immediate frames on the call stack.")] get; }
    /// <summary>
    /// HelpLink and Source are the only settable members, as on System.Exception.
    /// </summary>
    [JetBrains.Annotations.CanBeNull]
    string HelpLink { [System.ComponentModel.Description("Gets or sets a link to the help file associated with this exception.")] get; set; }
    [JetBrains.Annotations.CanBeNull]
    string Source { [System.ComponentModel.Description("Gets or sets the name of the application or the object that causes the error.")] get; set; }
    /// <summary>
    /// Annotated CanBeNull, because there may be no exception that caused this one.
    /// </summary>
    [JetBrains.Annotations.CanBeNull]
    System.Exception InnerException { [System.ComponentModel.Description("Gets the Exception instance that caused the current exception.")] get; }
    [JetBrains.Annotations.CanBeNull]
    System.Reflection.MethodBase TargetSite { [System.ComponentModel.Description("Gets the method that throws the current exception.")] get; }
    /// <summary>
    /// Declared as a method rather than a property, as on System.Exception, which is why the CA1024
    /// suppression is needed.
    /// </summary>
    [System.ComponentModel.Description("Returns the Exception that is the root cause of one or more subsequent exceptions.")]
    [JetBrains.Annotations.CanBeNull]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    System.Exception GetBaseException();
    /// <summary>
    /// Marked SecurityCritical, so under the .NET security transparency model only critical code
    /// may call it; info must not be null, and StreamingContext is a struct passed by value.
    /// </summary>
    [System.ComponentModel.Description("Sets the SerializationInfo with information about the exception.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SerializationInfo")]
    [System.Security.SecurityCritical]
    [BriviNex.BaseLib.Annotations.VBScriptCompatible(false)]
    void GetObjectData([JetBrains.Annotations.NotNull] System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context);
    /// <summary>
    /// Read-only here, whereas the item-changed event args let ErrorCode be set.
    /// </summary>
    int ErrorCode { [System.ComponentModel.Description("The code of the error, if available.")] get; }
}

}
