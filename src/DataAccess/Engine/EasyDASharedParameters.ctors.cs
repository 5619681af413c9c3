using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using BriviNex.EasyOpc.Engine;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
public partial class EasyDASharedParameters
{
#region Constructors

/// <summary>Initializes a new instance of the <see cref="EasyDASharedParameters"/> class with default values.</summary>
public EasyDASharedParameters()
{
// Assigned through the properties, so the change subscriptions follow the group objects.
this.ClientParameters = EasyDAClientParameters.Default;
this.EngineParameters = EasyDAEngineParameters.Default;
this.MachineParameters = EasyMachineParameters.Default;
this.TopicParameters = EasyDATopicParameters.Default;
}


/// <summary>Initializes a new instance of the <see cref="EasyDASharedParameters"/> class that is a copy of the given instance.</summary>
/// <param name="source">The instance being copied.</param>
protected EasyDASharedParameters([NotNull] EasyDASharedParameters source)
: base(source)
{
Contract.Requires<ArgumentNullException>(source != null);
// The copy gets its own cloned groups, so later changes to the source do not show in the copy.
this.ClientParameters = (EasyDAClientParameters)((ICloneable)source.ClientParameters).Clone();
this.EngineParameters = (EasyDAEngineParameters)((ICloneable)source.EngineParameters).Clone();
this.MachineParameters = (EasyMachineParameters)((ICloneable)source.MachineParameters).Clone();
this.TopicParameters = (EasyDATopicParameters)((ICloneable)source.TopicParameters).Clone();
}


/// <summary>Initializes a new instance of the <see cref="EasyDASharedParameters"/> class with serialized data.</summary>
/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
protected EasyDASharedParameters([NotNull] SerializationInfo info, StreamingContext context)
: base(info, context)
{
Contract.Requires<ArgumentNullException>(info != null);
// Reads back exactly the keys that GetObjectData writes.
this.ClientParameters = (EasyDAClientParameters)info.GetValue("Client", typeof(EasyDAClientParameters));
this.EngineParameters = (EasyDAEngineParameters)info.GetValue("Engine", typeof(EasyDAEngineParameters));
this.MachineParameters = (EasyMachineParameters)info.GetValue("Machine", typeof(EasyMachineParameters));
this.TopicParameters = (EasyDATopicParameters)info.GetValue("Topic", typeof(EasyDATopicParameters));
}

#endregion
}
} // BriviNex.EasyOpc.DataAccess.Engine
