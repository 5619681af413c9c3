using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    public partial class EasyAEEngineParameters
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEEngineParameters"/> class with default values.
        /// </summary>
        public EasyAEEngineParameters()
        {
            // The field initializers hold the default values.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEEngineParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyAEEngineParameters([NotNull] EasyAEEngineParameters source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _maxClientAge = source._maxClientAge;
            _clientLruSize = source._clientLruSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEEngineParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyAEEngineParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _maxClientAge = info.GetInt32("MaxClientAge");
            _clientLruSize = info.GetInt32("ClientLruSize");
        }

        #endregion // Constructors
    }
}
