using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using BriviNex.EasyOpc.Engine;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{

public partial class EasyAESharedParameters
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyAESharedParameters"/> class with default values.
    /// </summary>
    public EasyAESharedParameters()
    {
        // Assigned through the properties, so the change subscriptions follow the nested objects.
        ClientParameters = EasyAEClientParameters.Default;
        EngineParameters = EasyAEEngineParameters.Default;
        MachineParameters = EasyMachineParameters.Default;
        LinkParameters = EasyAELinkParameters.Default;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyAESharedParameters"/> class that is a copy of the given instance.
    /// </summary>
    /// <param name="source">The instance being copied.</param>
    protected EasyAESharedParameters([NotNull] EasyAESharedParameters source)
        : base(source)
    {
        Contract.Requires<ArgumentNullException>(source != null, "source");
        // The copy gets its own cloned nested objects, so later changes to the source do not show
        // in the copy.
        ClientParameters = (EasyAEClientParameters)((ICloneable)source.ClientParameters).Clone();
        EngineParameters = (EasyAEEngineParameters)((ICloneable)source.EngineParameters).Clone();
        MachineParameters = (EasyMachineParameters)((ICloneable)source.MachineParameters).Clone();
        LinkParameters = (EasyAELinkParameters)((ICloneable)source.LinkParameters).Clone();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyAESharedParameters"/> class with serialized data.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
    /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
    protected EasyAESharedParameters([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
        // Reads back exactly the keys that GetObjectData writes.
        ClientParameters = (EasyAEClientParameters)info.GetValue("Client", typeof(EasyAEClientParameters));
        EngineParameters = (EasyAEEngineParameters)info.GetValue("Engine", typeof(EasyAEEngineParameters));
        MachineParameters = (EasyMachineParameters)info.GetValue("Machine", typeof(EasyMachineParameters));
        LinkParameters = (EasyAELinkParameters)info.GetValue("Link", typeof(EasyAELinkParameters));
    }

    #endregion
}

}
