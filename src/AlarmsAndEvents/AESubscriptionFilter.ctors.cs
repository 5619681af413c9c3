using System;
using System.Diagnostics.Contracts;
using System.Linq;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    partial class AESubscriptionFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AESubscriptionFilter"/> class with default values: all event
        /// types, all severities, and no restriction on categories, areas and sources.
        /// </summary>
        public AESubscriptionFilter()
            : this(DefaultEventTypes, DefaultCategories, DefaultLowSeverity, DefaultHighSeverity, DefaultAreas, DefaultSources)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AESubscriptionFilter"/> class with the values of another
        /// instance. The event types and the arrays are copied.
        /// </summary>
        /// <param name="source">The object to copy.</param>
        public AESubscriptionFilter([NotNull] AESubscriptionFilter source)
            : this(
                new AEEventType(source.EventTypes),
                (long[]) source.Categories.Clone(),
                source.LowSeverity,
                source.HighSeverity,
                source.Areas.Select(area => new AENodeDescriptor(area)).ToArray(),
                source.Sources.Select(sourceDescriptor => new AENodeDescriptor(sourceDescriptor)).ToArray())
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }

        void _AESubscriptionFilter.SetCategories(ref object[] categoryArray)
        {
            ((_AESubscriptionFilter) this).Categories = categoryArray;
        }

        void _AESubscriptionFilter.SetAreas(ref object[] nodeDescriptorArray)
        {
            ((_AESubscriptionFilter) this).Areas = nodeDescriptorArray;
        }

        void _AESubscriptionFilter.SetSources(ref object[] nodeDescriptorArray)
        {
            ((_AESubscriptionFilter) this).Sources = nodeDescriptorArray;
        }
    }
}
