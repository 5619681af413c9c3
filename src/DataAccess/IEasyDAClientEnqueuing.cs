using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{

#region Interface IEasyDAClientEnqueuing

/// <summary>
/// Provides access to enqueuing for IEasyDAClient objects.
/// </summary>
[ServiceContract(Namespace = "http://schemas.datacontract.org/2004/07/BriviNex.EasyOpc.DataAccess", SessionMode = SessionMode.Required)]
[ComVisible(false)]
[Description("Provides access to enqueuing for IEasyDAClient objects.")]
[DeliveryRequirements(RequireOrderedDelivery = true)]
[InterfaceCompositor(typeof(EasyDAClientEnqueuingCompositor))]
#pragma warning disable CA1704 // Identifiers should be spelled correctly
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Enqueuing")]
#pragma warning restore CA1704 // Identifiers should be spelled correctly
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyDAClient")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_enqueuing")]
public interface IEasyDAClientEnqueuing
{
	#region Properties

    /// <summary>
    /// Capacity of the event pull queue for item changes.
    /// </summary>
    [DataMember]
    [Description("Capacity of the event pull queue for item changes.")]
    [InvalidValue(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(System.ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(int.MaxValue)]
    [PropertyBehavior(true)]
    int PullItemChangedQueueCapacity { [OperationContract] get; [OperationContract] set; }

	#endregion
}

#endregion

}
