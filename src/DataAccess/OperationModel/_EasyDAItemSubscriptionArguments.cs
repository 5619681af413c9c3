/*
 * Declares, for COM and .NET callers, the inputs to an OPC Data Access item subscription: which
 * server, which item and which group parameters, plus an optional caller-defined State object. The
 * three descriptor properties are settable but annotated NotNull. Each of them also carries an
 * InvalidValue annotation that pairs null with ArgumentNullException, so a valid argument object
 * has all three set, while State alone may stay null. The fixed Guid is the identity COM clients
 * bind to.
 */
namespace BriviNex.EasyOpc.DataAccess.OperationModel
{

/// <summary>
/// Holds an OPC server and item descriptor, and OPC group parameters, and possibly a callback method, as arguments to subscription operation.
/// </summary>
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.ComponentModel.Description("Holds an OPC server and item descriptor, and OPC group parameters, and possibly a callback method, as arguments to subscription operation.")]
[System.Runtime.InteropServices.Guid("9745195E-AA4E-4810-9025-2105D6F45DCA")]
[BriviNex.BaseLib.Annotations.MembersFrom(typeof(_DAItemGroupArguments))]
[BriviNex.BaseLib.Annotations.InterfaceKind(BriviNex.BaseLib.Annotations.ComInterfaceKind.DualInterfaceBridging)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyDAItemSubscriptionArguments
{
    /// <summary>
    /// These System.Object members are restated so that COM clients, which see only declared
    /// interface members, can still call them.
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
    /// DispId 0 marks this as the default member for late-bound clients.
    /// </summary>
    [System.Runtime.InteropServices.DispId(0)]
    [JetBrains.Annotations.CanBeNull]
    string DisplayString { [System.ComponentModel.Description("The display string for the current object.")] get; }
    /// <summary>
    /// Typed as object and annotated CanBeNull, so any value, or none, can be attached to the
    /// operation.
    /// </summary>
    [JetBrains.Annotations.CanBeNull]
    object State { [System.ComponentModel.Description("An arbitrary object associated with the operation.")] get; set; }
    /// <summary>
    /// Each descriptor setter should throw ArgumentNullException on null, as the InvalidValue
    /// annotation states, rather than leave the arguments incomplete.
    /// </summary>
    [BriviNex.BaseLib.Testing.InvalidValue(null, typeof(System.ArgumentNullException))]
    [JetBrains.Annotations.NotNull]
    ServerDescriptor ServerDescriptor { [System.ComponentModel.Description("Gets or sets the OPC server descriptor that is an argument to the operation.")] get; set; }
    [BriviNex.BaseLib.Testing.InvalidValue(null, typeof(System.ArgumentNullException))]
    [JetBrains.Annotations.NotNull]
    DAItemDescriptor ItemDescriptor { [System.ComponentModel.Description("Gets or sets the OPC item descriptor that is an argument to the operation.")] get; set; }
    /// <summary>
    /// Also NotNull, with the same null rule as the two descriptors above.
    /// </summary>
    [BriviNex.BaseLib.Testing.InvalidValue(null, typeof(System.ArgumentNullException))]
    [JetBrains.Annotations.NotNull]
    DAGroupParameters GroupParameters { [System.ComponentModel.Description("Gets or sets the OPC group parameters that are an argument to the operation.")] get; set; }
}

}
