using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
public partial class EasyDAClientHoldPeriods
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyDAClientHoldPeriods"/> class with default values.
    /// </summary>
    public EasyDAClientHoldPeriods()
    {
        _itemDetach = DefaultItemDetach;
        _serverDetach = DefaultServerDetach;
        _topicRead = DefaultTopicRead;
        _topicWrite = DefaultTopicWrite;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyDAClientHoldPeriods"/> class that is a copy of the given instance.
    /// </summary>
    /// <param name="source">The instance being copied.</param>
    protected EasyDAClientHoldPeriods([NotNull] EasyDAClientHoldPeriods source)
        : base(source)
    {
        Contract.Requires<ArgumentNullException>(source != null, "source");
        _itemDetach = source._itemDetach;
        _serverDetach = source._serverDetach;
        _topicRead = source._topicRead;
        _topicWrite = source._topicWrite;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyDAClientHoldPeriods"/> class with serialized data.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
    /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
    protected EasyDAClientHoldPeriods([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
        // Reads back exactly the keys that GetObjectData writes.
        _itemDetach = info.GetInt32("ItemDetach");
        _serverDetach = info.GetInt32("ServerDetach");
        _topicRead = info.GetInt32("TopicRead");
        _topicWrite = info.GetInt32("TopicWrite");
    }

    #endregion // Constructors
}
}
