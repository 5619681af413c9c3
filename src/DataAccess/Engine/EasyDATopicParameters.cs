using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;


namespace BriviNex.EasyOpc.DataAccess.Engine
{
    /// <summary>
    /// Contains parameters that influence operations that target a specific OPC item.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("14C5FA83-225D-4606-9EF5-B8310659C232")]
    [ComDefaultInterface(typeof(_EasyDATopicParameters))]
    [Description("Contains parameters that influence operations that target a specific OPC item.")]
    [InstancesAttribute("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDATopicParametersInstances, "
        + "BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyDATopicParameters))]
    [Designable]
    [MembersFrom(typeof(_Parameters))]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [CLSCompliant(true)]
    public partial class EasyDATopicParameters : Parameters, _EasyDATopicParameters, ICloneable, INotifyPropertyChanged
    {
        #region Static elements

        #region Public types

        /// <summary>
        /// The default value for AbandonIntervalMinimum in milliseconds.
        /// </summary>
        public const int DefaultAbandonIntervalMinimum = 50000; // We do not use TimeSpan so that it can be compile-time constant.

        /// <summary>
        /// The default value for the AbandonRateMultiplier.
        /// </summary>
        public const float DefaultAbandonRateMultiplier = 5.0f;

        /// <summary>
        /// The default value for ExactManualGroupMatch property.
        /// </summary>
        public const bool DefaultExactManualGroupMatch = true;

        /// <summary>
        /// The default value for FastestAutomaticUpdateRate in milliseconds.
        /// </summary>
        public const int DefaultFastestAutomaticUpdateRate = 50; // We do not use TimeSpan so that it can be compile-time constant.

        /// <summary>
        /// The default value for FastestManualUpdateRate in milliseconds.
        /// </summary>
        public const int DefaultFastestManualUpdateRate = 20; // We do not use TimeSpan so that it can be compile-time constant.

        /// <summary>
        /// The default value for HighestManualPercentDeadband.
        /// </summary>
        public const float DefaultHighestManualPercentDeadband = 100.0f;

        /// <summary>
        /// The default value for LowestManualPercentDeadband.
        /// </summary>
        public const float DefaultLowestManualPercentDeadband = 0.0f;

        /// <summary>
        /// The default value for SlowdownWeight.
        /// </summary>
        public const float DefaultSlowdownWeight = 1.0f;

        /// <summary>
        /// The default value for SlowestAutomaticUpdateRate in milliseconds.
        /// </summary>
        public const int DefaultSlowestAutomaticUpdateRate = 1800000; // We do not use TimeSpan so that it can be compile-time constant.

        /// <summary>
        /// The default value for SlowestManualUpdateRate in milliseconds.
        /// </summary>
        public const int DefaultSlowestManualUpdateRate = 86400000; // We do not use TimeSpan so that it can be compile-time constant.

        /// <summary>
        /// The default value for SpeedupWeight.
        /// </summary>
        public const float DefaultSpeedupWeight = 2.0f;

        /// <summary>
        /// The default value for TopicRetrialDelay in milliseconds.
        /// </summary>
        public const int DefaultTopicRetrialDelay = 60000; // We do not use TimeSpan so that it can be compile-time constant.

        /// <summary>
        /// The default value for UpdateRateNegativeHysteresis.
        /// </summary>
        public const float DefaultUpdateRateNegativeHysteresis = 29.0f;

        /// <summary>
        /// The default value for UpdateRatePositiveHysteresis.
        /// </summary>
        public const float DefaultUpdateRatePositiveHysteresis = 67.0f;

        #endregion

        #region Static methods

        /// <summary>
        /// Returns new EasyDATopicParameters object with default initial property values.
        /// </summary>
        /// <value>
        /// One EasyDATopicParameters object with default initial property values.
        /// </value>
        [NotNull]
        public static EasyDATopicParameters Default
        {
            get
            {
                EasyDATopicParameters result = new EasyDATopicParameters();
                // Each access builds a new instance, so a caller that changes the returned object
                // does not alter what later callers get.
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Determines whether the specified instances are considered equal.
        /// </summary>
        /// <param name="topicParameters1">The first object to compare.</param>
        /// <param name="topicParameters2">The second object to compare.</param>
        /// <returns>
        /// True if the specified instances are considered equal; otherwise false.
        /// </returns>
        public static bool operator ==([CanBeNull] EasyDATopicParameters topicParameters1,
            [CanBeNull] EasyDATopicParameters topicParameters2)
        {
            // Covers the same instance and both arguments null; in the second case null == null
            // returns true.
            if (ReferenceEquals(topicParameters1, topicParameters2))
            {
                return true;
            }

            // Make sure that the call to Equals() below will not be made on a null reference
            if (ReferenceEquals(topicParameters1, null) || ReferenceEquals(topicParameters2, null))
            {
                return false;
            }
            // Delegate to (possibly overridden) Equals()
            return topicParameters1.Equals(topicParameters2);
        }

        /// <summary>
        /// Determines whether the specified instances are considered unequal.
        /// </summary>
        /// <param name="topicParameters1">The first object to compare.</param>
        /// <param name="topicParameters2">The second object to compare.</param>
        /// <returns>
        /// True if the specified instances are considered unequal; otherwise false.
        /// </returns>
        public static bool operator !=([CanBeNull] EasyDATopicParameters topicParameters1,
            [CanBeNull] EasyDATopicParameters topicParameters2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(topicParameters1 == topicParameters2);
        }

        #endregion

        #endregion

        #region Non-Static Elements

        #region Non-Static Properties, Indexers

        /// <summary>
        /// Hysteresis for abandonment of unused topics. In the observation time equal to the update rate multiplied by
        /// this value, the topic will make sure there are calls in the queue.
        /// Must be greater than or equal to 1.0.
        /// </summary>
        [DataMember]
        [Description("Abandon rate multiplier. Must be greater than or equal to 1.0.")]
        [System.ComponentModel.DefaultValue(DefaultAbandonRateMultiplier)]
        [PropertyBehavior(true)]
        [ValidValue(1.0f)]
        [ValidValue(100.0f)]
        [ValidValue(222222.0f)]
        [ValidValue(3.40282347e38f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0.99999f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float AbandonRateMultiplier
        {
            [DebuggerStepThrough]
            get
            {
                float result = _abandonRateMultiplier;
                Contract.Ensures(!float.IsInfinity(result) && (result >= 1.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // NaN fails value >= 1.0f, so it is rejected along with both infinities, and
                // 0.99999f is rejected too. float.MaxValue is accepted. With the default 5.0 and a
                // 1000 ms update rate, the observation time described above is 5000 ms.
                Contract.Requires<ArgumentOutOfRangeException>(!float.IsInfinity(value) && (value >= 1.0f));
                // Assigning the current value raises no PropertyChanged; only a real change
                // notifies listeners. The other setters follow the same rule.
                if (value != _abandonRateMultiplier)
                {
                    _abandonRateMultiplier = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Minimum interval for abandonment of unused topics.
        /// Number of milliseconds.
        /// </summary>
        [DataMember]
        [Description("Abandon interval minimum. Number of milliseconds.")]
        [System.ComponentModel.DefaultValue(DefaultAbandonIntervalMinimum)]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(-1)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(int.MaxValue)]
        [InvalidValue(int.MinValue, typeof(ArgumentException))]
        [InvalidValue(-4444, typeof(ArgumentException))]
        public int AbandonIntervalMinimum
        {
            [DebuggerStepThrough]
            get
            {
                int result = _abandonIntervalMinimum;
                Contract.Ensures(TimeoutUtilities.IsValidTimeout(result));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // TimeoutUtilities.IsValidTimeout decides the range. The attributes above list -1
                // and 0 as valid, and -4444 and int.MinValue as rejected with ArgumentException
                // rather than the ArgumentOutOfRangeException the other setters use.
                Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(value));
                if (value != _abandonIntervalMinimum)
                {
                    _abandonIntervalMinimum = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the explicit item topic requests must have matching update
        /// rate to be included in a grouped subscription,
        /// or the DA Engine attempts to find a “matching” topic grouped subscription that has a rate equal
        /// or faster than the requested rate. Default value is <c>true</c>.
        /// </summary>
        /// <value>
        /// True if the topic request must match exactly; false to merge neighboring rates into “buckets”.
        /// </value>
        [DataMember]
        [Description("When this setting is on, explicit item subscriptions honor the requested update rate precisely " +
            "(without attempting to merge the neighboring rates into \"buckets\").")]
        [System.ComponentModel.DefaultValue(DefaultExactManualGroupMatch)]
        [PropertyBehavior(true)]
        [ValidValue(true)]
        [ValidValue(false)]
        public bool ExactManualGroupMatch
        {
            [DebuggerStepThrough]
            get { return _exactManualGroupMatch; }
            [DebuggerStepThrough]
            set
            {
                if (value != _exactManualGroupMatch)
                {
                    _exactManualGroupMatch = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the fastest automatic update rate, in milliseconds.
        /// Must be nonzero.
        /// The default value is <b>DefaultFastestAutomaticUpdateRate</b>.
        /// </summary>
        [DataMember]
        [Description("Fastest automatic update rate. Number of milliseconds.")]
        [System.ComponentModel.DefaultValue(DefaultFastestAutomaticUpdateRate)]
        [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(-1)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(int.MaxValue)]
        [InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-4444, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        public int FastestAutomaticUpdateRate
        {
            [DebuggerStepThrough]
            get
            {
                int result = _fastestAutomaticUpdateRate;
                Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(result));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // IsNonzeroTimeout differs from IsValidTimeout by excluding 0. The attributes list
                // -1 as valid and 0 and -4444 as rejected. int.MaxValue is accepted, which is
                // about 24.8 days in milliseconds.
                Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
                if (value != _fastestAutomaticUpdateRate)
                {
                    _fastestAutomaticUpdateRate = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the fastest manual update rate, in milliseconds.
        /// Must be nonzero.
        /// The default value is <b>DefaultFastestManualUpdateRate</b>.
        /// </summary>
        [DataMember]
        [Description("Fastest manual update rate. Number of milliseconds.")]
        [System.ComponentModel.DefaultValue(DefaultFastestManualUpdateRate)]
        [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(-1)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(int.MaxValue)]
        [InvalidValue(-4444, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        public int FastestManualUpdateRate
        {
            [DebuggerStepThrough]
            get
            {
                int result = _fastestManualUpdateRate;
                Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(result));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // Same rule as FastestAutomaticUpdateRate. The default is 20 ms, against 50 ms for
                // the automatic rate.
                Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
                if (value != _fastestManualUpdateRate)
                {
                    _fastestManualUpdateRate = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the highest percent deadband value for manualy specified update rates.
        /// If the application specifies a higher percent deadband, deadband of this value will be used instead.
        /// Value must be between 0.0 and 100.0.
        /// The default value is <b>DefaultHighestManualPercentDeadband</b>.
        /// </summary>
        [DataMember]
        [Description("If your application specifies a percent deadband that is higher than the value " +
            "of this property, the value of this property will be used instead.")]
        [System.ComponentModel.DefaultValue(DefaultHighestManualPercentDeadband)]
        [PropertyBehavior(true)]
        [ValidValue(0.0f)]
        [ValidValue(1.0e-45f)]
        [ValidValue(0.001f)]
        [ValidValue(55.5555f)]
        [ValidValue(99.9999f)]
        [ValidValue(100.0f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0e-45f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(100.001f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(222222, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float HighestManualPercentDeadband
        {
            [DebuggerStepThrough]
            get
            {
                float result = _highestManualPercentDeadband;
                Contract.Ensures((0.0f <= result) && (result <= 100.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // NaN fails both comparisons and is rejected. 1.0e-45f, the smallest positive
                // float, is accepted, and 100.001f is rejected.
                Contract.Requires<ArgumentOutOfRangeException>((0.0f <= value) && (value <= 100.0f));
                if (value != _highestManualPercentDeadband)
                {
                    _highestManualPercentDeadband = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the lowest percent deadband value for manualy specified update rates.
        /// If the application specifies a lower percent deadband, deadband of this value will be used instead.
        /// Value must be between 0.0 and 100.0.
        /// The default value is <b>DefaultLowestManualPercentDeadband</b>.
        /// </summary>
        [DataMember]
        [Description("If your application specifies a percent deadband that is lower than the value " +
            "of this property, the value of this property will be used instead.")]
        [System.ComponentModel.DefaultValue(DefaultLowestManualPercentDeadband)]
        [PropertyBehavior(true)]
        [ValidValue(0.0f)]
        [ValidValue(1.0e-45f)]
        [ValidValue(0.001f)]
        [ValidValue(55.5555f)]
        [ValidValue(99.9999f)]
        [ValidValue(100.0f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0e-45f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(100.001f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(222222, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float LowestManualPercentDeadband
        {
            [DebuggerStepThrough]
            get
            {
                float result = _lowestManualPercentDeadband;
                Contract.Ensures((0.0f <= result) && (result <= 100.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // This value is checked alone. Nothing here compares it with
                // HighestManualPercentDeadband, so a lowest value above the highest one is
                // accepted.
                Contract.Requires<ArgumentOutOfRangeException>((0.0f <= value) && (value <= 100.0f));
                if (value != _lowestManualPercentDeadband)
                {
                    _lowestManualPercentDeadband = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Weight of “speed-up” movements of the Update Rate in the exponential smoothing of the update rate.
        /// Must be greater than or equal to 0.0.
        /// Default value is <see cref="DefaultSpeedupWeight"/>.
        /// </summary>
        /// <remarks>
        /// Increasing the Speed-up Weight, the DA Engine will respond more quickly when the conditions warrant increasing
        /// (faster Update Rate) but it also will be more “twitchy”.
        /// To dampen the speed-up just decrease the Speed-up Weight parameter.
        /// </remarks>
        [DataMember]
        [Description("Speed-up weight. Must be greater than or equal to 0.0.")]
        [System.ComponentModel.DefaultValue(DefaultSpeedupWeight)]
        [PropertyBehavior(true)]
        [ValidValue(0.0f)]
        [ValidValue(1.0e-45f)]
        [ValidValue(100.0f)]
        [ValidValue(222222.0f)]
        [ValidValue(3.40282347e38f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0e-45f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float SpeedupWeight
        {
            [DebuggerStepThrough]
            get
            {
                float result = _speedupWeight;
                Contract.Ensures(!float.IsInfinity(result) && (result >= 0.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // Zero is allowed, unlike AbandonRateMultiplier's floor of 1.0. NaN fails value >=
                // 0.0f and is rejected.
                Contract.Requires<ArgumentOutOfRangeException>(!float.IsInfinity(value) && (value >= 0.0f));
                // -0.0f passes value >= 0.0f but compares equal to a stored 0.0f. In that case the
                // field keeps 0.0f and no event fires.
                if (value != _speedupWeight)
                {
                    _speedupWeight = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Weight of “slow-down” movements of the Update Rate in the exponential smoothing of the update rate.
        /// Must be greater than or equal to 0.0.
        /// Default value is <see cref="DefaultSlowdownWeight"/>.
        /// </summary>
        /// <remarks>
        /// Reducing the Slow-down Weight, the DA Engine will respond more quickly when the conditions warrant slowing
        /// down (slower Update Rate) but it also will be more “twitchy” because the Engine will over-react to
        /// conditions requiring group slow-down.
        /// </remarks>
        [DataMember]
        [Description("Slow-down weight. Must be greater than or equal to 0.0.")]
        [System.ComponentModel.DefaultValue(DefaultSlowdownWeight)]
        [PropertyBehavior(true)]
        [ValidValue(0.0f)]
        [ValidValue(1.0e-45f)]
        [ValidValue(100.0f)]
        [ValidValue(222222.0f)]
        [ValidValue(3.40282347e38f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0e-45f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float SlowdownWeight
        {
            [DebuggerStepThrough]
            get
            {
                float result = _slowdownWeight;
                Contract.Ensures(!float.IsInfinity(result) && (result >= 0.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(!float.IsInfinity(value) && (value >= 0.0f));
                if (value != _slowdownWeight)
                {
                    _slowdownWeight = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the slowest automatic update rate, in milliseconds.
        /// Must be nonzero.
        /// The default value is <b>DefaultSlowestAutomaticUpdateRate</b>.
        /// </summary>
        [DataMember]
        [Description("Slowest automatic update rate. Number of milliseconds.")]
        [System.ComponentModel.DefaultValue(DefaultSlowestAutomaticUpdateRate)]
        [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(-1)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(int.MaxValue)]
        [InvalidValue(-4444, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        public int SlowestAutomaticUpdateRate
        {
            [DebuggerStepThrough]
            get
            {
                int result = _slowestAutomaticUpdateRate;
                Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(result));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // No setter compares a fastest rate with the matching slowest rate, so a slowest
                // value below the fastest one is accepted here.
                Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
                if (value != _slowestAutomaticUpdateRate)
                {
                    _slowestAutomaticUpdateRate = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the slowest manual update rate, in milliseconds.
        /// Must be nonzero.
        /// The default value is <b>DefaultSlowestManualUpdateRate</b>.
        /// </summary>
        [DataMember]
        [Description("Slowest manual update rate. Number of milliseconds.")]
        [System.ComponentModel.DefaultValue(DefaultSlowestManualUpdateRate)]
        [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(-1)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(int.MaxValue)]
        [InvalidValue(-4444, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        public int SlowestManualUpdateRate
        {
            [DebuggerStepThrough]
            get
            {
                int result = _slowestManualUpdateRate;
                Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(result));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // The default 86400000 ms is 24 hours. The automatic counterpart defaults to
                // 1800000 ms, which is 30 minutes.
                Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
                if (value != _slowestManualUpdateRate)
                {
                    _slowestManualUpdateRate = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Negative hysteresis for the update rate. If the lull interval is longer than
        /// the hysteresis multiplied by the current update rate, the topic is moved to a slower group(
        /// or possibly abandoned).
        /// Must be between 0.0 and 100.0. Default value is
        /// <see cref="DefaultUpdateRateNegativeHysteresis"/>.
        /// </summary>
        [DataMember]
        [Description("Hysteresis for negative update rate changes. In percent, between 0.0 and 100.0.")]
        [System.ComponentModel.DefaultValue(DefaultUpdateRateNegativeHysteresis)]
        [PropertyBehavior(true)]
        [ValidValue(0.0f)]
        [ValidValue(1.0e-45f)]
        [ValidValue(0.001f)]
        [ValidValue(55.5555f)]
        [ValidValue(99.9999f)]
        [ValidValue(100.0f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0e-45f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(100.001f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(222222, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float UpdateRateNegativeHysteresis
        {
            [DebuggerStepThrough]
            get
            {
                float result = _updateRateNegativeHysteresis;
                Contract.Ensures((0.0f <= result) && (result <= 100.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // Same 0.0 to 100.0 range as the deadbands. The default is 29.0 here and 67.0 for
                // the positive hysteresis.
                Contract.Requires<ArgumentOutOfRangeException>((0.0f <= value) && (value <= 100.0f));
                if (value != _updateRateNegativeHysteresis)
                {
                    _updateRateNegativeHysteresis = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Positive hysteresis for the update rate. If the frequency of items served is higher than the hysteresis
        /// multiplied by the current update rate, the topic is moved to a faster group.
        /// Must be between 0.0 and 100.0. Default value is <see cref="DefaultUpdateRatePositiveHysteresis"/>.
        /// </summary>
        [DataMember]
        [Description("Hysteresis for positive update rate changes. In percent, between 0.0 and 100.0.")]
        [System.ComponentModel.DefaultValue(DefaultUpdateRatePositiveHysteresis)]
        [PropertyBehavior(true)]
        [ValidValue(0.0f)]
        [ValidValue(1.0e-45f)]
        [ValidValue(0.001f)]
        [ValidValue(55.5555f)]
        [ValidValue(99.9999f)]
        [ValidValue(100.0f)]
        [InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1.0e-45f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(100.001f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(222222, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(3.40282347e38f, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
        public float UpdateRatePositiveHysteresis
        {
            [DebuggerStepThrough]
            get
            {
                float result = _updateRatePositiveHysteresis;
                Contract.Ensures((0.0f <= result) && (result <= 100.0f));
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>((0.0f <= value) && (value <= 100.0f));
                if (value != _updateRatePositiveHysteresis)
                {
                    _updateRatePositiveHysteresis = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Length in milliseconds of a period for a topic to wait for being reestablished by the DA Engine.
        /// Must be greater than or equal to 0.
        /// Default value is <see cref="DefaultTopicRetrialDelay"/>.
        /// </summary>
        [DataMember]
        [Description("Topic retrial delay. Number of milliseconds.")]
        [System.ComponentModel.DefaultValue(DefaultTopicRetrialDelay)]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(int.MaxValue)]
        [InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        public int TopicRetrialDelay
        {
            [DebuggerStepThrough]
            get
            {
                int result = _topicRetrialDelay;
                Contract.Ensures(result >= 0);
                return result;
            }
            [DebuggerStepThrough]
            set
            {
                // This is a plain >= 0 check, not TimeoutUtilities, so -1 is rejected here
                // although AbandonIntervalMinimum accepts it. The default is 60000 ms, one minute.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
                if (value != _topicRetrialDelay)
                {
                    _topicRetrialDelay = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        #region Non-Static Methods

        /// <summary>
        /// Copies the parameters into a target object.
        /// </summary>
        /// <param name="target">Target object.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo([NotNull] EasyDATopicParameters target)
        {
            Contract.Requires<ArgumentNullException>(target != null);
            // Each value goes through the target's setter, so it is validated again, and the
            // target raises PropertyChanged only for properties whose values actually change. No
            // setter relates one property to another, so the order of these assignments cannot
            // make one fail. Only the fourteen properties declared in this class are copied.
            target.AbandonIntervalMinimum = AbandonIntervalMinimum;
            target.AbandonRateMultiplier = AbandonRateMultiplier;
            target.ExactManualGroupMatch = ExactManualGroupMatch;
            target.FastestAutomaticUpdateRate = FastestAutomaticUpdateRate;
            target.FastestManualUpdateRate = FastestManualUpdateRate;
            target.HighestManualPercentDeadband = HighestManualPercentDeadband;
            target.LowestManualPercentDeadband = LowestManualPercentDeadband;
            target.SlowdownWeight = SlowdownWeight;
            target.SlowestAutomaticUpdateRate = SlowestAutomaticUpdateRate;
            target.SlowestManualUpdateRate = SlowestManualUpdateRate;
            target.SpeedupWeight = SpeedupWeight;
            target.TopicRetrialDelay = TopicRetrialDelay;
            target.UpdateRateNegativeHysteresis = UpdateRateNegativeHysteresis;
            target.UpdateRatePositiveHysteresis = UpdateRatePositiveHysteresis;
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// True if obj is an instance of <see cref="EasyDATopicParameters"/> and equals the value of this instance;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Match static type
            if (ReferenceEquals(obj, null) || GetType() != obj.GetType())
            {
                // Comparing exact runtime types keeps equality symmetric: an instance of a derived
                // class never equals a plain instance, whichever side the call starts from. A null
                // obj also returns false here, so the cast below cannot fail.
                return false;
            }
            // Delegate to an overridden specific method
            EasyDATopicParameters other = (EasyDATopicParameters) obj;
            // The static type of other is EasyDATopicParameters, so overload resolution picks the
            // protected Equals(EasyDATopicParameters) below instead of calling this method again.
            // Passing it as object here would recurse without end.
            return Equals(other);
        }

        /// <summary>
        /// Returns an encoding of object instance's current state for use in hashing
        /// algorithms and data structures.
        /// </summary>
        /// <returns>
        /// Encoding of object instance's current state.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash combines every property that Equals compares except
            // LowestManualPercentDeadband. Hashing a subset still gives equal objects equal
            // hashes. Any property added here must also be compared in Equals, or equal objects
            // could hash apart. XOR ignores which field a value came from, so
            // FastestAutomaticUpdateRate 50 with FastestManualUpdateRate 20 hashes the same as
            // those two values swapped; Equals still tells them apart.
            int result = AbandonIntervalMinimum.GetHashCode();
            result ^= AbandonRateMultiplier.GetHashCode();
            {
                bool t = ExactManualGroupMatch;
                result ^= t.GetHashCode();
            }
            result ^= FastestAutomaticUpdateRate.GetHashCode();
            result ^= FastestManualUpdateRate.GetHashCode();
            result ^= HighestManualPercentDeadband.GetHashCode();
            result ^= SlowdownWeight.GetHashCode();
            result ^= SlowestAutomaticUpdateRate.GetHashCode();
            result ^= SlowestManualUpdateRate.GetHashCode();
            result ^= SpeedupWeight.GetHashCode();
            result ^= TopicRetrialDelay.GetHashCode();
            result ^= UpdateRateNegativeHysteresis.GetHashCode();
            result ^= UpdateRatePositiveHysteresis.GetHashCode();
            result ^= 0;
            return result;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Description("Occurs when a property value changes.")]
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Populates a serialization info with the data needed to serialize this object.
        /// </summary>
        /// <param name="info">Serialization info to populate.</param>
        /// <param name="context">Streaming context.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            // This is the non-generic Requires, so with the contracts rewriter a null info reports
            // a contract failure rather than the ArgumentNullException used by the other methods
            // here.
            Contract.Requires(info != null);
            // Call base method
            base.GetObjectData(info, context);

            // Serialize this class's members
            info.AddValue("TopicRetrialDelay", TopicRetrialDelay);
            // SerializationInfo keys values by name, so the order of these AddValue calls is free.
            // Each name string is what the value is looked up by when read back, so renaming one
            // leaves earlier streams holding the value under the old name.
            info.AddValue("UpdateRateNegativeHysteresis", UpdateRateNegativeHysteresis);
            info.AddValue("UpdateRatePositiveHysteresis", UpdateRatePositiveHysteresis);
            info.AddValue("AbandonIntervalMinimum", AbandonIntervalMinimum);
            info.AddValue("AbandonRateMultiplier", AbandonRateMultiplier);
            info.AddValue("SpeedupWeight", SpeedupWeight);
            info.AddValue("SlowdownWeight", SlowdownWeight);
            info.AddValue("FastestAutomaticUpdateRate", FastestAutomaticUpdateRate);
            info.AddValue("SlowestAutomaticUpdateRate", SlowestAutomaticUpdateRate);
            info.AddValue("FastestManualUpdateRate", FastestManualUpdateRate);
            info.AddValue("SlowestManualUpdateRate", SlowestManualUpdateRate);
            info.AddValue("LowestManualPercentDeadband", LowestManualPercentDeadband);
            info.AddValue("HighestManualPercentDeadband", HighestManualPercentDeadband);
            info.AddValue("ExactManualGroupMatch", ExactManualGroupMatch);
        }

        #region _EasyDATopicParameters Members

        string _EasyDATopicParameters.DisplayString
        {
            get
            {
                string result = ToString();
                Contract.Ensures(result != null);
                return result;
            }
        }

        string _EasyDATopicParameters.StandardName
        {
            [DebuggerStepThrough]
            get
            {
                // Both accessors forward to the _Parameters implementation, so this interface and
                // _Parameters report the same StandardName.
                string result = ((_Parameters)this).StandardName;
                Contract.Ensures(result != null);
                return result;
            }
            [DebuggerStepThrough]
            set { ((_Parameters)this).StandardName = value; }
        }

        #endregion

        /// <summary>
        /// Determines whether this instance is equal to another instance.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>
        /// True if other equals the value of this instance; otherwise false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyDATopicParameters other)
        {
            Contract.Requires<ArgumentNullException>(other != null);
            // Floats are compared with ==. The setters reject NaN, so every stored value equals
            // itself and Equals stays reflexive. -0.0f and 0.0f compare equal here.
            bool result =
                other.AbandonIntervalMinimum == AbandonIntervalMinimum &&
                other.AbandonRateMultiplier == AbandonRateMultiplier &&
                other.ExactManualGroupMatch == ExactManualGroupMatch &&
                other.FastestAutomaticUpdateRate == FastestAutomaticUpdateRate &&
                other.FastestManualUpdateRate == FastestManualUpdateRate &&
                other.HighestManualPercentDeadband == HighestManualPercentDeadband &&
                other.LowestManualPercentDeadband == LowestManualPercentDeadband &&
                other.SlowdownWeight == SlowdownWeight &&
                other.SlowestAutomaticUpdateRate == SlowestAutomaticUpdateRate &&
                other.SlowestManualUpdateRate == SlowestManualUpdateRate &&
                other.SpeedupWeight == SpeedupWeight &&
                other.TopicRetrialDelay == TopicRetrialDelay &&
                other.UpdateRateNegativeHysteresis == UpdateRateNegativeHysteresis &&
                other.UpdateRatePositiveHysteresis == UpdateRatePositiveHysteresis;
            return result;
        }

        /// <summary>
        /// Called when a property of this object changes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
        {
            // The null-conditional call reads the delegate once, so a handler removed on another
            // thread between the check and the call cannot cause a NullReferenceException.
            // CallerMemberName fills propertyName with the calling member, so each setter reports
            // its own property name, e.g. "SpeedupWeight".
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Processes XML deserialization of this object.
        /// </summary>
        /// <param name="reader">XML reader being used for the deserialization.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null);
            // Call base method
            base.ReadXmlElement(reader);

            // Values pass through the public setters. An out-of-range number in the XML therefore
            // fails with the same exception as a direct assignment, and PropertyChanged fires for
            // each value that differs from the current one. XmlReader moves forward only, so these
            // reads must stay in the same order as the writes in WriteXmlElement, after the base
            // class has read its own elements.
            AbandonIntervalMinimum = reader.ReadElementContentAsIntWithDefault("AbandonIntervalMinimum", XmlNs, DefaultAbandonIntervalMinimum);
            AbandonRateMultiplier = reader.ReadElementContentAsFloatWithDefault("AbandonRateMultiplier", XmlNs, DefaultAbandonRateMultiplier);
            ExactManualGroupMatch = reader.ReadElementContentAsBooleanWithDefault("ExactManualGroupMatch", XmlNs, DefaultExactManualGroupMatch);
            FastestAutomaticUpdateRate = reader.ReadElementContentAsIntWithDefault("FastestAutomaticUpdateRate", XmlNs, DefaultFastestAutomaticUpdateRate);
            FastestManualUpdateRate = reader.ReadElementContentAsIntWithDefault("FastestManualUpdateRate", XmlNs, DefaultFastestManualUpdateRate);
            HighestManualPercentDeadband = reader.ReadElementContentAsFloatWithDefault("HighestManualPercentDeadband", XmlNs, DefaultHighestManualPercentDeadband);
            LowestManualPercentDeadband = reader.ReadElementContentAsFloatWithDefault("LowestManualPercentDeadband", XmlNs, DefaultLowestManualPercentDeadband);
            SlowdownWeight = reader.ReadElementContentAsFloatWithDefault("SlowdownWeight", XmlNs, DefaultSlowdownWeight);
            SlowestAutomaticUpdateRate = reader.ReadElementContentAsIntWithDefault("SlowestAutomaticUpdateRate", XmlNs, DefaultSlowestAutomaticUpdateRate);
            SlowestManualUpdateRate = reader.ReadElementContentAsIntWithDefault("SlowestManualUpdateRate", XmlNs, DefaultSlowestManualUpdateRate);
            SpeedupWeight = reader.ReadElementContentAsFloatWithDefault("SpeedupWeight", XmlNs, DefaultSpeedupWeight);
            TopicRetrialDelay = reader.ReadElementContentAsIntWithDefault("TopicRetrialDelay", XmlNs, DefaultTopicRetrialDelay);
            UpdateRateNegativeHysteresis = reader.ReadElementContentAsFloatWithDefault("UpdateRateNegativeHysteresis", XmlNs, DefaultUpdateRateNegativeHysteresis);
            UpdateRatePositiveHysteresis = reader.ReadElementContentAsFloatWithDefault("UpdateRatePositiveHysteresis", XmlNs, DefaultUpdateRatePositiveHysteresis);
        }

        /// <summary>
        /// Processes XML serialization of this object.
        /// </summary>
        /// <param name="writer">XML writer being used for the serialization.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            // The base class writes its elements first, then this class writes its own in the
            // order ReadXmlElement reads them back. The reader cannot go back, so reordering one
            // list without the other misreads the data.
            Contract.Requires<ArgumentNullException>(writer != null);
            // Call base method
            base.WriteXmlElement(writer);

            // Serialize this class's members
            writer.WriteElementStringAsIntWithDefault("AbandonIntervalMinimum", XmlNs, AbandonIntervalMinimum, DefaultAbandonIntervalMinimum);
            writer.WriteElementStringAsFloatWithDefault("AbandonRateMultiplier", XmlNs, AbandonRateMultiplier, DefaultAbandonRateMultiplier);
            writer.WriteElementStringAsBooleanWithDefault("ExactManualGroupMatch", XmlNs, ExactManualGroupMatch, DefaultExactManualGroupMatch);
            writer.WriteElementStringAsIntWithDefault("FastestAutomaticUpdateRate", XmlNs, FastestAutomaticUpdateRate, DefaultFastestAutomaticUpdateRate);
            writer.WriteElementStringAsIntWithDefault("FastestManualUpdateRate", XmlNs, FastestManualUpdateRate, DefaultFastestManualUpdateRate);
            writer.WriteElementStringAsFloatWithDefault("HighestManualPercentDeadband", XmlNs, HighestManualPercentDeadband, DefaultHighestManualPercentDeadband);
            writer.WriteElementStringAsFloatWithDefault("LowestManualPercentDeadband", XmlNs, LowestManualPercentDeadband, DefaultLowestManualPercentDeadband);
            writer.WriteElementStringAsFloatWithDefault("SlowdownWeight", XmlNs, SlowdownWeight, DefaultSlowdownWeight);
            writer.WriteElementStringAsIntWithDefault("SlowestAutomaticUpdateRate", XmlNs, SlowestAutomaticUpdateRate, DefaultSlowestAutomaticUpdateRate);
            writer.WriteElementStringAsIntWithDefault("SlowestManualUpdateRate", XmlNs, SlowestManualUpdateRate, DefaultSlowestManualUpdateRate);
            writer.WriteElementStringAsFloatWithDefault("SpeedupWeight", XmlNs, SpeedupWeight, DefaultSpeedupWeight);
            writer.WriteElementStringAsIntWithDefault("TopicRetrialDelay", XmlNs, TopicRetrialDelay, DefaultTopicRetrialDelay);
            writer.WriteElementStringAsFloatWithDefault("UpdateRateNegativeHysteresis", XmlNs, UpdateRateNegativeHysteresis, DefaultUpdateRateNegativeHysteresis);
            writer.WriteElementStringAsFloatWithDefault("UpdateRatePositiveHysteresis", XmlNs, UpdateRatePositiveHysteresis, DefaultUpdateRatePositiveHysteresis);
        }

        #endregion

        /// <summary>
        /// With the Code Contracts rewriter, these invariants are checked on exit from public
        /// members. Every setter enforces at least these ranges before writing its field, so the
        /// invariants hold as long as fields are written only through the setters.
        /// </summary>
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // Call base method
            base.ObjectInvariant();

            Contract.Invariant(TimeoutUtilities.IsValidTimeout(_abandonIntervalMinimum));
            Contract.Invariant(_abandonRateMultiplier >= 1.0f);
            Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_fastestAutomaticUpdateRate));
            Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_fastestManualUpdateRate));
            // The upper bound is the constant DefaultHighestManualPercentDeadband, currently
            // 100.0, while the setters test the literal 100.0f. Changing that constant changes
            // these invariants for all four percentage fields but not the setter checks.
            Contract.Invariant(0.0f <= _highestManualPercentDeadband &&
                _highestManualPercentDeadband <= DefaultHighestManualPercentDeadband);
            Contract.Invariant(0.0f <= _lowestManualPercentDeadband &&
                _lowestManualPercentDeadband <= DefaultHighestManualPercentDeadband);
            Contract.Invariant(_slowdownWeight >= 0.0f);
            Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_slowestAutomaticUpdateRate));
            Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_slowestManualUpdateRate));
            Contract.Invariant(_speedupWeight >= 0.0f);
            Contract.Invariant(_topicRetrialDelay >= 0);
            // The hysteresis fields take the same 100.0 bound through
            // DefaultHighestManualPercentDeadband.
            Contract.Invariant(0.0f <= _updateRateNegativeHysteresis &&
                _updateRateNegativeHysteresis <= DefaultHighestManualPercentDeadband);
            Contract.Invariant(0.0f <= _updateRatePositiveHysteresis &&
                _updateRatePositiveHysteresis <= DefaultHighestManualPercentDeadband);
        }

        private int _abandonIntervalMinimum;
        private float _abandonRateMultiplier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _exactManualGroupMatch;
        private int _fastestAutomaticUpdateRate;
        private int _fastestManualUpdateRate;
        private float _highestManualPercentDeadband;
        private float _lowestManualPercentDeadband;
        private float _slowdownWeight;
        private int _slowestAutomaticUpdateRate;
        private int _slowestManualUpdateRate;
        private float _speedupWeight;
        private int _topicRetrialDelay;
        private float _updateRateNegativeHysteresis;
        private float _updateRatePositiveHysteresis;


        /// <summary>
        /// Returns a newly created instance cloned from this object.
        /// </summary>
        /// <returns>
        /// The cloned copy.
        /// </returns>
        [NotNull]
        private EasyDATopicParameters Clone()
        {
            // The result is a new object, never this one. All fields are value types, so later
            // changes to either instance do not reach the other's fields.
            EasyDATopicParameters result = new EasyDATopicParameters(this);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Returns a newly created instance cloned from this object.
        /// </summary>
        /// <returns>
        /// The cloned copy.
        /// </returns>
        object ICloneable.Clone()
        {
            // Calls the private Clone() above. The explicit ICloneable member cannot be reached by
            // that unqualified name, so this does not call itself.
            object result = Clone();
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Returns type of this object.
        /// </summary>
        Type _EasyDATopicParameters.GetType()
        {
            // Inside this explicit interface member, the unqualified GetType() binds to
            // object.GetType(), because an explicit implementation is reachable only through the
            // interface. There is no recursion, and the result is the runtime type, which may be a
            // derived class.
            Type result = GetType();
            return result;
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                // Reading and writing use this same namespace, so elements written by
                // WriteXmlElement are found by ReadXmlElement.
                string result = this.DataContractStaticNamespace();
                Contract.Ensures(result != null);
                return result;
            }
        }

        #endregion
    }
}
