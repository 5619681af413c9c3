using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    public partial class EasyAEClientHoldPeriods
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientHoldPeriods"/> class with default values.
        /// </summary>
        public EasyAEClientHoldPeriods()
        {
            _serverDetach = DefaultServerDetach;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientHoldPeriods"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyAEClientHoldPeriods([NotNull] EasyAEClientHoldPeriods source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _serverDetach = source._serverDetach;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientHoldPeriods"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyAEClientHoldPeriods([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _serverDetach = info.GetInt32("ServerDetach");
        }

        #endregion // Constructors
    }
}
