using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
    partial class AEAcknowledgeConditionArguments
    {
        /// <summary>
        /// Initializes a new instance with default property values.
        /// </summary>
        public AEAcknowledgeConditionArguments()
        {
            _serverDescriptor = DefaultServerDescriptor;
            _sourceDescriptor = DefaultSourceDescriptor;
            _conditionName = DefaultConditionName;
            _acknowledgerId = DefaultAcknowledgerId;
            _comment = DefaultComment;
        }

        /// <summary>
        /// Initializes a new instance with the property values of another instance. The descriptors are copied; the
        /// state is shared.
        /// </summary>
        /// <param name="source">The object to copy.</param>
        public AEAcknowledgeConditionArguments([NotNull] AEAcknowledgeConditionArguments source)
            : base(source)
        {
            _serverDescriptor = (ServerDescriptor) ((ICloneable) source.ServerDescriptor).Clone();
            _sourceDescriptor = new AENodeDescriptor(source.SourceDescriptor);
            _conditionName = source.ConditionName;
            _activeTime = source.ActiveTime;
            _cookie = source.Cookie;
            _acknowledgerId = source.AcknowledgerId;
            _comment = source.Comment;
        }

        /// <summary>
        /// Deserialization constructor. Reads back the values written by <see cref="GetObjectData"/>.
        /// </summary>
        protected AEAcknowledgeConditionArguments([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info is null)
                throw new ArgumentNullException(nameof(info));

            _serverDescriptor = (ServerDescriptor) info.GetValue("ServerDescriptor", typeof(ServerDescriptor));
            _sourceDescriptor = (AENodeDescriptor) info.GetValue("SourceDescriptor", typeof(AENodeDescriptor));
            _conditionName = info.GetString("ConditionName");
            _activeTime = info.GetDateTime("ActiveTime");
            _cookie = info.GetInt64("Cookie");
            _acknowledgerId = info.GetString("AcknowledgerId");
            _comment = info.GetString("Comment");
        }
    }
}
