/*
 * Declares the resiliency settings of an IEasyDAClient object: the PullErrorSpinDelay in
 * milliseconds and a TargetStateLost notification method. As with the dequeuing capacity,
 * int.MinValue, -1 and 0 are marked as out of range for the delay, and 1 through int.MaxValue are
 * listed as valid values.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{

#region Interface IEasyDAClientResiliency

/// <summary>
/// Provides access to resiliency for IEasyDAClient objects.
/// </summary>
[ComVisible(false)]
[Description("Provides access to resiliency for IEasyDAClient objects.")]
[InterfaceCompositor(typeof(EasyDAClientResiliencyCompositor))]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyDAClient")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_Resiliency")]
public interface IEasyDAClientResiliency
{
	#region Properties

    /// <summary>
    /// Pull error spin delay (in milliseconds).
    /// </summary>
    [DataMember]
    [Description("Pull error spin delay (in milliseconds).")]
    [InvalidValue(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [InvalidValue(0, typeof(System.ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(System.ArgumentOutOfRangeException))]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(int.MaxValue)]
    [PropertyBehavior(true)]
    int PullErrorSpinDelay { get; set; }

	#endregion

    #region Methods

    /// <summary>
    /// Takes no arguments and returns nothing, and unlike the IEasyDAClient members it carries no
    /// OperationContract or Description attribute.
    /// </summary>
    void TargetStateLost();

	#endregion
}

#endregion

}
