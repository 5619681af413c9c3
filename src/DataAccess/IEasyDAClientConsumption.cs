using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using JetBrains.Annotations;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{

#region Interface IEasyDAClientConsumption

/// <summary>
/// Provides access to consumption for IEasyDAClient objects.
/// </summary>
[ComVisible(false)]
[Description("Provides access to consumption for IEasyDAClient objects.")]
[InterfaceCompositor(typeof(EasyDAClientConsumptionCompositor))]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyDAClient")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_Consumption")]
public interface IEasyDAClientConsumption
{
	#region Properties

    /// <summary>
    /// The client binding used for communication with the provider.
    /// </summary>
    [DataMember]
    [Description("The client binding used for communication with the provider.")]
    [InvalidValue((string)null, typeof(System.ArgumentNullException))]
    [NotNull]
    Binding ClientBinding { get; set; }

    /// <summary>
    /// Connection retrial period (in milliseconds).
    /// </summary>
    [DataMember]
    [Description("Connection retrial period (in milliseconds).")]
    [InvalidValue(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(System.ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(int.MaxValue)]
    [PropertyBehavior(true)]
    int ConnectionRetrialPeriod { get; set; }

	#endregion

	#region Events

    /// <summary>
    /// Raised when the connection is faulted.
    /// </summary>
    event System.EventHandler ConnectionFaulted;

	#endregion
}

#endregion

}
