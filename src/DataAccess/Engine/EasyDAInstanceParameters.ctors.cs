using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
    public partial class EasyDAInstanceParameters
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAInstanceParameters"/> class with default values.
        /// </summary>
        public EasyDAInstanceParameters()
        {
            // Assigned through the properties, so the change subscriptions follow the group objects.
            HoldPeriods = EasyDAClientHoldPeriods.Default;
            Mode = EasyDAClientMode.Default;
            Timeouts = EasyDAClientTimeouts.Default;
            UpdateRates = EasyDAClientUpdateRates.Default;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAInstanceParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyDAInstanceParameters([NotNull] EasyDAInstanceParameters source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            // The copy gets its own cloned groups, so later changes to the source do not show in the copy.
            HoldPeriods = (EasyDAClientHoldPeriods)((ICloneable)source.HoldPeriods).Clone();
            Mode = (EasyDAClientMode)((ICloneable)source.Mode).Clone();
            Timeouts = (EasyDAClientTimeouts)((ICloneable)source.Timeouts).Clone();
            UpdateRates = (EasyDAClientUpdateRates)((ICloneable)source.UpdateRates).Clone();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAInstanceParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyDAInstanceParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            HoldPeriods = (EasyDAClientHoldPeriods)info.GetValue("HoldPeriods", typeof(EasyDAClientHoldPeriods));
            Mode = (EasyDAClientMode)info.GetValue("Mode", typeof(EasyDAClientMode));
            Timeouts = (EasyDAClientTimeouts)info.GetValue("Timeouts", typeof(EasyDAClientTimeouts));
            UpdateRates = (EasyDAClientUpdateRates)info.GetValue("UpdateRates", typeof(EasyDAClientUpdateRates));
        }

        #endregion // Constructors
    }
}
