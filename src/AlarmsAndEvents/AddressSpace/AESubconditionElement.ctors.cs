using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    partial class AESubconditionElement
    {
        /// <summary>
        /// Initializes a new instance with the property values of another element.
        /// </summary>
        /// <param name="source">The element to copy.</param>
        public AESubconditionElement([NotNull] AESubconditionElement source)
            : this(source.Name, source.Definition, source.Severity, source.Description)
        {
            Contract.Requires<ArgumentNullException>(source != null, nameof(source));
        }
    }
}
