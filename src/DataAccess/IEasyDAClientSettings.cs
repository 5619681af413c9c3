using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.ServiceModel;
using JetBrains.Annotations;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.Engine;

namespace BriviNex.EasyOpc.DataAccess
{

#region Interface IEasyDAClientSettings

/// <summary>
/// Provides access to settings for IEasyDAClient objects.
/// </summary>
[ServiceContract(Namespace = "http://schemas.datacontract.org/2004/07/BriviNex.EasyOpc.DataAccess", SessionMode = SessionMode.Required)]
[ComVisible(false)]
[Description("Provides access to settings for IEasyDAClient objects.")]
[DeliveryRequirements(RequireOrderedDelivery = true)]
[InterfaceCompositor(typeof(EasyDAClientSettingsCompositor))]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyDAClient")]
public interface IEasyDAClientSettings
{
	#region Properties

    /// <summary>
    /// Contains parameters that influence the behavior of just this instance of the component.
    /// </summary>
    [Description("Contains parameters that influence the behavior of just this instance of the component.")]
    [InvalidValue((string)null, typeof(System.ArgumentNullException))]
    [NotNull]
    EasyDAInstanceParameters InstanceParameters { [OperationContract] get; [OperationContract] set; }

    /// <summary>
    /// Contains parameters that influence the behavior of the component when it is isolated.
    /// </summary>
    [Description("Contains parameters that influence the behavior of the component when it is isolated.")]
    [InvalidValue((string)null, typeof(System.ArgumentNullException))]
    [NotNull]
    EasyDAAdaptableParameters IsolatedParameters { [OperationContract] get; [OperationContract] set; }

    /// <summary>
    /// Specifies that you wish that the object instance works with an "isolated" connection to the OPC server, i.e. one that is not shared with other instances.
    /// </summary>
    [Description("Specifies that you wish that the object instance works with an \"isolated\" connection to the OPC server, i.e. one that is not shared with other instances.")]
    bool Isolated { [OperationContract] get; [OperationContract] set; }

	#endregion
}

#endregion

}
