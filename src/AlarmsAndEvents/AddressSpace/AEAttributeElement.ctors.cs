using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    partial class AEAttributeElement
    {
        /// <summary>
        /// Initializes a new instance with default property values.
        /// </summary>
        public AEAttributeElement()
            : this(DefaultAttributeId, DefaultDataType, DefaultDescription)
        {
        }

        /// <summary>
        /// Initializes a new instance with the property values of another element.
        /// </summary>
        /// <param name="source">The element to copy.</param>
        public AEAttributeElement([NotNull] AEAttributeElement source)
            : this(source.AttributeId, new VarType(source.DataType), source.Description)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }
    }
}
