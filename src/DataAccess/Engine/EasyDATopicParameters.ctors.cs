using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
    public partial class EasyDATopicParameters
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDATopicParameters"/> class with default values.
        /// </summary>
        public EasyDATopicParameters()
        {
            // All three constructors set these fourteen fields in the same order. A field added in
            // one must be added in the others and in GetObjectData.
            _abandonIntervalMinimum = DefaultAbandonIntervalMinimum;
            _abandonRateMultiplier = DefaultAbandonRateMultiplier;
            _exactManualGroupMatch = DefaultExactManualGroupMatch;
            _fastestAutomaticUpdateRate = DefaultFastestAutomaticUpdateRate;
            _fastestManualUpdateRate = DefaultFastestManualUpdateRate;
            _highestManualPercentDeadband = DefaultHighestManualPercentDeadband;
            _lowestManualPercentDeadband = DefaultLowestManualPercentDeadband;
            _slowdownWeight = DefaultSlowdownWeight;
            _slowestAutomaticUpdateRate = DefaultSlowestAutomaticUpdateRate;
            _slowestManualUpdateRate = DefaultSlowestManualUpdateRate;
            _speedupWeight = DefaultSpeedupWeight;
            _topicRetrialDelay = DefaultTopicRetrialDelay;
            _updateRateNegativeHysteresis = DefaultUpdateRateNegativeHysteresis;
            _updateRatePositiveHysteresis = DefaultUpdateRatePositiveHysteresis;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDATopicParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyDATopicParameters([NotNull] EasyDATopicParameters source)
            : base(source)
        {
            // A null source is refused with ArgumentNullException.
            Contract.Requires<ArgumentNullException>(source != null, "source");
            // These are direct field copies, so no property checks run. Rates, deadbands and
            // weights are taken exactly as the source holds them.
            _abandonIntervalMinimum = source._abandonIntervalMinimum;
            _abandonRateMultiplier = source._abandonRateMultiplier;
            _exactManualGroupMatch = source._exactManualGroupMatch;
            _fastestAutomaticUpdateRate = source._fastestAutomaticUpdateRate;
            _fastestManualUpdateRate = source._fastestManualUpdateRate;
            _highestManualPercentDeadband = source._highestManualPercentDeadband;
            _lowestManualPercentDeadband = source._lowestManualPercentDeadband;
            _slowdownWeight = source._slowdownWeight;
            _slowestAutomaticUpdateRate = source._slowestAutomaticUpdateRate;
            _slowestManualUpdateRate = source._slowestManualUpdateRate;
            _speedupWeight = source._speedupWeight;
            _topicRetrialDelay = source._topicRetrialDelay;
            _updateRateNegativeHysteresis = source._updateRateNegativeHysteresis;
            _updateRatePositiveHysteresis = source._updateRatePositiveHysteresis;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDATopicParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyDATopicParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // A null info is refused with ArgumentNullException.
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _abandonIntervalMinimum = info.GetInt32("AbandonIntervalMinimum");
            // Each Get call names the stored type. The multiplier, weights, deadbands and
            // hysteresis values are Single, ExactManualGroupMatch is Boolean and the rest are
            // Int32.
            _abandonRateMultiplier = info.GetSingle("AbandonRateMultiplier");
            _exactManualGroupMatch = info.GetBoolean("ExactManualGroupMatch");
            // A missing key throws SerializationException, so renaming one breaks reading data
            // written under the old name.
            _fastestAutomaticUpdateRate = info.GetInt32("FastestAutomaticUpdateRate");
            _fastestManualUpdateRate = info.GetInt32("FastestManualUpdateRate");
            _highestManualPercentDeadband = info.GetSingle("HighestManualPercentDeadband");
            _lowestManualPercentDeadband = info.GetSingle("LowestManualPercentDeadband");
            _slowdownWeight = info.GetSingle("SlowdownWeight");
            _slowestAutomaticUpdateRate = info.GetInt32("SlowestAutomaticUpdateRate");
            _slowestManualUpdateRate = info.GetInt32("SlowestManualUpdateRate");
            _speedupWeight = info.GetSingle("SpeedupWeight");
            _topicRetrialDelay = info.GetInt32("TopicRetrialDelay");
            _updateRateNegativeHysteresis = info.GetSingle("UpdateRateNegativeHysteresis");
            _updateRatePositiveHysteresis = info.GetSingle("UpdateRatePositiveHysteresis");
        }

        #endregion // Constructors
    }
}
