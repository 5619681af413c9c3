using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using JetBrains.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

#region Resharper Settings

// ReSharper disable LocalizableElement

#endregion

// ReSharper disable once CheckNamespace
namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// Contains the filtering criteria to be used for the event subscription.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComVisible(true)]
    [BriviNex.BaseLib.Annotations.Designable]
    [Guid("EB62D579-F210-4ACB-BFB9-AA10FA6A8790")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AESubscriptionFilterInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(AESubscriptionFilter))]
    [KnownType(typeof(AEEventType))]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Contains the filtering criteria to be used for the event subscription.")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [ComDefaultInterface(typeof(_AESubscriptionFilter))]
    public sealed partial class AESubscriptionFilter : BriviNex.BaseLib.Info, _AESubscriptionFilter, ICloneable
    {
        // --- Attributes ---

        // ReSharper disable FieldCanBeMadeReadOnly.Local

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull]
        private AENodeDescriptor[] _areas;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull]
        private long[] _categories;
        private AEEventType _eventTypes;
        private int _highSeverity;
        private int _lowSeverity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull]
        private AENodeDescriptor[] _sources;

        // Re-entrancy and suppression flag for ObjectInvariant; see the constructors and
        // that method for how it is raised and restored.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _invariant;

        // ReSharper restore FieldCanBeMadeReadOnly.Local


        // --- Constructors ---

        /// <summary>
        /// Initializes a new instance of the <see cref="AESubscriptionFilter"/> class.
        /// </summary>
        /// <param name="eventTypes">
        /// An <see cref="AEEventType"/> value specifying which event types are of interest (essentially, a bit mask).
        /// </param>
        /// <param name="categories">
        /// Array of event category IDs of interest.
        /// </param>
        /// <param name="lowSeverity">
        /// Lowest severity of interest (inclusive).
        /// </param>
        /// <param name="highSeverity">
        /// Highest severity of interest (inclusive).
        /// </param>
        /// <param name="areas">
        /// Array of process area strings of interest - only events or conditions in these areas will be reported.
        /// </param>
        /// <param name="sources">
        /// Array of event sources of interest - only events from these sources will be reported.
        /// </param>
        public AESubscriptionFilter([NotNull] AEEventType eventTypes, [NotNull] long[] categories,
            int lowSeverity, int highSeverity, [NotNull] AENodeDescriptor[] areas, [NotNull] AENodeDescriptor[] sources)
        {
            Contract.Requires<ArgumentNullException>(eventTypes != null);
            Contract.Requires<ArgumentNullException>(categories != null);
            // With the default range of 1 to 1000, a severity of 0 or 1001 fails here with
            // ArgumentOutOfRangeException.
            Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidEventSeverity(lowSeverity));
            Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidEventSeverity(highSeverity));
            Contract.Requires<ArgumentNullException>(areas != null);
            // The leading null test keeps the ForAll from dereferencing a null array when the
            // contract is evaluated by itself.
            Contract.Requires<ArgumentException>((areas == null) ||
                Contract.ForAll(0, areas.Length, i => areas[i] != null), "At least one AENodeDescriptor in 'areas' is a null reference.");
            Contract.Requires<ArgumentNullException>(sources != null);
            Contract.Requires<ArgumentException>((sources == null) ||
                Contract.ForAll(0, sources.Length, i => sources[i] != null), "At least one AENodeDescriptor in 'sources' is a null reference.");

            // Setting the guard makes every setter's invariant check a no-op until all six values
            // are in place; otherwise the first setter would check fields that are still null and
            // fail.
            var savedInvariant = _invariant;
            _invariant = true;

            EventTypes = eventTypes;
            Categories = categories;
            LowSeverity = lowSeverity;
            HighSeverity = highSeverity;
            Areas = areas;
            Sources = sources;

            Contract.Assert(_areas != null);
            Contract.Assert(_categories != null);
            Contract.Assert(_sources != null);

            // The saved value is restored rather than forced to false, so a constructor entered
            // while checks are suppressed leaves them suppressed.
            _invariant = savedInvariant;

            // This is the one full invariant check after every field is assigned.
            ObjectInvariant();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private AESubscriptionFilter([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null);

            // The guard must be raised before any setter runs, for the same reason as in the
            // public constructor.
            var savedInvariant = _invariant;
            _invariant = true;

            // Areas, Categories and Sources go straight into the fields and skip the setters'
            // per-element null checks. The invariant check at the end is the only place where null
            // elements in the stream are caught.
            _areas = info.GetObjectNotNull<AENodeDescriptor[]>("Areas");
            _categories = info.GetObjectNotNull<long[]>("Categories");
            // EventTypes and the severities go through their setters, so a stream holding an empty
            // event-type filter or a severity outside the valid range is rejected here.
            EventTypes = info.GetObjectNotNull<AEEventType>("EventTypes");
            HighSeverity = info.GetInt32("HighSeverity");
            LowSeverity = info.GetInt32("LowSeverity");
            _sources = info.GetObjectNotNull<AENodeDescriptor[]>("Sources");

            _invariant = savedInvariant;

            ObjectInvariant();
        }


        // --- Public static members ---

        /// <summary>
        /// Gets the default value for the <see cref="Areas"/> property.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static AENodeDescriptor[] DefaultAreas
        {
            get
            {
                Contract.Ensures(Contract.Result<AENodeDescriptor[]>() != null);
                // A new array is returned on each call, so instances reset to the default never
                // share one array.
                return new AENodeDescriptor[0];
            }
        }

        /// <summary>
        /// Gets the default value for the <see cref="Categories"/> property.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static long[] DefaultCategories
        {
            get
            {
                Contract.Ensures(Contract.Result<long[]>() != null);
                // A new array is returned on each call, so no two filters share a default array.
                return new long[0];
            }
        }

        /// <summary>
        /// Gets the default value for the <see cref="Sources"/> property.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public static AENodeDescriptor[] DefaultSources
        {
            get
            {
                Contract.Ensures(Contract.Result<AENodeDescriptor[]>() != null);
                // A new array is returned on each call, so no two filters share a default array.
                return new AENodeDescriptor[0];
            }
        }

        /// <summary>
        /// Gets a new instance of the default <see cref="AESubscriptionFilter"/> class.
        /// </summary>
        /// <value>A new instance of the default <see cref="AESubscriptionFilter"/> class.</value>
        [NotNull]
        public static AESubscriptionFilter Empty
        {
            get
            {
                Contract.Ensures(Contract.Result<AESubscriptionFilter>() != null);
                // Each read builds a new instance, so changing the result never changes a shared
                // empty filter.
                return new AESubscriptionFilter();
            }
        }

        /// <summary>
        /// Gets the default value for the <see cref="EventTypes"/> property.
        /// </summary>
        [NotNull]
        public static AEEventType DefaultEventTypes
        {
            get
            {
                Contract.Ensures(Contract.Result<AEEventType>() != null);
                // A new instance is returned on each call; ShouldSerializeEventTypes and the XML
                // code compare against it with != rather than by reference.
                return new AEEventType();
            }
        }

        // Constants

        /// <summary>
        /// Default value of the <see cref="LowSeverity"/> property.
        /// </summary>
        public const int DefaultLowSeverity = 1;

        /// <summary>
        /// Default value of the <see cref="HighSeverity"/> property.
        /// </summary>
        public const int DefaultHighSeverity = 1000;


        // --- Operators ---

        /// <summary>
        /// Determines whether two specified <see cref="AESubscriptionFilter">AESubscriptionFilter</see> instances have the same value.
        /// </summary>
        /// <param name="subscriptionFilter1">First <see cref="AESubscriptionFilter"/> instance to compare.</param>
        /// <param name="subscriptionFilter2">Second <see cref="AESubscriptionFilter"/> instance to compare.</param>
        /// <returns>
        /// 	true if the subscriptionFilter1 parameter and the subscriptionFilter2 parameter are equal,
        /// otherwise, false.
        /// </returns>
        public static bool operator ==([CanBeNull] AESubscriptionFilter subscriptionFilter1,
            [CanBeNull] AESubscriptionFilter subscriptionFilter2)
        {
            // This test also covers both operands being null. The casts to object below keep the
            // check from calling this operator again.
            if (ReferenceEquals(subscriptionFilter1, subscriptionFilter2))
            {
                return true;
            }

            if (((object) subscriptionFilter1 == null) || ((object) subscriptionFilter2 == null))
            {
                return false;
            }

            return subscriptionFilter1.Equals(subscriptionFilter2);
        }

        /// <summary>
        /// Determines whether two specified <see cref="AESubscriptionFilter">AESubscriptionFilter</see> instances have different values.
        /// </summary>
        /// <param name="subscriptionFilter1">First <see cref="AESubscriptionFilter"/> instance to compare.</param>
        /// <param name="subscriptionFilter2">Second <see cref="AESubscriptionFilter"/> instance to compare.</param>
        /// <returns>
        /// 	true if the subscriptionFilter1 parameter and the subscriptionFilter2 parameter are unequal,
        /// otherwise, false.
        /// </returns>
        public static bool operator !=([CanBeNull] AESubscriptionFilter subscriptionFilter1,
            [CanBeNull] AESubscriptionFilter subscriptionFilter2)
        {
            return !(subscriptionFilter1 == subscriptionFilter2);
        }


        // --- Public members ---

        /// <summary>
        /// Gets or sets the array of process area strings of interest - 
        /// only events or conditions in these areas will be reported.
        /// </summary>
        /// <value>
        /// 	<para>An <see cref="AENodeDescriptor"/> array of process areas of interest. The default value is
        /// a zero-length <see cref="AENodeDescriptor"/> array.</para>
        /// </value>
        [DataMember]
        [Description("Array of process area strings of interest - " +
            "only events or conditions in these areas will be reported.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        // ReSharper disable once InconsistentNaming
        public AENodeDescriptor[] Areas
        {
            get
            {
                var result = _areas;
                Contract.Ensures(result != null);
                // The (result == null) guard only keeps the postcondition valid on its own; the
                // line above already rules out null.
                Contract.Ensures((result == null) || Contract.ForAll(0, result.Length, i =>
                    // ReSharper disable once AccessToModifiedClosure 
                    // ReSharper disable once PossibleNullReferenceException
                    result[i] != null));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                Contract.Requires<ArgumentException>((value == null) ||
                    Contract.ForAll(0, value.Length, i => value[i] != null));

                // The caller's array is stored by reference, not copied, so later writes into that
                // array change this filter and its hash code.
                _areas = value;

                ObjectInvariant();
            }
        }

        /// <summary>
        /// Gets or sets array of event category IDs of interest.
        /// </summary>
        /// <value>
        /// 	<para>An <strong>Int64</strong> array of event category IDs of interest.
        /// The default value is a zero-length <strong>Int64</strong> array.</para>
        /// </value>
        [DataMember]
        [Description("Array of event category IDs of interest.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public long[] Categories
        {
            get
            {
                var result = _categories;
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);

                // Stored by reference. A zero-length array is allowed, and the XML writer then
                // leaves the element out.
                _categories = value;

                ObjectInvariant();
            }
        }

        /// <summary>
        /// Gets or sets the event types of interest.
        /// </summary>
        /// <value>
        /// 	<para>An <strong><see cref="BriviNex.EasyOpc.AlarmsAndEvents.AEEventType"/></strong> value specifying which event types are of interest.</para>
        /// </value>
        [DataMember]
        [Description("An AEEventType value specifying which event types are of interest (essentially, a bit mask).")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEEventType")]
        // ReSharper disable once InconsistentNaming
        public AEEventType EventTypes
        {
            get
            {
                var result = _eventTypes;
                Contract.Ensures(result != null);
                Contract.Ensures((result == null) || AEUtilities.IsValidEventTypeFilter(result, /*allowEmpty:*/false));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                // allowEmpty is false, so a filter that selects no event types is rejected with
                // ArgumentException.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidEventTypeFilter(value, /*allowEmpty:*/false));

                _eventTypes = value;

                ObjectInvariant();
            }
        }

        /// <summary>
        /// Gets or sets the highest severity of interest (inclusive).
        /// </summary>
        /// <value>
        /// 	<para>An <strong>Int32</strong> value representing the highest severity of interest (inclusive).
        /// The default value is 1000.</para>
        /// </value>
        [DataMember]
        [DefaultValue(DefaultHighSeverity)]
        [Description("Highest severity of interest (inclusive).")]
        [InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1000, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(DefaultHighSeverity + 1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(int.MaxValue, typeof(ArgumentOutOfRangeException))]
        [PropertyBehavior(true)]
        [ValidValue(1)]
        [ValidValue(500)]
        [ValidValue(DefaultHighSeverity)]
        public int HighSeverity
        {
            get
            {
                var result = _highSeverity;
                Contract.Ensures(AEUtilities.IsValidEventSeverity(result));
                return result;
            }
            set
            {
                // Only the single value is checked here. LowSeverity and HighSeverity are never
                // compared with each other.
                Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidEventSeverity(value));

                _highSeverity = value;

                ObjectInvariant();
            }
        }

        /// <summary>
        /// Gets or sets the lowest severity of interest (inclusive).
        /// </summary>
        /// <value>
        /// 	<para>An <strong>Int32</strong> value representing the lowest severity of interest (inclusive).
        /// The default value is 1.</para>
        /// </value>
        [DataMember]
        [DefaultValue(DefaultLowSeverity)]
        [Description("Lowest severity of interest (inclusive).")]
        [InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1000, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(DefaultHighSeverity + 1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(int.MaxValue, typeof(ArgumentOutOfRangeException))]
        [PropertyBehavior(true)]
        [ValidValue(1)]
        [ValidValue(500)]
        [ValidValue(DefaultHighSeverity)]
        public int LowSeverity
        {
            get
            {
                var result = _lowSeverity;
                Contract.Ensures(AEUtilities.IsValidEventSeverity(result));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidEventSeverity(value));

                _lowSeverity = value;

                ObjectInvariant();
            }
        }

        /// <summary>
        /// Gets or sets the array of event sources of interest - only events from these sources will be reported.
        /// </summary>
        /// <value>
        /// 	<para>An <see cref="AENodeDescriptor"/> array of event sources of interest. The default value is
        /// a zero-length <see cref="AENodeDescriptor"/> array.</para>
        /// </value>
        [DataMember]
        [Description("Array of event sources of interest - only events from these sources will be reported.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public AENodeDescriptor[] Sources
        {
            get
            {
                var result = _sources;
                Contract.Ensures(result != null);
                Contract.Ensures((result == null) || Contract.ForAll(0, result.Length, i =>
                    // ReSharper disable once AccessToModifiedClosure 
                    // ReSharper disable once PossibleNullReferenceException
                    result[i] != null));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                Contract.Requires<ArgumentException>((value == null) ||
                    Contract.ForAll(0, value.Length, i => value[i] != null));

                // The caller's array is stored by reference, not copied, so later writes into that
                // array change this filter and its hash code.
                _sources = value;

                ObjectInvariant();
            }
        }


        // --- Object support ---

        /// <summary>
        /// Determines whether this instance and another specified object have the same value.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns>
        /// 	true if the <em>obj</em> is a <see cref="AESubscriptionFilter"/> and its value
        /// is the equals to this instance; otherwise, false.
        /// </returns>
        [ContractVerification(false)]
        public override bool Equals(object obj)
        {
            // Comparing exact runtime types makes a non-AESubscriptionFilter argument return false
            // instead of throwing on the cast.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var other = (AESubscriptionFilter) obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// 	A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is built from mutable properties, so a filter whose members change while it
            // sits in a hash-based collection can no longer be found there.
            var result =
                EventTypes.GetHashCode() ^
                Categories.HashCodeOfElements() ^
                LowSeverity.GetHashCode() ^
                HighSeverity.GetHashCode() ^
                Areas.HashCodeOfElements() ^
                Sources.HashCodeOfElements() ^
                0;

            return result;
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize this instance.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);

            // The getters below run under the guard, so the filter can be written out without
            // triggering invariant checks in the middle of serialization.
            var savedInvariant = _invariant;
            _invariant = true;

            NoContract.RequiresNotNull(info, "info");
            base.GetObjectData(info, context);
            // These key names must match the ones read by the serialization constructor exactly;
            // renaming one makes GetValue fail when the stream is read back.
            info.AddValue("EventTypes", EventTypes);
            info.AddValue("Categories", Categories);
            info.AddValue("LowSeverity", LowSeverity);
            info.AddValue("HighSeverity", HighSeverity);
            info.AddValue("Areas", Areas);
            info.AddValue("Sources", Sources);

            _invariant = savedInvariant;

            ObjectInvariant();
        }

        // The copy comes from the copy constructor, so it is a new instance equal to this one.
        object ICloneable.Clone()
        {
            var result = Clone();

            Contract.Ensures(result != null);
            return result;
        }


        // --- Implementation of _AESubscriptionFilter ---

        string _AESubscriptionFilter.DisplayString => ToString();

        object[] _AESubscriptionFilter.Areas
        {
            get
            {
                // This is a new object[] on every call. COM clients get a snapshot, and changing
                // an element slot in it does not reach the filter.
                var result = Areas.Cast<object>().ToArray();

                Contract.Ensures(result != null);
                Contract.Ensures((result == null) || Contract.ForAll(0, result.Length, i => result[i] != null));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                Contract.Requires<ArgumentException>((value == null) ||
                    Contract.ForAll(0, value.Length, i => value[i] != null));

                // Cast throws InvalidCastException if any element is not an AENodeDescriptor. The
                // Areas setter then applies its own null and element checks.
                Areas = value.Cast<AENodeDescriptor>().ToArray();
            }
        }

        // These attributes apply to the COM view of Categories; the Int64 property carries its own
        // set.
        [Description("Array of event category IDs of interest.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        object[] _AESubscriptionFilter.Categories
        {
            get
            {
                // Each category ID is cast to UInt32 and boxed before it is handed to COM. The
                // array is a new copy, so a COM client editing it does not change the filter.
                var result = Categories.Select(l => (object) (uint) l).ToArray();

                Contract.Ensures(result != null);
                Contract.Ensures((result == null) || Contract.ForAll(0, result.Length, i => result[i] != null));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                Contract.Requires<ArgumentException>((value == null) ||
                    Contract.ForAll(0, value.Length, i => value[i] != null));

                Categories = value.Select(i => (long) (uint) i).ToArray();
            }
        }

        object[] _AESubscriptionFilter.Sources
        {
            get
            {
                var result = Sources.Cast<object>().ToArray();

                Contract.Ensures(result != null);
                Contract.Ensures((result == null) || Contract.ForAll(0, result.Length, i => result[i] != null));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                Contract.Requires<ArgumentException>((value == null) ||
                    Contract.ForAll(0, value.Length, i => value[i] != null));

                // Cast throws InvalidCastException if any element is not an AENodeDescriptor; the
                // Sources setter still validates the result.
                Sources = value.Cast<AENodeDescriptor>().ToArray();
            }
        }


        // --- Xml serialization support ---

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(System.Xml.XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null);

            base.ReadXmlElement(reader);

            // The elements are read in the same order WriteXmlElement writes them, because the
            // reader only moves forward. Keep both methods in step when adding or moving a member.
            Areas = reader.DeserializeWithDefault("Areas", XmlNs, new AENodeDescriptor[0]);
            // An absent element falls back to a zero-length array. This matches the writer, which
            // leaves out empty arrays, so an empty filter round-trips unchanged.
            Categories = reader.DeserializeWithDefault("Categories", XmlNs, new long[0]);
            EventTypes = reader.DeserializeWithDefault("EventTypes", XmlNs, DefaultEventTypes);
            // These values go through the setters, so an XML severity of 0 or 1001 throws instead
            // of being stored.
            HighSeverity = reader.ReadElementContentAsIntWithDefault("HighSeverity", XmlNs, DefaultHighSeverity);
            LowSeverity = reader.ReadElementContentAsIntWithDefault("LowSeverity", XmlNs, DefaultLowSeverity);
            Sources = reader.DeserializeWithDefault("Sources", XmlNs, new AENodeDescriptor[0]);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(System.Xml.XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null);

            base.WriteXmlElement(writer);

            // Empty arrays are not written; the reader turns the missing element back into a
            // zero-length array.
            if (ShouldSerializeAreas())
            {
                writer.Serialize("Areas", XmlNs, Areas);
            }
            if (ShouldSerializeCategories())
            {
                writer.Serialize("Categories", XmlNs, Categories);
            }
            writer.SerializeWithDefault("EventTypes", XmlNs, EventTypes, DefaultEventTypes);
            writer.WriteElementStringAsIntWithDefault("HighSeverity", XmlNs, HighSeverity, DefaultHighSeverity);
            writer.WriteElementStringAsIntWithDefault("LowSeverity", XmlNs, LowSeverity, DefaultLowSeverity);
            if (ShouldSerializeSources())
            {
                writer.Serialize("Sources", XmlNs, Sources);
            }
        }


        // --- Xml and serialization support ---

        [NotNull]
        // ReSharper disable once InconsistentNaming
        private string XmlNs
        {
            get
            {
                // This is the data-contract namespace of this type. Every XML element is read and
                // written under it, so changing the namespace breaks previously written XML.
                var result = ObjectUtilities.DataContractStaticNamespace<AESubscriptionFilter>(this);
                Contract.Ensures(result != null);
                return result;
            }
        }


        // --- Private members ---

        [NotNull]
        private AESubscriptionFilter Clone()
        {
            var result = new AESubscriptionFilter(this);

            Contract.Ensures(result != null);
            return result;
        }

        private bool Equals([NotNull] AESubscriptionFilter other)
        {
            Contract.Requires<ArgumentNullException>(other != null);

            // Arrays are compared element by element and in order. Categories {1, 2} and {2, 1}
            // are not equal, and neither are two arrays that differ only by a duplicate.
            return
                (other.EventTypes == EventTypes) &&
                other.Categories.SequenceEqual(Categories) &&
                (other.LowSeverity == LowSeverity) &&
                (other.HighSeverity == HighSeverity) &&
                other.Areas.SequenceEqual(Areas) &&
                other.Sources.SequenceEqual(Sources);
        }

        // The Reset and ShouldSerialize methods follow the System.ComponentModel naming pattern
        // and are found by reflection from the property name. Renaming either half breaks designer
        // reset and code generation for that property.
        private void ResetAreas()
        {
            Areas = DefaultAreas;
        }

        private bool ShouldSerializeAreas()
        {
            // An empty array counts as the default and is not written.
            var result = Areas.Length != 0;
            return result;
        }

        private void ResetCategories()
        {
            Categories = DefaultCategories;
        }

        private bool ShouldSerializeCategories()
        {
            var result = Categories.Length != 0;
            return result;
        }

        private void ResetEventTypes()
        {
            EventTypes = DefaultEventTypes;
        }

        private bool ShouldSerializeEventTypes()
        {
            var result = EventTypes != DefaultEventTypes;
            return result;
        }

        private void ResetSources()
        {
            Sources = DefaultSources;
        }

        private bool ShouldSerializeSources()
        {
            var result = Sources.Length != 0;
            return result;
        }

        // This explicit implementation exposes the runtime type to COM callers through the
        // interface.
        Type _AESubscriptionFilter.GetType()
        {
            var result = base.GetType();
            return result;
        }


        // --- Invariant ---

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // The flag serves two purposes: during construction it skips the checks, and during a
            // check it stops any call that re-enters this method from recursing.
            if (!_invariant)
            {
                _invariant = true;
                try
                {
                    Contract.Invariant(_areas != null);
                    Contract.Invariant(Contract.ForAll(0, _areas.Length, i => _areas[i] != null));
                    Contract.Invariant(_categories != null);
                    Contract.Invariant(_sources != null);
                    Contract.Invariant(Contract.ForAll(0, _sources.Length, i => _sources[i] != null));
                }
                finally
                {
                    // The finally clears the flag even when an invariant throws, so later checks
                    // are not silently turned off.
                    _invariant = false;
                }
            }
        }
    }
}
