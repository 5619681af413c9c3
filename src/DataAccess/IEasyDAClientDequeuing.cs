/*
 * Declares the dequeuing settings of an IEasyDAClient object as two integer properties: a
 * requested capacity for the item-change queue and a polling timeout for that queue. The
 * InvalidValue and ValidValue attributes mark sample values for the capacity: int.MinValue, -1 and
 * 0 are paired with ArgumentOutOfRangeException, while 1 up to int.MaxValue are listed as valid,
 * so zero capacity is excluded. EasyDAClientDequeuingCompositor is named as the interface
 * compositor.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{

#region Interface IEasyDAClientDequeuing

/// <summary>
/// Provides access to dequeuing for IEasyDAClient objects.
/// </summary>
[ComVisible(false)]
[Description("Provides access to dequeuing for IEasyDAClient objects.")]
[InterfaceCompositor(typeof(EasyDAClientDequeuingCompositor))]
#pragma warning disable CA1704 // Identifiers should be spelled correctly
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dequeuing")]
#pragma warning restore CA1704 // Identifiers should be spelled correctly
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyDAClient")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_dequeuing")]
public interface IEasyDAClientDequeuing
{
	#region Properties

    /// <summary>
    /// Requested capacity of the queue for item changes.
    /// </summary>
    [DataMember]
    [Description("Requested capacity of the queue for item changes.")]
    [InvalidValue(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [InvalidValue(0, typeof(System.ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(System.ArgumentOutOfRangeException))]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(int.MaxValue)]
    [PropertyBehavior(true)]
    int ItemChangedQueueCapacityRequest { get; set; }

    /// <summary>
    /// Unlike the capacity request, this timeout has no DataMember, Description, InvalidValue or
    /// ValidValue attributes, so no value range or unit is stated for it; only
    /// PropertyBehavior(true) is shared.
    /// </summary>
    [PropertyBehavior(true)]
    int ItemChangedQueuePollingTimeout { get; set; }

	#endregion
}

#endregion

}
