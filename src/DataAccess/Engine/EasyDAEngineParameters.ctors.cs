using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
    public partial class EasyDAEngineParameters
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAEngineParameters"/> class with default values.
        /// </summary>
        public EasyDAEngineParameters()
        {
            _maxClientAge = DefaultMaxClientAge;
            _maxTopicAge = DefaultMaxTopicAge;
            _clientLruSize = DefaultClientLruSize;
            _topicLruSize = DefaultTopicLruSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAEngineParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyDAEngineParameters([NotNull] EasyDAEngineParameters source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _maxClientAge = source._maxClientAge;
            _maxTopicAge = source._maxTopicAge;
            _clientLruSize = source._clientLruSize;
            _topicLruSize = source._topicLruSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAEngineParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyDAEngineParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _maxClientAge = info.GetInt32("MaxClientAge");
            _maxTopicAge = info.GetInt32("MaxTopicAge");
            _clientLruSize = info.GetInt32("ClientLruSize");
            _topicLruSize = info.GetInt32("TopicLruSize");
        }

        #endregion // Constructors
    }
}
