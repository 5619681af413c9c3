using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    public partial class EasyAEClientMode
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientMode"/> class with default values.
        /// </summary>
        public EasyAEClientMode()
        {
            _acknowledgerId = DefaultAcknowledgerId;
            _caller = DefaultCaller;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientMode"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyAEClientMode([NotNull] EasyAEClientMode source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _acknowledgerId = source._acknowledgerId;
            _caller = source._caller;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientMode"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyAEClientMode([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _acknowledgerId = info.GetString("AcknowledgerId");
            _caller = info.GetString("Caller");
        }

        #endregion // Constructors
    }
}
