/*
 * Holds the tuning values a Data Access client applies to operations on one OPC server: browse
 * chunk size, name case sensitivity, three queue sizes, three topic timing values and two bucket
 * densities. Each value lives in a private field reached only through a property whose setter
 * checks the range, raises a change notification when the value differs, and then runs
 * ObjectInvariant. Equality, hashing, CopyTo, binary serialization and XML read/write all cover
 * the same ten properties, and each first calls the base class for its inherited values. The
 * shared _reentered flag lets ObjectInvariant skip this class's checks while a multi-step update
 * of the same instance is under way.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.Engine;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
/// <summary>
///
/// Contains parameters that influence operations that target a specific OPC server a whole.
///
/// </summary>
[Serializable]
[ClassInterface(ClassInterfaceType.None)]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_EasyDAClientParameters))]
[ComVisible(true)]
[Guid("ECC576D8-A7EC-4485-B4E5-32F927442583")]
[BriviNex.BaseLib.Testing.Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Instances(typeof(EasyDAClientParameters))]
[MembersFrom(typeof(_EasyClientParameters))]
[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
[Description("Contains parameters that influence operations that target a specific OPC server a whole.")]
[BriviNex.BaseLib.Annotations.Designable]
public partial class EasyDAClientParameters
    : EasyClientParameters, _EasyDAClientParameters, ICloneable
{

    #region Constants

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.TopicProcessingIntervalTimeout"/>.
    ///
    /// </summary>
    public const int DefaultTopicProcessingIntervalTimeout = 200;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.TopicProcessingTotalTimeout"/>.
    ///
    /// </summary>
    public const int DefaultTopicProcessingTotalTimeout = 5000;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.PercentDeadbandBucketsPerDecade"/>.
    ///
    /// </summary>
    public const float DefaultPercentDeadbandBucketsPerDecade = 6.0f;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.UpdateRateBucketsPerDecade"/>.
    ///
    /// </summary>
    public const float DefaultUpdateRateBucketsPerDecade = 6.0f;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.LinkCallbackQueueSize"/>.
    ///
    /// </summary>
    public const int DefaultLinkCallbackQueueSize = 2000;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.RequestQueueSize"/> property.
    ///
    /// </summary>
    public const int DefaultRequestQueueSize = 10000;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.ResponseQueueSize"/> property.
    ///
    /// </summary>
    public const int DefaultResponseQueueSize = 50000;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.TopicRetrialPeriod"/> property.
    ///
    /// </summary>
    public const int DefaultTopicRetrialPeriod = 10000;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.ElementNameCaseSensitive"/> property.
    ///
    /// </summary>
    public const bool DefaultElementNameCaseSensitive = false;

    /// <summary>
    ///
    /// Default value for <see cref="EasyDAClientParameters.BrowseNodesChunk"/> property.
    ///
    /// </summary>
    public const int DefaultBrowseNodesChunk = 100;

    #endregion

    #region Private Fields

    /// <summary>
    /// Each field backs the public property of the same name, and in this class they are assigned
    /// only in those setters. The setter contracts and ObjectInvariant therefore keep the integer
    /// sizes at 1 or more and the two bucket densities finite and above zero.
    /// </summary>
    private int _browseNodesChunk;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _elementNameCaseSensitive;
    private int _linkCallbackQueueSize;
    private float _percentDeadbandBucketsPerDecade;
    private int _requestQueueSize;
    private int _responseQueueSize;
    private int _topicProcessingIntervalTimeout;
    private int _topicProcessingTotalTimeout;
    private int _topicRetrialPeriod;
    private float _updateRateBucketsPerDecade;

    /// <summary>
    /// Shared with derived classes. While this flag is true, ObjectInvariant on this instance skips
    /// its own field checks, so values can be changed in several steps without being checked
    /// halfway. Setters, CopyTo and GetObjectData save its old value and put it back rather than
    /// clearing it, so nested updates keep an outer guard in place.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    protected bool _reentered;

    #endregion // Private Fields

    /// <summary>
    /// The ValidValue and InvalidValue attributes list sample inputs for tests. 1 and int.MaxValue
    /// are accepted, while 0 and -1 must raise ArgumentOutOfRangeException, matching the value
    /// &gt;= 1 contract below.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Number of nodes requested in one call when browsing for OPC branches or leaves.")]
    [DefaultValue(DefaultBrowseNodesChunk)]
    public int BrowseNodesChunk
    {
        get
        {
            int result = _browseNodesChunk;
            // The postcondition restates the field invariant for callers: a value read here is
            // always at least 1.
            Contract.Ensures(result >= 1);
            return result;
        }
        set
        {
            // Rejects any chunk size below 1 before any state is touched, so a failed set leaves
            // both the field and the reentrancy flag unchanged.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 1);

            // The old flag value is kept in a local so that a set made during an outer guarded
            // operation returns to that guarded state instead of switching the guard off.
            bool looping = _reentered;
            _reentered = true;

            // Assigning the value the field already holds, for example 100 over 100, changes
            // nothing and raises no PropertyChanged event. Only a real change such as 100 to 50
            // notifies listeners.
            if (value != _browseNodesChunk)
            {
                _browseNodesChunk = value;
                OnPropertyChanged("BrowseNodesChunk");
            }

            // The flag is restored before the invariant runs. A stand-alone set therefore ends
            // with a full check of this class's fields, while a set nested inside a guarded
            // operation leaves that check to the outer caller.
            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    #region Public Properties

    /// <summary>
    /// There is no contract here because both Boolean values are legal. The setter still follows
    /// the same flag, compare, notify and invariant sequence as the numeric properties.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(false)]
    [BriviNex.BaseLib.Testing.ValidValue(true)]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Indicates whether the element names in the OPC server are case sensitive.")]
    [DefaultValue(DefaultElementNameCaseSensitive)]
    public bool ElementNameCaseSensitive
    {
        get
        {
            bool result = _elementNameCaseSensitive;
            return result;
        }
        set
        {
            bool looping = _reentered;
            _reentered = true;

            // Setting false when the field is already false raises no notification. Only a flip
            // from one value to the other calls OnPropertyChanged.
            if (value != _elementNameCaseSensitive)
            {
                _elementNameCaseSensitive = value;
                OnPropertyChanged("ElementNameCaseSensitive");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Unlike BrowseNodesChunk, the test values here also list int.MinValue as invalid. The
    /// accepted range is still every integer from 1 upward.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Size of the internal queue that holds callback data from the OPC server.")]
    [DefaultValue(DefaultLinkCallbackQueueSize)]
    public int LinkCallbackQueueSize
    {
        get
        {
            int result = _linkCallbackQueueSize;
            Contract.Ensures(result >= 1);
            return result;
        }
        set
        {
            // Zero and every negative size fail this contract with ArgumentOutOfRangeException, so
            // the field can never hold an empty queue size.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 1);

            bool looping = _reentered;
            _reentered = true;

            if (value != _linkCallbackQueueSize)
            {
                _linkCallbackQueueSize = value;
                OnPropertyChanged("LinkCallbackQueueSize");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// RefreshProperties.All tells a property grid to redraw every property after this one changes.
    /// The test values accept the smallest positive float (1E-45) and float.MaxValue, and reject
    /// zero, negatives, both infinities and NaN.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(1E-45f)]
    [BriviNex.BaseLib.Testing.ValidValue(100f)]
    [BriviNex.BaseLib.Testing.ValidValue(222222f)]
    [BriviNex.BaseLib.Testing.ValidValue(float.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(float.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1f, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1E-45f, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0.0f, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Number of buckets per decade of percent deadband.")]
    [DefaultValue(DefaultPercentDeadbandBucketsPerDecade)]
    [RefreshProperties(RefreshProperties.All)]
    public float PercentDeadbandBucketsPerDecade
    {
        get
        {
            float result = _percentDeadbandBucketsPerDecade;
            // The getter promises a finite positive value, so callers can divide by it or take
            // logarithms of it without special cases.
            Contract.Ensures(!float.IsInfinity(result) && (result > 0.0f));
            return result;
        }
        set
        {
            // NaN fails because NaN > 0.0f is false. Positive infinity fails through IsInfinity.
            // Negative infinity and -1E-45 fail both tests. So the accepted set is every finite
            // float greater than zero.
            Contract.Requires<ArgumentOutOfRangeException>(!float.IsInfinity(value) && (value > 0.0f));

            bool looping = _reentered;
            _reentered = true;

            // This uses exact float comparison, so 6.0f over 6.0f raises no event. Because the
            // contract above rules out NaN, a stored value always compares equal to itself.
            if (value != _percentDeadbandBucketsPerDecade)
            {
                _percentDeadbandBucketsPerDecade = value;
                OnPropertyChanged("PercentDeadbandBucketsPerDecade");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Accepts any size from 1 to int.MaxValue. The range and the test values match
    /// LinkCallbackQueueSize exactly.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Size of the internal queue that holds requests related to operations on OPC items.")]
    [DefaultValue(DefaultRequestQueueSize)]
    public int RequestQueueSize
    {
        get
        {
            int result = _requestQueueSize;
            Contract.Ensures(result >= 1);
            return result;
        }
        set
        {
            // A value of 0 or below fails here before the reentrancy flag is changed.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 1);

            bool looping = _reentered;
            _reentered = true;

            if (value != _requestQueueSize)
            {
                _requestQueueSize = value;
                OnPropertyChanged("RequestQueueSize");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Same range rule as RequestQueueSize, applied to the response queue size. Each of the two
    /// queue sizes is checked and stored separately.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Size of the internal queue that holds responses related to operations on OPC items.")]
    [DefaultValue(DefaultResponseQueueSize)]
    public int ResponseQueueSize
    {
        get
        {
            int result = _responseQueueSize;
            Contract.Ensures(result >= 1);
            return result;
        }
        set
        {
            // Rejects 0 and negatives with ArgumentOutOfRangeException. A value of 1 is the
            // smallest queue size accepted.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 1);

            bool looping = _reentered;
            _reentered = true;

            if (value != _responseQueueSize)
            {
                _responseQueueSize = value;
                OnPropertyChanged("ResponseQueueSize");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Milliseconds. The range is decided by TimeoutUtilities.IsNonzeroTimeout rather than a plain
    /// comparison. The test values show -1 accepted and 0 and int.MinValue rejected, so this
    /// property accepts one negative value, unlike the plain positive ranges elsewhere.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(-1)]
    [BriviNex.BaseLib.Testing.ValidValue(1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [Description("Topic processing interval timeout. Number of milliseconds.")]
    [DefaultValue(DefaultTopicProcessingIntervalTimeout)]
    public int TopicProcessingIntervalTimeout
    {
        get
        {
            int result = _topicProcessingIntervalTimeout;
            Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(result));
            return result;
        }
        set
        {
            // The setter's range test and the getter's postcondition use the same helper. Any
            // value the helper accepts can therefore be stored and later read back without
            // breaking the getter contract.
            Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));

            bool looping = _reentered;
            _reentered = true;

            if (value != _topicProcessingIntervalTimeout)
            {
                _topicProcessingIntervalTimeout = value;
                OnPropertyChanged("TopicProcessingIntervalTimeout");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Milliseconds, with a plain value &gt; 0 rule. Unlike TopicProcessingIntervalTimeout, -1 is
    /// listed as invalid here, so this total must be a concrete positive number such as the default
    /// 5000.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(+1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [Description("Topic processing total timeout. Number of milliseconds.")]
    [DefaultValue(DefaultTopicProcessingTotalTimeout)]
    public int TopicProcessingTotalTimeout
    {
        get
        {
            int result = _topicProcessingTotalTimeout;
            Contract.Ensures(result > 0);
            return result;
        }
        set
        {
            // For example, 1 and int.MaxValue pass, while 0, -1 and int.MinValue raise
            // ArgumentOutOfRangeException.
            Contract.Requires<ArgumentOutOfRangeException>(value > 0);

            bool looping = _reentered;
            _reentered = true;

            if (value != _topicProcessingTotalTimeout)
            {
                _topicProcessingTotalTimeout = value;
                OnPropertyChanged("TopicProcessingTotalTimeout");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Milliseconds, checked with the same IsNonzeroTimeout helper as the interval timeout. Its
    /// test values likewise accept -1 and reject 0. The design-time editor named here differs from
    /// the one used by the two timeout properties.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(-1)]
    [BriviNex.BaseLib.Testing.ValidValue(1)]
    [BriviNex.BaseLib.Testing.ValidValue(2222)]
    [BriviNex.BaseLib.Testing.ValidValue(33333333)]
    [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [Description("Topic retrial period. Number of milliseconds.")]
    [DefaultValue(DefaultTopicRetrialPeriod)]
    public int TopicRetrialPeriod
    {
        get
        {
            int result = _topicRetrialPeriod;
            Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(result));
            return result;
        }
        set
        {
            // The same helper guards the getter postcondition and the invariant for this field, so
            // setter, getter and ObjectInvariant all agree on one range.
            Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));

            bool looping = _reentered;
            _reentered = true;

            if (value != _topicRetrialPeriod)
            {
                _topicRetrialPeriod = value;
                OnPropertyChanged("TopicRetrialPeriod");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// This bucket density has the same finite, strictly positive float rule and test values as
    /// PercentDeadbandBucketsPerDecade. Both are also marked to refresh the whole property grid
    /// when changed.
    /// </summary>
    [BriviNex.BaseLib.Testing.ValidValue(1E-45f)]
    [BriviNex.BaseLib.Testing.ValidValue(100f)]
    [BriviNex.BaseLib.Testing.ValidValue(222222f)]
    [BriviNex.BaseLib.Testing.ValidValue(float.MaxValue)]
    [BriviNex.BaseLib.Testing.InvalidValue(float.NaN, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(float.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(float.MinValue, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1f, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(- 1E-45f, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(0.0f, typeof(ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValue(float.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [DataMember]
    [Description("Number of buckets per decade of update rate.")]
    [DefaultValue(DefaultUpdateRateBucketsPerDecade)]
    [RefreshProperties(RefreshProperties.All)]
    public float UpdateRateBucketsPerDecade
    {
        get
        {
            float result = _updateRateBucketsPerDecade;
            Contract.Ensures(!float.IsInfinity(result) && (result > 0.0f));
            return result;
        }
        set
        {
            // NaN, zero, negatives and both infinities are rejected. For example, 0.5f is accepted
            // and -0.5f is not.
            Contract.Requires<ArgumentOutOfRangeException>(!float.IsInfinity(value) && (value > 0.0f));

            bool looping = _reentered;
            _reentered = true;

            if (value != _updateRateBucketsPerDecade)
            {
                _updateRateBucketsPerDecade = value;
                OnPropertyChanged("UpdateRateBucketsPerDecade");
            }

            _reentered = looping;

            // Internal invariant method call recommended by Code Contract documentation.
            ObjectInvariant();
        }
    }

    #endregion // Public Properties

    /// <summary>
    ///  The default parameters.
    /// </summary>
    [NotNull]
    public static EasyDAClientParameters Default
    {
        get
        {
            // A new object is created on every read. A caller that changes the instance it got
            // back does not affect what later reads of Default return.
            EasyDAClientParameters result = new EasyDAClientParameters();
            Contract.Ensures(result != null);
            return result;
        }
    }

    /// <summary>
    ///  Determines whether two instances of <see cref="EasyDAClientParameters"/> are equal.
    /// </summary>
    public static bool operator ==([CanBeNull] EasyDAClientParameters clientParameters1, [CanBeNull] EasyDAClientParameters clientParameters2)
    {
        bool result;
        // ReferenceEquals and the object casts below compare references directly. Calling == on
        // the typed parameters would call this same operator again. Two nulls are equal, a null
        // and a non-null are not, and only two non-null operands reach Equals.
        if (ReferenceEquals(clientParameters1, clientParameters2))
            result = true; // returns true also if both are null
        else if (((object)clientParameters1 == null) || ((object)clientParameters2 == null))
            result = false;
        else
            result = clientParameters1.Equals(clientParameters2);
        return result;
    }

    /// <summary>
    ///  Determines whether two instances of <see cref="EasyDAClientParameters"/> are not equal.
    /// </summary>
    public static bool operator !=([CanBeNull] EasyDAClientParameters clientParameters1, [CanBeNull] EasyDAClientParameters clientParameters2)
    {
        // Defined as the exact negation of the == operator above, so the two operators can never
        // disagree.
        bool result = !(clientParameters1 == clientParameters2);
        return result;
    }

    /// <summary>
    ///  Determines whether the specified <see cref="EasyDAClientParameters"/> is equal to this instance.
    /// </summary>
    /// <param name="clientParameters">
    ///  The other instance to compare to.
    /// </param>
    /// <returns>
    ///  True if the specified <see cref="EasyDAClientParameters"/> is equal to this instance; otherwise, False.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
    protected bool Equals([NotNull] EasyDAClientParameters clientParameters)
    {
        // Protected typed overload used by Equals(object). It is only reached with a non-null
        // argument because the public override checks for null first.
        Contract.Requires<ArgumentNullException>(clientParameters != null, "clientParameters");

        // The base values are compared first, and && stops at the first mismatch. The ten
        // comparisons cover the same properties that CopyTo, GetObjectData and the XML methods
        // handle. The final true only lets every line end the same way and does not change the
        // result.
        bool result =
            base.Equals(clientParameters) &&

            (clientParameters.BrowseNodesChunk == BrowseNodesChunk) &&
            (clientParameters.ElementNameCaseSensitive == ElementNameCaseSensitive) &&
            (clientParameters.LinkCallbackQueueSize == LinkCallbackQueueSize) &&
            (clientParameters.PercentDeadbandBucketsPerDecade == PercentDeadbandBucketsPerDecade) &&
            (clientParameters.RequestQueueSize == RequestQueueSize) &&
            (clientParameters.ResponseQueueSize == ResponseQueueSize) &&
            (clientParameters.TopicProcessingIntervalTimeout == TopicProcessingIntervalTimeout) &&
            (clientParameters.TopicProcessingTotalTimeout == TopicProcessingTotalTimeout) &&
            (clientParameters.TopicRetrialPeriod == TopicRetrialPeriod) &&
            (clientParameters.UpdateRateBucketsPerDecade == UpdateRateBucketsPerDecade) &&
            true;

        return result;
    }

    /// <summary>
    ///  Determines whether the specified <see cref="Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">
    ///  The <see cref="Object"/> to compare with the current <see cref="Object"/>.
    /// </param>
    /// <returns>
    ///  True if the specified <see cref="Object"/> is equal to the current <see cref="Object"/>; otherwise, False.
    /// </returns>
    public override bool Equals(object obj)
    {
        bool result;
        // Requires the exact same runtime type, not just a compatible one. An instance of a
        // derived class is therefore never equal to a plain EasyDAClientParameters, even with
        // identical values, and this keeps equality symmetric.
        if ((obj == null) || (GetType() != obj.GetType()))
            result = false;
        else
            result = Equals((EasyDAClientParameters)obj);
        return result;
    }

    /// <summary>
    ///  Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    ///  The resulting hashCode.
    /// </returns>
    public override int GetHashCode()
    {
        // Combines the base hash with every property that Equals compares, using XOR. Two
        // instances that are equal therefore give equal hashes. The trailing ^ 0 leaves the value
        // unchanged.
        int result =
            base.GetHashCode() ^
            BrowseNodesChunk.GetHashCode() ^
            ElementNameCaseSensitive.GetHashCode() ^
            LinkCallbackQueueSize.GetHashCode() ^
            PercentDeadbandBucketsPerDecade.GetHashCode() ^
            RequestQueueSize.GetHashCode() ^
            ResponseQueueSize.GetHashCode() ^
            TopicProcessingIntervalTimeout.GetHashCode() ^
            TopicProcessingTotalTimeout.GetHashCode() ^
            TopicRetrialPeriod.GetHashCode() ^
            UpdateRateBucketsPerDecade.GetHashCode() ^
            0;
        return result;
    }

    #region ICloneable Members

    /// <summary>Creates a new object that is a copy of the current instance.</summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    object ICloneable.Clone()
    {
        // The explicit interface method passes the call to the private typed Clone. A caller using
        // ICloneable receives an object that can be cast back to EasyDAClientParameters.
        object result = Clone();
        Contract.Ensures(result != null);
        return result;
    }

    #endregion

    /// <summary>
    ///  Copies the property values from the current instance to the target.
    /// </summary>
    /// <param name="target">
    ///  Target instance.
    /// </param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void CopyTo([NotNull] EasyDAClientParameters target)
    {
        // A null target fails here with ArgumentNullException, before the reentrancy flag on this
        // instance is touched.
        Contract.Requires<ArgumentNullException>(target != null, "target");

        // This guard only affects this source instance, so any ObjectInvariant call on it during
        // the base copy skips this class's checks. The target has its own flag, and each of its
        // setters runs normally.
        bool looping = _reentered;
        _reentered = true;

        // The base values are copied first, then the ten properties here. Each target assignment
        // goes through the target's setter, so it is range-checked and raises PropertyChanged on
        // the target only for values that actually differ.
        base.CopyTo(target);
        target.BrowseNodesChunk = BrowseNodesChunk;
        target.ElementNameCaseSensitive = ElementNameCaseSensitive;
        target.LinkCallbackQueueSize = LinkCallbackQueueSize;
        target.PercentDeadbandBucketsPerDecade = PercentDeadbandBucketsPerDecade;
        target.RequestQueueSize = RequestQueueSize;
        target.ResponseQueueSize = ResponseQueueSize;
        target.TopicProcessingIntervalTimeout = TopicProcessingIntervalTimeout;
        target.TopicProcessingTotalTimeout = TopicProcessingTotalTimeout;
        target.TopicRetrialPeriod = TopicRetrialPeriod;
        target.UpdateRateBucketsPerDecade = UpdateRateBucketsPerDecade;

        // The flag is restored before the invariant runs. This instance is then checked once after
        // the whole copy rather than after every step.
        _reentered = looping;
        ObjectInvariant();
    }

    /// <summary>
    ///  Populates a <see cref="SerializationInfo"/> with the data needed to serialize the object.
    /// </summary>
    /// <param name="info">
    ///  The <see cref="SerializationInfo"/> to populate with data.
    /// </param>
    /// <param name="context">
    ///  The destination for this serialization.
    /// </param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // A null info is rejected with ArgumentNullException before any values are written.
        Contract.Requires<ArgumentNullException>(info != null, "info");
        Contract.Requires(info != null);

        // ObjectInvariant on this instance is suspended while the base class and the lines below
        // read the properties.
        bool looping = _reentered;
        _reentered = true;

        // The base values are written first. The ten entries below are added under their property
        // names, so their order does not matter to SerializationInfo.
        base.GetObjectData(info, context);

        // Each entry key is the property name. Renaming a key here without matching the code that
        // reads it back would break that value when the object is deserialized.
        info.AddValue("TopicProcessingIntervalTimeout", TopicProcessingIntervalTimeout);
        info.AddValue("TopicProcessingTotalTimeout", TopicProcessingTotalTimeout);
        info.AddValue("PercentDeadbandBucketsPerDecade", PercentDeadbandBucketsPerDecade);
        info.AddValue("UpdateRateBucketsPerDecade", UpdateRateBucketsPerDecade);
        info.AddValue("ElementNameCaseSensitive", ElementNameCaseSensitive);
        info.AddValue("RequestQueueSize", RequestQueueSize);
        info.AddValue("LinkCallbackQueueSize", LinkCallbackQueueSize);
        info.AddValue("ResponseQueueSize", ResponseQueueSize);
        info.AddValue("BrowseNodesChunk", BrowseNodesChunk);
        info.AddValue("TopicRetrialPeriod", TopicRetrialPeriod);

        _reentered = looping;
        ObjectInvariant();
    }


    #region _EasyDAClientParameters Members

    /// <summary>Contains the same as the result of <see cref="Object.ToString"/> method.</summary>
    string _EasyDAClientParameters.DisplayString =>
        ToString();

    /// <summary>Gets or sets the standard name.</summary>
    string _EasyDAClientParameters.StandardName
    {
        // StandardName is forwarded through the BriviNex.BaseLib._Parameters interface, so both
        // interface views read and write the same value.
        get { return ((BriviNex.BaseLib._Parameters)this).StandardName; }
        set { ((BriviNex.BaseLib._Parameters)this).StandardName = value; }
    }

    [Description("Indicates execution contexts in which the OPC server object is to be run.")]
    int _EasyDAClientParameters.ExecutionContext
    {
        // The COM-visible ExecutionContext passes through the base client-parameters interface, so
        // this class keeps no separate copy of it.
        get { return ((_EasyClientParameters)this).ExecutionContext; }
        set { ((_EasyClientParameters)this).ExecutionContext = value; }
    }

    Type _EasyDAClientParameters.GetType()
    {
        // Exposes the runtime type through the COM interface. base.GetType() still returns the
        // actual runtime type of the object, not the base type.
        Type result = base.GetType();
        return result;
    }

    #endregion

    #region Private Properties

    [NotNull]
    private string XmlNs
    {
        get
        {
            // The namespace is fetched from ObjectUtilities on every access. Both ReadXmlElement
            // and WriteXmlElement use it, so reading and writing always refer to the same
            // namespace.
            string result = ObjectUtilities.DataContractStaticNamespace<EasyDAClientParameters>(this);
            Contract.Ensures(result != null);
            return result;
        }
    }

    #endregion // Private Properties

    /// <summary>
    ///  Returns a copy of the current instance.
    /// </summary>
    /// <returns>
    ///  The cloned object.
    /// </returns>
    [NotNull]
    private EasyDAClientParameters Clone()
    {
        // Builds the copy through the constructor that takes this instance. The contract below
        // guarantees that a non-null result reaches the ICloneable caller.
        EasyDAClientParameters result = new EasyDAClientParameters(this);
        Contract.Ensures(result != null);
        return result;
    }

    /// <summary>
    ///  Reads the type-specific fields from an Xml reader.  
    /// </summary>
    /// <param name="reader">Input XML reader.</param>
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        // The base class reads its elements first. XmlReader moves forward only, so the base
        // reading before the derived elements must match the order in which WriteXmlElement writes
        // them.
        base.ReadXmlElement(reader);

        // The elements are read in the same sequence that WriteXmlElement writes them, and the two
        // lists must stay aligned. Each value is assigned through its setter, so an element
        // holding 0 for BrowseNodesChunk is rejected by the setter contract instead of reaching
        // the field.
        BrowseNodesChunk = reader.ReadElementContentAsIntWithDefault("BrowseNodesChunk", XmlNs, DefaultBrowseNodesChunk);
        ElementNameCaseSensitive = reader.ReadElementContentAsBooleanWithDefault("ElementNameCaseSensitive", XmlNs, DefaultElementNameCaseSensitive);
        PercentDeadbandBucketsPerDecade = reader.ReadElementContentAsFloatWithDefault("PercentDeadbandBucketsPerDecade", XmlNs, DefaultPercentDeadbandBucketsPerDecade);
        LinkCallbackQueueSize = reader.ReadElementContentAsIntWithDefault("LinkCallbackQueueSize", XmlNs, DefaultLinkCallbackQueueSize);
        RequestQueueSize = reader.ReadElementContentAsIntWithDefault("RequestQueueSize", XmlNs, DefaultRequestQueueSize);
        ResponseQueueSize = reader.ReadElementContentAsIntWithDefault("ResponseQueueSize", XmlNs, DefaultResponseQueueSize);
        TopicProcessingIntervalTimeout = reader.ReadElementContentAsIntWithDefault("TopicProcessingIntervalTimeout", XmlNs, DefaultTopicProcessingIntervalTimeout);
        TopicProcessingTotalTimeout = reader.ReadElementContentAsIntWithDefault("TopicProcessingTotalTimeout", XmlNs, DefaultTopicProcessingTotalTimeout);
        TopicRetrialPeriod = reader.ReadElementContentAsIntWithDefault("TopicRetrialPeriod", XmlNs, DefaultTopicRetrialPeriod);
        UpdateRateBucketsPerDecade = reader.ReadElementContentAsFloatWithDefault("UpdateRateBucketsPerDecade", XmlNs, DefaultUpdateRateBucketsPerDecade);
    }

    /// <summary>
    ///  Writes the type-specific fields to an Xml writer.
    /// </summary>
    /// <param name="writer">Output XML writer.</param>
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");
        
        // The base class writes its elements first, matching the order in which ReadXmlElement
        // reads them back.
        base.WriteXmlElement(writer);

        // Each call receives both the current value and its Default constant. The write order here
        // is the one ReadXmlElement relies on.
        writer.WriteElementStringAsIntWithDefault("BrowseNodesChunk", XmlNs, BrowseNodesChunk, DefaultBrowseNodesChunk);
        writer.WriteElementStringAsBooleanWithDefault("ElementNameCaseSensitive", XmlNs, ElementNameCaseSensitive, DefaultElementNameCaseSensitive);
        writer.WriteElementStringAsFloatWithDefault("PercentDeadbandBucketsPerDecade", XmlNs, PercentDeadbandBucketsPerDecade, DefaultPercentDeadbandBucketsPerDecade);
        writer.WriteElementStringAsIntWithDefault("LinkCallbackQueueSize", XmlNs, LinkCallbackQueueSize, DefaultLinkCallbackQueueSize);
        writer.WriteElementStringAsIntWithDefault("RequestQueueSize", XmlNs, RequestQueueSize, DefaultRequestQueueSize);
        writer.WriteElementStringAsIntWithDefault("ResponseQueueSize", XmlNs, ResponseQueueSize, DefaultResponseQueueSize);
        writer.WriteElementStringAsIntWithDefault("TopicProcessingIntervalTimeout", XmlNs, TopicProcessingIntervalTimeout, DefaultTopicProcessingIntervalTimeout);
        writer.WriteElementStringAsIntWithDefault("TopicProcessingTotalTimeout", XmlNs, TopicProcessingTotalTimeout, DefaultTopicProcessingTotalTimeout);
        writer.WriteElementStringAsIntWithDefault("TopicRetrialPeriod", XmlNs, TopicRetrialPeriod, DefaultTopicRetrialPeriod);
        writer.WriteElementStringAsFloatWithDefault("UpdateRateBucketsPerDecade", XmlNs, UpdateRateBucketsPerDecade, DefaultUpdateRateBucketsPerDecade);
    }

    #region Invariant

    /// <summary>
    ///  Defines invariants that always hold for this class.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // The base checks run every time, even when this class's own checks are skipped because
        // _reentered is set.
        base.ObjectInvariant();

        // The checks below run only when no guarded operation is under way on this instance. A
        // call made from a setter nested inside CopyTo or GetObjectData, or from the checks
        // themselves, does nothing here.
        if (!_reentered)
        {
            // The flag is set before checking, so any property access that leads back into
            // ObjectInvariant during the checks cannot start a second round of checks.
            _reentered = true;
            try
            {
                Contract.Invariant(_browseNodesChunk >= 1);
                Contract.Invariant(_linkCallbackQueueSize >= 1);
                Contract.Invariant(_percentDeadbandBucketsPerDecade > 0.0f);
                Contract.Invariant(_requestQueueSize >= 1);
                Contract.Invariant(_responseQueueSize >= 1);
                // The interval timeout is checked with TimeoutUtilities.IsValidTimeout, while the
                // retrial period below uses IsNonzeroTimeout. The total timeout uses a plain
                // greater-than-zero test.
                Contract.Invariant(TimeoutUtilities.IsValidTimeout(_topicProcessingIntervalTimeout));
                Contract.Invariant(_topicProcessingTotalTimeout > 0);
                Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_topicRetrialPeriod));
                Contract.Invariant(_updateRateBucketsPerDecade > 0.0f);
            }
            finally
            {
                // Resetting to false is the same as restoring the old value, because this block is
                // entered only when the flag was false. The finally block makes sure a failed
                // check does not leave the flag stuck on true, which would silence every later
                // check.
                _reentered = false;
            }
        }
    }        

    #endregion // Invariant
}

} // namespace BriviNex.EasyOpc.DataAccess.Engine
