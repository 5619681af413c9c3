using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.DataAccess;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    partial class AEConditionState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AEConditionState"/> class with default values: no
        /// sub-conditions, no attribute values, disabled, inactive and unacknowledged.
        /// </summary>
        public AEConditionState()
            : this(new AESubconditionElementCollection(), new AEAttributeValueDictionary(), null, false, false, false,
                DefaultQuality, DefaultActiveTime, DefaultSubconditionActiveTime, DefaultInactiveTime,
                DefaultAcknowledgeTime, "", "")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AEConditionState"/> class with the property values of another
        /// instance. The collections, the active sub-condition and the quality are copied.
        /// </summary>
        /// <param name="source">The object to copy.</param>
        public AEConditionState([NotNull] AEConditionState source)
            : this(
                new AESubconditionElementCollection(source.SubconditionElements),
                new AEAttributeValueDictionary(source.AttributeValues),
                (source.ActiveSubcondition == null) ? null : new AESubconditionElement(source.ActiveSubcondition),
                source.Enabled,
                source.Active,
                source.Acknowledged,
                (DAQuality) ((ICloneable) source.Quality).Clone(),
                source.ActiveTime,
                source.SubconditionActiveTime,
                source.InactiveTime,
                source.AcknowledgeTime,
                source.AcknowledgerId,
                source.Comment)
        {
            Contract.Requires<ArgumentNullException>(source != null, nameof(source));
        }
    }
}
