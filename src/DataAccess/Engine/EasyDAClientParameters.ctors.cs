using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
public partial class EasyDAClientParameters
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EasyDAClientParameters"/> class with default values.
    /// </summary>
    public EasyDAClientParameters()
    {
        _browseNodesChunk = DefaultBrowseNodesChunk;
        _elementNameCaseSensitive = DefaultElementNameCaseSensitive;
        _linkCallbackQueueSize = DefaultLinkCallbackQueueSize;
        _percentDeadbandBucketsPerDecade = DefaultPercentDeadbandBucketsPerDecade;
        _requestQueueSize = DefaultRequestQueueSize;
        _responseQueueSize = DefaultResponseQueueSize;
        _topicProcessingIntervalTimeout = DefaultTopicProcessingIntervalTimeout;
        _topicProcessingTotalTimeout = DefaultTopicProcessingTotalTimeout;
        _topicRetrialPeriod = DefaultTopicRetrialPeriod;
        _updateRateBucketsPerDecade = DefaultUpdateRateBucketsPerDecade;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyDAClientParameters"/> class that is a copy of the given instance.
    /// </summary>
    /// <param name="source">The instance being copied.</param>
    protected EasyDAClientParameters([NotNull] EasyDAClientParameters source)
        : base(source)
    {
        Contract.Requires<ArgumentNullException>(source != null, "source");
        _browseNodesChunk = source._browseNodesChunk;
        _elementNameCaseSensitive = source._elementNameCaseSensitive;
        _linkCallbackQueueSize = source._linkCallbackQueueSize;
        _percentDeadbandBucketsPerDecade = source._percentDeadbandBucketsPerDecade;
        _requestQueueSize = source._requestQueueSize;
        _responseQueueSize = source._responseQueueSize;
        _topicProcessingIntervalTimeout = source._topicProcessingIntervalTimeout;
        _topicProcessingTotalTimeout = source._topicProcessingTotalTimeout;
        _topicRetrialPeriod = source._topicRetrialPeriod;
        _updateRateBucketsPerDecade = source._updateRateBucketsPerDecade;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EasyDAClientParameters"/> class with serialized data.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
    /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
    protected EasyDAClientParameters([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
        // Reads back exactly the keys that GetObjectData writes.
        _browseNodesChunk = info.GetInt32("BrowseNodesChunk");
        _elementNameCaseSensitive = info.GetBoolean("ElementNameCaseSensitive");
        _linkCallbackQueueSize = info.GetInt32("LinkCallbackQueueSize");
        _percentDeadbandBucketsPerDecade = info.GetSingle("PercentDeadbandBucketsPerDecade");
        _requestQueueSize = info.GetInt32("RequestQueueSize");
        _responseQueueSize = info.GetInt32("ResponseQueueSize");
        _topicProcessingIntervalTimeout = info.GetInt32("TopicProcessingIntervalTimeout");
        _topicProcessingTotalTimeout = info.GetInt32("TopicProcessingTotalTimeout");
        _topicRetrialPeriod = info.GetInt32("TopicRetrialPeriod");
        _updateRateBucketsPerDecade = info.GetSingle("UpdateRateBucketsPerDecade");
    }

}
}
