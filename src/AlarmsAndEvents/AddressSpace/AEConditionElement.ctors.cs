using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    partial class AEConditionElement
    {
        /// <summary>
        /// Initializes a new instance with default property values.
        /// </summary>
        public AEConditionElement()
            : this(DefaultName, DefaultSubconditionNames)
        {
        }

        /// <summary>
        /// Initializes a new instance with the property values of another element. The array of subcondition
        /// names is copied.
        /// </summary>
        /// <param name="source">The element to copy.</param>
        public AEConditionElement([NotNull] AEConditionElement source)
            : this(source.Name, (string[]) source.SubconditionNames.Clone())
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }

        void _AEConditionElement.SetSubconditionNames(ref string[] value)
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            SubconditionNames = value;
        }
    }
}
