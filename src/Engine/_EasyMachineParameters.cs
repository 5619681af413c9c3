/*
 * Declares settings for work aimed at a computer rather than at one OPC server, chiefly browsing
 * for servers. It covers which browse sources are allowed, the reconnect delay toward the machine,
 * and the execution context and COM security switches for the OPCEnum object. Its security members
 * mirror those of the per-server client parameters, so the two sets can be tuned separately.
 * Values are taken as given, and no range or consistency rule is enforced at this level.
 */
namespace BriviNex.EasyOpc.Engine
{

/// <summary>
/// Contains parameters related to operations that target a specific computer but not a specific OPC server, such as browsing for OPC servers using various methods.
/// </summary>
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.ComponentModel.Description("Contains parameters related to operations that target a specific computer but not a specific OPC server, such as browsing for OPC servers using various methods.")]
[System.Runtime.InteropServices.Guid("EB7EA73A-4088-4A54-9623-940F76199F9F")]
[BriviNex.BaseLib.Annotations.MembersFrom(typeof(BriviNex.BaseLib._Parameters))]
[BriviNex.BaseLib.Annotations.InterfaceKind(BriviNex.BaseLib.Annotations.ComInterfaceKind.DualInterfaceBridging)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyMachineParameters
{
    /// <summary>
    /// System.Object members are restated so COM callers can reach them through this interface.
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
    /// Annotated to accept null on set yet never to return null on get; the Description gives empty
    /// as the result when no standard name applies.
    /// </summary>
    [JetBrains.Annotations.NotNull]
    string StandardName { [System.ComponentModel.Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [JetBrains.Annotations.CanBeNull] set; }
    /// <summary>
    /// A plain int passed through to COM unchanged; no enum type or range check is imposed here.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    int ExecutionContext { [System.ComponentModel.Description("Indicates execution contexts in which the OPCEnum object is to be run.")] get; set; }
    /// <summary>
    /// Milliseconds stored as an int, so 30000 means thirty seconds and the ceiling is about 24.8
    /// days.
    /// </summary>
    int MachineReconnectDelay { [System.ComponentModel.Description("Machine reconnect delay. Number of milliseconds.")] get; set; }
    /// <summary>
    /// Unlike the other members, this property carries its Description both on the property and on
    /// its getter, and the two strings match.
    /// </summary>
    [System.ComponentModel.Description("Indicates that activation security should be turned off when the OPCEnum object is created.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    bool TurnOffActivationSecurity { [System.ComponentModel.Description("Indicates that activation security should be turned off when the OPCEnum object is created.")] get; set; }
    /// <summary>
    /// Independent of the two turn-off switches; how they combine is left to the implementation.
    /// </summary>
    bool UseCustomSecurity { [System.ComponentModel.Description("Indicates that custom security settings should be used for COM object access.")] get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
    bool TurnOffCallSecurity { [System.ComponentModel.Description("Sets the authentication level for COM object access to None.")] get; set; }
    /// <summary>
    /// BrowseViaCategories and BrowseFromRegistry are separate flags, so either source, both or
    /// neither can be allowed; the interface does not define what happens when both are false.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    bool BrowseViaCategories { [System.ComponentModel.Description("Allows use of OPCEnum object (local or remote) when browsing for OPC servers.")] get; set; }
    bool BrowseFromRegistry { [System.ComponentModel.Description("Allows direct registry access (local or remote) when browsing for OPC servers.")] get; set; }
}

}
