/*
 * Declares engine-level timing and queue settings: the periods for auto adjustment and garbage
 * collection, the worker sleep delay, and the default size of event queues. The values are exposed
 * as plain ints through a COM-visible dual-bridging interface. The StandardName property can label
 * a recognised combination of these values. No ranges are enforced here.
 */
namespace BriviNex.EasyOpc.Engine
{

/// <summary>
/// Contains parameters that are perpetually shared among all instances of engine objects.
/// </summary>
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(true)]
[System.ComponentModel.Description("Contains parameters that are perpetually shared among all instances of engine objects.")]
[System.Runtime.InteropServices.Guid("E3F3B427-05D2-4552-A4A2-989DC1652C00")]
[BriviNex.BaseLib.Annotations.MembersFrom(typeof(BriviNex.BaseLib._Parameters))]
[BriviNex.BaseLib.Annotations.InterfaceKind(BriviNex.BaseLib.Annotations.ComInterfaceKind.DualInterfaceBridging)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyEngineParameters
{
    /// <summary>
    /// Object members are restated for COM, which exposes only the members an interface declares.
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
    /// The same contract as on the other parameter interfaces: null may be assigned, but the getter
    /// is annotated never to return null.
    /// </summary>
    [JetBrains.Annotations.NotNull]
    string StandardName { [System.ComponentModel.Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [JetBrains.Annotations.CanBeNull] set; }
    /// <summary>
    /// Periods and delays are int milliseconds, so 60000 is one minute and the largest value is
    /// about 24.8 days; the type does not rule out zero or negative values.
    /// </summary>
    int AutoAdjustmentPeriod { [System.ComponentModel.Description("Auto adjustment period. Number of milliseconds.")] get; set; }
    int GarbageCollectionPeriod { [System.ComponentModel.Description("Garbage collection period. Number of milliseconds.")] get; set; }
    int WorkerSleepDelay { [System.ComponentModel.Description("Worker sleep delay. Number of milliseconds.")] get; set; }
    /// <summary>
    /// Unlike its neighbours, this is a count rather than milliseconds, and as an int the interface
    /// does not keep it from being zero or negative.
    /// </summary>
    int DefaultEventQueueSize { [System.ComponentModel.Description("Default event queue size.")] get; set; }
}

}
