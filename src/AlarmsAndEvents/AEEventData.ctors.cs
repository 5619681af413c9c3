using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using BriviNex.EasyOpc.DataAccess;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    partial class AEEventData
    {
        /// <summary>
        /// Initializes a new instance with default values.
        /// </summary>
        public AEEventData()
            : this("", DefaultTime, "", DefaultEventType, 0, 0, new AEAttributeValueDictionary(), "", "",
                false, false, false, DefaultQuality, false, DefaultActiveTime, 0, "")
        {
        }

        /// <summary>
        /// Initializes a new instance with the values of another instance. The event type, the attribute values and
        /// the quality are copied.
        /// </summary>
        /// <param name="source">The object to copy.</param>
        public AEEventData([NotNull] AEEventData source)
            : this(
                source.QualifiedSourceName,
                source.Time,
                source.Message,
                new AEEventType(source.EventType),
                source.CategoryId,
                source.Severity,
                new AEAttributeValueDictionary(source.AttributeValues),
                source.ConditionName,
                source.SubconditionName,
                source.Enabled,
                source.Active,
                source.Acknowledged,
                (DAQuality) ((ICloneable) source.Quality).Clone(),
                source.AcknowledgeRequired,
                source.ActiveTime,
                source.Cookie,
                source.ActorId)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }
    }
}
