using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    public partial class EasyAEAdaptableParameters
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEAdaptableParameters"/> class with default values.
        /// </summary>
        public EasyAEAdaptableParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEAdaptableParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyAEAdaptableParameters([NotNull] EasyAEAdaptableParameters source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEAdaptableParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyAEAdaptableParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
        }

        #endregion // Constructors
    }
}
