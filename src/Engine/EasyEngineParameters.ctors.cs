namespace BriviNex.EasyOpc.Engine
{

public partial class EasyEngineParameters
{
    //==================================================================================================================
    // Constructors

    /// <summary>
    /// Initializes a new instance of the class with default values.
    /// </summary>
    public EasyEngineParameters()
    {
        _autoAdjustmentPeriod = DefaultAutoAdjustmentPeriod;
        _defaultEventQueueSize = DefaultDefaultEventQueueSize;
        _garbageCollectionPeriod = DefaultGarbageCollectionPeriod;
        _workerSleepDelay = DefaultWorkerSleepDelay;
    }

    /// <summary>
    /// Initializes a new instance of the class that is a copy of the given instance.
    /// </summary>
    /// <param name="source">The instance being copied.</param>
    protected EasyEngineParameters([JetBrains.Annotations.NotNullAttribute] EasyEngineParameters source)
        : base(source)
    {
        System.Diagnostics.Contracts.Contract.Requires<System.ArgumentNullException>((object)source != null, "source");
        _autoAdjustmentPeriod = source._autoAdjustmentPeriod;
        _defaultEventQueueSize = source._defaultEventQueueSize;
        _garbageCollectionPeriod = source._garbageCollectionPeriod;
        _workerSleepDelay = source._workerSleepDelay;
    }

    /// <summary>
    /// Initializes a new instance of the class with serialized data.
    /// </summary>
    /// <param name="info">The object that holds the serialized object data.</param>
    /// <param name="context">The contextual information about the source.</param>
    protected EasyEngineParameters(
        [JetBrains.Annotations.NotNullAttribute] System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
        System.Diagnostics.Contracts.Contract.Requires<System.ArgumentNullException>(info != null, "info");
        // Reads back exactly the keys that GetObjectData writes.
        _garbageCollectionPeriod = info.GetInt32("GarbageCollectionPeriod");
        _autoAdjustmentPeriod = info.GetInt32("AutoAdjustmentPeriod");
        _workerSleepDelay = info.GetInt32("WorkerSleepDelay");
        _defaultEventQueueSize = info.GetInt32("DefaultEventQueueSize");
    }
}

}
