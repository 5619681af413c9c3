namespace BriviNex.EasyOpc.Engine
{
#region Using directives

using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion // Using directives

public partial class EasyMachineParameters
{
#region Constructors

    /// <summary>
    /// Initializes a new instance of the class with default values.
    /// </summary>
    public EasyMachineParameters()
    {
        _browseFromRegistry = DefaultBrowseFromRegistry;
        _browseViaCategories = DefaultBrowseViaCategories;
        _executionContext = DefaultExecutionContext;
        _machineReconnectDelay = DefaultMachineReconnectDelay;
        _turnOffActivationSecurity = DefaultTurnOffActivationSecurity;
        _turnOffCallSecurity = DefaultTurnOffCallSecurity;
        _useCustomSecurity = DefaultUseCustomSecurity;
    }

    /// <summary>
    /// Initializes a new instance of the class that is a copy of the given instance.
    /// </summary>
    /// <param name="source">The instance being copied.</param>
    protected EasyMachineParameters([NotNull] EasyMachineParameters source)
        : base(source)
    {
        Contract.Requires<ArgumentNullException>(source != null, "source");
        _browseFromRegistry = source._browseFromRegistry;
        _browseViaCategories = source._browseViaCategories;
        _executionContext = source._executionContext;
        _machineReconnectDelay = source._machineReconnectDelay;
        _turnOffActivationSecurity = source._turnOffActivationSecurity;
        _turnOffCallSecurity = source._turnOffCallSecurity;
        _useCustomSecurity = source._useCustomSecurity;
    }

    /// <summary>
    /// Initializes a new instance of the class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source.</param>
    protected EasyMachineParameters([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
        // Reads back exactly the keys that GetObjectData writes.
        _browseFromRegistry = info.GetBoolean("BrowseFromRegistry");
        _browseViaCategories = info.GetBoolean("BrowseViaCategories");
        _executionContext = info.GetInt64("ExecutionContext");
        _machineReconnectDelay = info.GetInt32("MachineReconnectDelay");
        _turnOffActivationSecurity = info.GetBoolean("TurnOffActivationSecurity");
        _turnOffCallSecurity = info.GetBoolean("TurnOffCallSecurity");
        _useCustomSecurity = info.GetBoolean("UseCustomSecurity");
    }

#endregion // Constructors
} // class EasyMachineParameters
} // namespace BriviNex.EasyOpc.Engine
