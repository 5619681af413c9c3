using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    partial class AECategoryElement
    {
        /// <summary>
        /// Initializes a new instance with default property values.
        /// </summary>
        public AECategoryElement()
            : this(DefaultCategoryId, DefaultDescription, DefaultConditionElements, DefaultAttributeElements)
        {
        }

        /// <summary>
        /// Initializes a new instance with the property values of another element. The element collections are
        /// copied.
        /// </summary>
        /// <param name="source">The element to copy.</param>
        public AECategoryElement([NotNull] AECategoryElement source)
            : this(source.CategoryId, source.Description,
                new AEConditionElementCollection(source.ConditionElements),
                new AEAttributeElementCollection(source.AttributeElements))
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }
    }
}
