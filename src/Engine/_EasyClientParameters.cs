/*
 * Declares the per-server connection settings that client operations use. These cover the
 * reconnect delays after a client failure, a server failure and a server shutdown, the server
 * status-check period, the execution context, and three COM security switches. Delays and periods
 * are plain int milliseconds. The interface only exposes the values; it neither validates their
 * ranges nor enforces any relationship between them.
 */
namespace BriviNex.EasyOpc.Engine
{

/// <summary>
/// Contains parameters that influence operations that target a specific OPC server a whole.
/// </summary>
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.ComponentModel.Description("Contains parameters that influence operations that target a specific OPC server a whole.")]
[System.Runtime.InteropServices.Guid("9883E930-D681-4466-B0FC-3C8D12209B6E")]
[BriviNex.BaseLib.Annotations.MembersFrom(typeof(BriviNex.BaseLib._Parameters))]
[BriviNex.BaseLib.Annotations.InterfaceKind(BriviNex.BaseLib.Annotations.ComInterfaceKind.DualInterfaceBridging)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyClientParameters
{
    /// <summary>
    /// The restated System.Object members keep equality, hashing and type queries callable through
    /// COM.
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
    [System.Runtime.InteropServices.DispId(0)]
    [JetBrains.Annotations.CanBeNull]
    string DisplayString { [System.ComponentModel.Description("The display string for the current object.")] get; }
    /// <summary>
    /// The setter is CanBeNull but the getter is NotNull, so an implementation has to turn a null
    /// assignment into a non-null result, which the Description gives as empty when no standard
    /// name applies.
    /// </summary>
    [JetBrains.Annotations.NotNull]
    string StandardName { [System.ComponentModel.Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [JetBrains.Annotations.CanBeNull] set; }
    /// <summary>
    /// Int milliseconds cap each delay at 2,147,483,647, about 24.8 days; for example, 5000 means
    /// five seconds. The type does not exclude negative values.
    /// </summary>
    int ClientReconnectDelay { [System.ComponentModel.Description("Client reconnect delay. Number of milliseconds.")] get; set; }
    /// <summary>
    /// A plain int rather than an enum, so COM clients pass the raw value; the interface applies no
    /// check to it.
    /// </summary>
    int ExecutionContext { [System.ComponentModel.Description("Indicates execution contexts in which the OPC server object is to be run.")] get; set; }
    int ServerFailedReconnectDelay { [System.ComponentModel.Description("Server failed reconnect delay. Number of milliseconds.")] get; set; }
    int ServerShutdownReconnectDelay { [System.ComponentModel.Description("Server shutdown reconnect delay. Number of milliseconds.")] get; set; }
    int ServerStatusCheckPeriod { [System.ComponentModel.Description("Server status check period. Number of milliseconds.")] get; set; }
    /// <summary>
    /// The three security settings that follow are independent booleans, and nothing at this level
    /// stops a caller from combining them in any way.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
    bool TurnOffActivationSecurity { [System.ComponentModel.Description("Indicates that activation security should be turned off when the OPC server object is created.")] get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
    bool TurnOffCallSecurity { [System.ComponentModel.Description("Sets the authentication level for COM object access to None.")] get; set; }
    bool UseCustomSecurity { [System.ComponentModel.Description("Indicates that custom security settings should be used for COM object access.")] get; set; }
}

}
