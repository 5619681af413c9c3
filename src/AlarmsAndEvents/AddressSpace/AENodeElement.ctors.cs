using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    partial class AENodeElement
    {
        /// <summary>
        ///   Copy constructor.
        /// </summary>
        /// <param name="source">
        ///   The element to copy.
        /// </param>
        public AENodeElement([NotNull] AENodeElement source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }
    }
}
