using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using BriviNex.BaseLib.Browsing;

namespace BriviNex.EasyOpc
{
    partial class NodeDescriptor
    {
        /// <summary>
        /// Initializes a new instance with the property values of another descriptor. The browse path is copied.
        /// </summary>
        /// <param name="nodeDescriptor">The descriptor to copy.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected NodeDescriptor([NotNull] NodeDescriptor nodeDescriptor)
            : this(nodeDescriptor.NodePath, nodeDescriptor.NodeId,
                (nodeDescriptor.BrowsePath == null) ? null : new BrowsePath(nodeDescriptor.BrowsePath))
        {
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor");
        }
    }
}
