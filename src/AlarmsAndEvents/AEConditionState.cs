/*
 * Holds the state of one alarms-and-events condition: its sub-condition collection, attribute
 * values, active sub-condition, three flags, quality, four timestamps, acknowledger ID and
 * comment. Each timestamp is stored only in UTC. Each Local property converts the stored value on
 * read, and on write converts back to UTC before calling the UTC setter. Binary serialization
 * pairs GetObjectData with the private info constructor through shared key names. XML pairs
 * WriteXmlElement with ReadXmlElement, and COM members map null strings to empty ones. The
 * _inObjectInvariant flag suspends the null checks of the collection, dictionary and quality
 * properties while constructors and GetObjectData run.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.DataAccess;

using _DateTime = System.DateTime;
using _Length = System.Int32;
using _String = System.String;
// ReSharper disable LocalizableElement

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// Contains current state information about an OPC condition instance.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_AEConditionState))]
    [ComVisible(true)]
    [Description("Contains current state information about an OPC condition instance.")]
    [Designable]
    [Guid("2FF5B789-FCF1-4321-A4D5-2D5BB2E0B341")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEConditionStateInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [KnownType(typeof(AEAttributeValueDictionary))]
    [KnownType(typeof(AESubconditionElement))]
    [KnownType(typeof(AESubconditionElementCollection))]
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
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public sealed partial class AEConditionState : Info, _AEConditionState, ICloneable
    {
        #region Fields

        // Backing store for SubconditionElements. The property keeps it non-null except while
        // _inObjectInvariant is raised, and WriteXmlElement omits it entirely when it holds no
        // elements.
        private AESubconditionElementCollection _subconditionElements;

        // Backing store for AttributeValues, under the same null rule. When the XML has no
        // AttributeValues element, ReadXmlElement clears this same dictionary object instead of
        // replacing it.
        private AEAttributeValueDictionary _attributeValues;

        // May legitimately be null. The XML writer then emits no ActiveSubcondition element, and
        // GetHashCode contributes 0 for it.
        private AESubconditionElement _activeSubcondition;

        // The three flags have no checks. ReadXmlElement supplies false for each one whose element
        // is absent, and the writer passes false as the default for each.
        private bool _enabled;

        private bool _active;

        private bool _acknowledged;

        // Kept non-null by the Quality property outside the stabilizing window. Its default is a
        // freshly built DAQuality, not a shared instance.
        private DAQuality _quality;

        // The only stored form of the active time, in UTC. ActiveTimeLocal has no field of its own
        // and is derived from this value on each access, and the same holds for the other three
        // time fields below.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _DateTime _activeTime;

        // Checked by ObjectInvariant together with the other three times. Every path that writes
        // it therefore goes through a setter that tests AEUtilities.IsValidTime.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _DateTime _subconditionActiveTime;

        // Set to UTC tick zero by ReadXmlElement when the InactiveTime element is missing, like
        // the other time fields.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _DateTime _inactiveTime;

        // Never null, as ObjectInvariant requires. The constructors write this field directly. The
        // public and COM setters go through AcknowledgerId, and the COM path first maps null to an
        // empty string.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private _String _acknowledgerId;

        // ReadXmlElement sets it to DefaultAcknowledgeTime when the element is missing.
        // ShouldSerializeAcknowledgeTime reports false for exactly that value.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _DateTime _acknowledgeTime;

        // Same non-null rule and the same null-to-empty COM mapping as _acknowledgerId.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private _String _comment;

        // While true, the getters and setters of SubconditionElements, AttributeValues and Quality
        // skip their non-null contracts. Every writer of this flag saves the old value, sets true
        // and restores the saved value afterwards, so nested windows leave the outer state intact.
        // The Local setters calling the UTC setters are one such nested window. The time
        // properties, AcknowledgerId and Comment never consult the flag, so their checks still run
        // inside the window.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _inObjectInvariant;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="AEConditionState"/> class.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="subconditionElements"/> is a <see langword="null" /> reference (<b>Nothing</b> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="attributeValues"/> is a <see langword="null" /> reference (<b>Nothing</b> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="quality"/> is a <see langword="null" /> reference (<b>Nothing</b> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="activeTime"/> is an invalid time value.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="subconditionActiveTime"/> is an invalid time value.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="inactiveTime"/> is an invalid time value.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="acknowledgeTime"/> is an invalid time value.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="acknowledgerId"/> is a <see langword="null" /> reference (<b>Nothing</b> in Visual Basic).
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="comment"/> is a <see langword="null" /> reference (<b>Nothing</b> in Visual Basic).
        /// </exception>
        public AEConditionState(
            [NotNull] AESubconditionElementCollection subconditionElements,
            [NotNull] AEAttributeValueDictionary attributeValues,
            [CanBeNull] AESubconditionElement activeSubcondition,
            bool enabled,
            bool active,
            bool acknowledged,
            [NotNull] DAQuality quality,
            _DateTime activeTime,
            _DateTime subconditionActiveTime,
            _DateTime inactiveTime,
            _DateTime acknowledgeTime,
            [NotNull] _String acknowledgerId,
            [NotNull] _String comment)
        {
            // Every argument is checked before any field is assigned. Each time is tested twice
            // through the same AEUtilities.IsValidTime: once with ArgumentException as the
            // declared failure and once in plain form.
            Contract.Requires<ArgumentNullException>(subconditionElements != null, nameof(subconditionElements));
            Contract.Requires<ArgumentNullException>(attributeValues != null, nameof(attributeValues));
            Contract.Requires<ArgumentNullException>(quality != null, nameof(quality));
            Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(activeTime), nameof(activeTime));
            Contract.Requires(AEUtilities.IsValidTime(activeTime));
            Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(subconditionActiveTime), nameof(subconditionActiveTime));
            Contract.Requires(AEUtilities.IsValidTime(subconditionActiveTime));
            Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(inactiveTime), nameof(inactiveTime));
            Contract.Requires(AEUtilities.IsValidTime(inactiveTime));
            Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(acknowledgeTime), nameof(acknowledgeTime));
            Contract.Requires(AEUtilities.IsValidTime(acknowledgeTime));
            // The two strings may be empty but not null. The XML and COM paths both use an empty
            // string as their fallback.
            Contract.Requires<ArgumentNullException>(acknowledgerId != null, nameof(acknowledgerId));
            Contract.Requires<ArgumentNullException>(comment != null, nameof(comment));


            // Stability
            var saveObjectInvariant = _inObjectInvariant;
            // Raising the flag makes the guarded property setters below skip their own null
            // contracts while assigning. The arguments were already checked above.
            _inObjectInvariant = true;

            // Assigning through the properties rather than the fields keeps the time setters'
            // IsValidTime checks in force. The collection and dictionary references are stored as
            // given, so the caller and this state share the same objects.
            SubconditionElements = subconditionElements;
            AttributeValues = attributeValues;
            ActiveSubcondition = activeSubcondition;
            Enabled = enabled;
            Active = active;
            Acknowledged = acknowledged;
            Quality = quality;
            ActiveTime = activeTime;
            SubconditionActiveTime = subconditionActiveTime;
            InactiveTime = inactiveTime;
            AcknowledgeTime = acknowledgeTime;
            // The strings go straight to their fields, skipping the setters. The setters' only
            // check is the null test already made above.
            _acknowledgerId = acknowledgerId;
            _comment = comment;

            // Restores the saved value, which for a new instance is false, so the null contracts
            // apply from here on.
            _inObjectInvariant = saveObjectInvariant;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initializes a new instance of the <see cref="AEConditionState"/> class, with initial values defined via SerializationInfo.
        /// </summary>
        private AEConditionState([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The serialization runtime calls this constructor when rebuilding an instance from a
            // binary stream. The base constructor restores its own part first, and the fields are
            // then read by the same keys that GetObjectData writes.
            Contract.Requires<ArgumentNullException>(info != null, nameof(info));

            // Stability
            var saveObjectInvariant = _inObjectInvariant;
            // The same stabilizing window as the public constructor, covering the reads below.
            _inObjectInvariant = true;

            // GetObjectNotNull serves the three values whose properties require non-null.
            // ActiveSubcondition uses plain GetObject because null is a valid stored value there.
            SubconditionElements = info.GetObjectNotNull<AESubconditionElementCollection>("SubconditionElements");
            AttributeValues = info.GetObjectNotNull<AEAttributeValueDictionary>("AttributeValues");
            ActiveSubcondition = info.GetObject<AESubconditionElement>("ActiveSubcondition");
            Enabled = info.GetBoolean("Enabled");
            Active = info.GetBoolean("Active");
            Acknowledged = info.GetBoolean("Acknowledged");
            Quality = info.GetObjectNotNull<DAQuality>("Quality");
            // The times pass through their validating setters. A stream holding a value that
            // AEUtilities.IsValidTime rejects therefore fails here instead of producing an invalid
            // instance.
            ActiveTime = info.GetDateTime("ActiveTime");
            SubconditionActiveTime = info.GetDateTime("SubconditionActiveTime");
            InactiveTime = info.GetDateTime("InactiveTime");
            AcknowledgeTime = info.GetDateTime("AcknowledgeTime");
            // Read with GetStringNotNull, so the non-null invariant on both string fields holds
            // once the constructor returns.
            _acknowledgerId = info.GetStringNotNull("AcknowledgerId");
            _comment = info.GetStringNotNull("Comment");

            // Restores the flag saved above, reopening the null contracts for normal use.
            _inObjectInvariant = saveObjectInvariant;
        }

        #endregion

        #region Internal default values

        /// <summary>
        /// Gets the defaults value for the <see cref="AcknowledgeTime"/> property.
        /// </summary>
        public static _DateTime DefaultAcknowledgeTime
        {
            // Tick zero with Kind Utc, the earliest representable DateTime. All four time defaults
            // use this same value, and each read builds a new struct.
            get { return new _DateTime(0, DateTimeKind.Utc); }
        }

        // Local counterpart of the default, computed on every call. In a zone two hours ahead of
        // UTC it is two hours past tick zero with Kind Local, and ToUniversalTime turns it back
        // into DefaultAcknowledgeTime.
        private static _DateTime DefaultAcknowledgeTimeLocal
        {
            get { return DefaultAcknowledgeTime.ToLocalTime(); }
        }

        /// <summary>
        /// Gets the defaults value for the <see cref="ActiveTime"/> property.
        /// </summary>
        public static _DateTime DefaultActiveTime
        {
            // The same tick-zero UTC value as DefaultAcknowledgeTime. ShouldSerializeActiveTime,
            // ReadXmlElement and WriteXmlElement all compare against it.
            get { return new _DateTime(0, DateTimeKind.Utc); }
        }

        // Used only by ResetActiveTimeLocal and ShouldSerializeActiveTimeLocal, and recomputed
        // with the machine's current zone on each call.
        private static _DateTime DefaultActiveTimeLocal
        {
            get { return DefaultActiveTime.ToLocalTime(); }
        }

        /// <summary>
        /// Gets the defaults value for the <see cref="InactiveTime"/> property.
        /// </summary>
        public static _DateTime DefaultInactiveTime
        {
            // Default for InactiveTime, again UTC tick zero; ReadXmlElement supplies it when the
            // element is missing.
            get { return new _DateTime(0, DateTimeKind.Utc); }
        }

        // Local view of the inactive-time default, used only by the InactiveTimeLocal reset and
        // should-serialize pair.
        private static _DateTime DefaultInactiveTimeLocal
        {
            get { return DefaultInactiveTime.ToLocalTime(); }
        }

        /// <summary>
        /// Gets the defaults value for the <see cref="Quality"/> property.
        /// </summary>
        [NotNull]
        public static DAQuality DefaultQuality
        {
            // Each read builds a new DAQuality, so callers never share one default instance.
            // ShouldSerializeQuality and the XML code compare against it through DAQuality's own
            // equality.
            get
            {
                Contract.Ensures(Contract.Result<DAQuality>() != null);

                return new DAQuality();
            }
        }

        /// <summary>
        /// Gets the defaults value for the <see cref="SubconditionActiveTime"/> property.
        /// </summary>
        public static _DateTime DefaultSubconditionActiveTime
        {
            // Default for SubconditionActiveTime, the same UTC tick zero as the other three times.
            get { return new _DateTime(0, DateTimeKind.Utc); }
        }

        // Local view of the sub-condition default, used only by the SubconditionActiveTimeLocal
        // reset and should-serialize pair.
        private static _DateTime DefaultSubconditionActiveTimeLocal
        {
            get { return DefaultSubconditionActiveTime.ToLocalTime(); }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Sub-conditions defined for this condition.
        /// </summary>
        [Description("Sub-conditions defined for this condition.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AESubconditionElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public AESubconditionElementCollection SubconditionElements
        {
            get
            {
                // The non-null postcondition applies only outside the stabilizing window, because
                // inside it the field may still be unset.
                var result = _subconditionElements;
                if (!_inObjectInvariant)
                    Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null is rejected with ArgumentNullException unless the stabilizing window is
                // open. The InvalidValue attribute above declares that same exception for null.
                if (!_inObjectInvariant)
                    Contract.Requires<ArgumentNullException>(value != null, nameof(value));
                // Stores the reference as given, so the collection stays shared with whoever
                // passed it in.
                _subconditionElements = value;
            }
        }

        /// <summary>
        /// Attributes associated with latest event notification for this condition.
        /// </summary>
        [Description("Attributes associated with latest event notification for this condition.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEAttributeValueDictionaryInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(AEAttributeValueDictionary))]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public AEAttributeValueDictionary AttributeValues
        {
            get
            {
                // Same conditional non-null postcondition as SubconditionElements.
                var result = _attributeValues;
                if (!_inObjectInvariant)
                    Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null is rejected outside the window. The dictionary object passed in is stored
                // without copying, and ResetAttributeValues and ReadXmlElement later clear that
                // same object.
                if (!_inObjectInvariant)
                    Contract.Requires<ArgumentNullException>(value != null, nameof(value));
                _attributeValues = value;
            }
        }

        /// <summary>
        /// Currently active sub-condition, for multi-state conditions which are active.
        /// For a single-state condition, this contains the information about the condition itself.
        /// </summary>
        [DefaultValue(null)]
        [Description("Currently active sub-condition, for multi-state conditions which are active. For a single-state condition, this contains the information about the condition itself.")]
        [PropertyBehavior(true)]
        [ValidValue(null)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AESubconditionElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public AESubconditionElement ActiveSubcondition
        {
            get
            {
                var result = _activeSubcondition;
                return result;
            }
            // No contract here: null is an accepted value, matching the ValidValue(null)
            // attribute.
            set
            {
                _activeSubcondition = value;
            }
        }

        /// <summary>
        /// The condition is enabled.
        /// </summary>
        [DefaultValue(false)]
        [Description("The condition is enabled.")]
        [PropertyBehavior(true)]
        [ValidValue(true)]
        [ValidValue(false)]
        public bool Enabled
        {
            get
            {
                var result = _enabled;
                return result;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// The condition is active.
        /// </summary>
        [DefaultValue(false)]
        [Description("The condition is active.")]
        [PropertyBehavior(true)]
        [ValidValue(true)]
        [ValidValue(false)]
        public bool Active
        {
            get
            {
                var result = _active;
                return result;
            }
            set
            {
                _active = value;
            }
        }

        /// <summary>
        /// The condition is acknowledged.
        /// </summary>
        [DefaultValue(false)]
        [Description("The condition is acknowledged.")]
        [PropertyBehavior(true)]
        [ValidValue(true)]
        [ValidValue(false)]
        public bool Acknowledged
        {
            get
            {
                var result = _acknowledged;
                return result;
            }
            set
            {
                _acknowledged = value;
            }
        }

        /// <summary>
        /// Quality associated with the condition state.
        /// </summary>
        [Description("Quality associated with the condition state.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAQualityInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        public DAQuality Quality
        {
            get
            {
                // Non-null is promised only outside the stabilizing window, as for the two
                // collections.
                var result = _quality;
                if (!_inObjectInvariant)
                    Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null is rejected outside the window. ResetQuality and ReadXmlElement always
                // assign a non-null default through this setter.
                if (!_inObjectInvariant)
                    Contract.Requires<ArgumentNullException>(value != null, nameof(value));
                _quality = value;
            }
        }

        /// <summary>
        /// Time of the most recent transition into the condition.
        /// There may be transitions among the sub-conditions which are more recent.
        /// In UTC.
        /// </summary>
        [Description("Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In UTC.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime ActiveTime
        {
            get
            {
                // Restates the invariant. The stored time always passes IsValidTime, because every
                // assignment to _activeTime goes through the setter below.
                var result = _activeTime;
                Contract.Ensures(AEUtilities.IsValidTime(result));
                return result;
            }
            set
            {
                // Rejects values failing AEUtilities.IsValidTime with ArgumentException. The
                // attributes above list UTC instances as valid and local or unspecified-kind
                // instances as invalid, the reverse of ActiveTimeLocal.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTime(value));
                _activeTime = value;
            }
        }

        /// <summary>
        /// Time of the most recent transition into the condition.
        /// There may be transitions among the sub-conditions which are more recent.
        /// In local time.
        /// </summary>
        [XmlIgnore]
        [Description("Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In local time.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(false)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime ActiveTimeLocal
        {
            get
            {
                // Derived on each read from the UTC property, so no separate local value can drift
                // out of step. Example: with 09:00 UTC stored and the machine one hour ahead of
                // UTC, this returns 10:00 with Kind Local.
                var result = ActiveTime.ToLocalTime();
                Contract.Ensures(AEUtilities.IsValidTimeLocal(result));
                return result;
            }
            set
            {
                // The local value is checked with IsValidTimeLocal before conversion. The
                // converted UTC value is then checked again by the ActiveTime setter.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTimeLocal(value));
                // The window is raised around the delegated call and the previous flag value is
                // restored afterwards, keeping nesting intact.
                var saveObjectInvariant = _inObjectInvariant;
                _inObjectInvariant = true;
                // Example: in a zone one hour ahead, assigning 10:00 local stores 09:00 UTC in
                // _activeTime.
                ActiveTime = value.ToUniversalTime();
                _inObjectInvariant = saveObjectInvariant;
            }
        }

        /// <summary>
        /// Time of the most recent transition into active subcondition.
        /// This is the time value which must be specified when acknowledging the condition.
        /// In UTC.
        /// </summary>
        [Description("Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition. In UTC.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime SubconditionActiveTime
        {
            get
            {
                // The stored sub-condition time always passes IsValidTime, because assignments go
                // only through the setter below.
                var result = _subconditionActiveTime;
                Contract.Ensures(AEUtilities.IsValidTime(result));
                return result;
            }
            set
            {
                // Same UTC-only validation as ActiveTime, with ArgumentException on failure.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTime(value));
                _subconditionActiveTime = value;
            }
        }

        /// <summary>
        /// Time of the most recent transition into active subcondition.
        /// This is the time value which must be specified when acknowledging the condition.
        /// In local time.
        /// </summary>
        [XmlIgnore]
        [Description("Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition. In local time.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(false)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime SubconditionActiveTimeLocal
        {
            get
            {
                // Converted from the UTC property on every read, so no local copy is ever stored.
                var result = SubconditionActiveTime.ToLocalTime();
                Contract.Ensures(AEUtilities.IsValidTimeLocal(result));
                return result;
            }
            set
            {
                // The local value is validated first, and its UTC conversion is validated again by
                // SubconditionActiveTime.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTimeLocal(value));
                var saveObjectInvariant = _inObjectInvariant;
                _inObjectInvariant = true;
                // Example: two hours ahead of UTC, 14:00 local is stored as 12:00 UTC.
                SubconditionActiveTime = value.ToUniversalTime();
                _inObjectInvariant = saveObjectInvariant;
            }
        }

        /// <summary>
        /// Time of the most recent transition out of this condition.
        /// In UTC.
        /// </summary>
        [Description("Time of the most recent transition out of this condition. In UTC.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime InactiveTime
        {
            get
            {
                // Holds for the stored value because _inactiveTime is only written through the
                // setter below.
                var result = _inactiveTime;
                Contract.Ensures(AEUtilities.IsValidTime(result));
                return result;
            }
            set
            {
                // Same UTC-only validation as the other time setters.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTime(value));
                _inactiveTime = value;
            }
        }

        /// <summary>
        /// Time of the most recent transition out of this condition.
        /// In local time.
        /// </summary>
        [XmlIgnore]
        [Description("Time of the most recent transition out of this condition. In local time.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(false)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime InactiveTimeLocal
        {
            get
            {
                // Local view recomputed from InactiveTime on each read, using the machine's zone
                // at that moment.
                var result = InactiveTime.ToLocalTime();
                Contract.Ensures(AEUtilities.IsValidTimeLocal(result));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTimeLocal(value));
                var saveObjectInvariant = _inObjectInvariant;
                _inObjectInvariant = true;
                // Converted to UTC and passed through the InactiveTime setter, so both checks
                // apply.
                InactiveTime = value.ToUniversalTime();
                _inObjectInvariant = saveObjectInvariant;
            }
        }

        /// <summary>
        /// The time of the most recent acknowledgment of this condition (of any sub-condition).
        /// In UTC.
        /// </summary>
        [Description("The time of the most recent acknowledgment of this condition (of any sub-condition). In UTC.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime AcknowledgeTime
        {
            get
            {
                var result = _acknowledgeTime;
                // The stored acknowledgement time always passes IsValidTime, for the same reason
                // as the other times.
                Contract.Ensures(AEUtilities.IsValidTime(result));
                return result;
            }
            set
            {
                // Same UTC-only validation, with ArgumentException on failure.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTime(value));
                _acknowledgeTime = value;
            }
        }

        /// <summary>
        /// The time of the most recent acknowledgment of this condition (of any sub-condition).
        /// In local time.
        /// </summary>
        [XmlIgnore]
        [Description("The time of the most recent acknowledgment of this condition (of any sub-condition). In local time.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(false)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        public _DateTime AcknowledgeTimeLocal
        {
            get
            {
                // Recomputed on each read from AcknowledgeTime.
                var result = AcknowledgeTime.ToLocalTime();
                Contract.Ensures(AEUtilities.IsValidTimeLocal(result));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), nameof(value));
                Contract.Requires(AEUtilities.IsValidTimeLocal(value));
                var saveObjectInvariant = _inObjectInvariant;
                _inObjectInvariant = true;
                // Converted to UTC and stored through AcknowledgeTime, inside a nested window that
                // restores the caller's flag.
                AcknowledgeTime = value.ToUniversalTime();
                _inObjectInvariant = saveObjectInvariant;
            }
        }

        /// <summary>
        /// This is the ID of the client who last acknowledged this condition.
        /// </summary>
        [DefaultValue("")]
        [Description("This is the ID of the client who last acknowledged this condition.")]
        [PropertyBehavior(true)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        public _String AcknowledgerId
        {
            get
            {
                var result = _acknowledgerId;
                // Never null, because both setters and both constructors refuse or replace null.
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null throws ArgumentNullException here. Only the COM setter turns null into an
                // empty string before reaching this check.
                Contract.Requires<ArgumentNullException>(value != null, nameof(value));
                _acknowledgerId = value;
            }
        }

        /// <summary>
        /// The comment string passed in by the client who last acknowledged this condition.
        /// </summary>
        [DefaultValue("")]
        [Description("The comment string passed in by the client who last acknowledged this condition.")]
        [PropertyBehavior(true)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        public _String Comment
        {
            get
            {
                var result = _comment;
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Same rule as AcknowledgerId: null is refused here, and only the COM path maps it
                // to an empty string.
                Contract.Requires<ArgumentNullException>(value != null, nameof(value));
                _comment = value;
            }
        }

        #endregion

        #region Operator overloads

        /// <summary>
        /// Overloads the <b>==</b> operator.
        /// </summary>
        public static bool operator ==([CanBeNull] AEConditionState left, [CanBeNull] AEConditionState right)
        {
            // The same reference, including both sides null, is equal without comparing fields.
            if (ReferenceEquals(left, right))
                return true;
            // Exactly one null side is unequal. This guard keeps left.Equals from being called on
            // null.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            // Inside the class this binds to the private Equals(AEConditionState) overload, which
            // compares field by field.
            return left.Equals(right);
        }

        /// <summary>
        /// Overloads the <b>!=</b> operator.
        /// </summary>
        public static bool operator !=([CanBeNull] AEConditionState left, [CanBeNull] AEConditionState right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether this instance equals a specified object.
        /// </summary>
        [ContractVerification(false)]
        public override bool Equals(object obj)
        {
            // The runtime types must match exactly; null or any other type is unequal.
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            var other = (AEConditionState)obj;
            // Delegates to the private typed overload after the cast.
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of each property's hash. Collections hash by element through HashCodeOfElements,
            // a null ActiveSubcondition contributes 0, and the trailing 0 changes nothing. Because
            // XOR cancels pairs, Enabled and Active both true give 1 ^ 1 = 0, the same
            // contribution as both false. Such states then differ in hash only through other
            // properties.
            return
                SubconditionElements.HashCodeOfElements() ^
                AttributeValues.HashCodeOfElements() ^
                (ActiveSubcondition?.GetHashCode() ?? 0) ^
                Enabled.GetHashCode() ^
                Active.GetHashCode() ^
                Acknowledged.GetHashCode() ^
                Quality.GetHashCode() ^
                ActiveTime.GetHashCode() ^
                SubconditionActiveTime.GetHashCode() ^
                InactiveTime.GetHashCode() ^
                AcknowledgeTime.GetHashCode() ^
                AcknowledgerId.GetHashCode() ^
                Comment.GetHashCode() ^
                0;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        object ICloneable.Clone()
        {
            // Exposes the private Clone through the non-generic interface, returning the copy
            // typed as object.
            var result = Clone();
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Implements the ISerializable interface - adds data specific to this class into the serialization stream.
        /// </summary>
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The window is open while the getters are read, so the non-null postconditions of the
            // guarded properties are not evaluated during serialization.
            Contract.Requires(info != null);

            // Stability
            var saveObjectInvariant = _inObjectInvariant;
            _inObjectInvariant = true;

            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, nameof(info));
            // Base data is written first, matching the private constructor, which lets the base
            // restore its part before this class's keys are read.
            base.GetObjectData(info, context);
            // These key names must match those read by the private serialization constructor
            // exactly. Renaming one side alone makes existing streams unreadable.
            info.AddValue("SubconditionElements", SubconditionElements);
            info.AddValue("AttributeValues", AttributeValues);
            info.AddValue("ActiveSubcondition", ActiveSubcondition);
            info.AddValue("Enabled", Enabled);
            info.AddValue("Active", Active);
            info.AddValue("Acknowledged", Acknowledged);
            // The cast makes the call bind to the AddValue(string, object) overload.
            info.AddValue("Quality", (object) Quality);
            info.AddValue("ActiveTime", ActiveTime);
            info.AddValue("SubconditionActiveTime", SubconditionActiveTime);
            info.AddValue("InactiveTime", InactiveTime);
            info.AddValue("AcknowledgeTime", AcknowledgeTime);
            info.AddValue("AcknowledgerId", AcknowledgerId);
            info.AddValue("Comment", Comment);

            // Restores the flag saved at entry.
            _inObjectInvariant = saveObjectInvariant;
        }

        #endregion

        #region ICOMInfo Members

        _String _AEConditionState.DisplayString
        {
            // The COM display text is whatever ToString returns for this instance.
            get { return ToString(); }
        }

        #endregion

        #region _AEConditionState Members

        _String _AEConditionState.AcknowledgerId
        {
            get
            {
                // COM read of the managed property, which is never null.
                var result = AcknowledgerId;
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null from a COM client becomes an empty string, because the managed setter
                // rejects null.
                AcknowledgerId = value ?? "";
            }
        }

        _DateTime _AEConditionState.ActiveTime
        {
            // Dates cross COM through OADateRoundtrip: Give on the way out, and Take on the way in
            // with the kind the target property expects, here Utc.
            get { return OADateRoundtrip.Give(ActiveTime); }
            set { ActiveTime = OADateRoundtrip.Take(value, DateTimeKind.Utc); }
        }

        _DateTime _AEConditionState.ActiveTimeLocal
        {
            get { return OADateRoundtrip.Give(ActiveTimeLocal); }
            // Take is given Local so the value meets ActiveTimeLocal's local-time check before
            // that setter converts it to UTC.
            set { ActiveTimeLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); }
        }

        _DateTime _AEConditionState.SubconditionActiveTime
        {
            get { return OADateRoundtrip.Give(SubconditionActiveTime); }
            // Same Give/Take pairing for the sub-condition time, tagged Utc for the UTC setter.
            set { SubconditionActiveTime = OADateRoundtrip.Take(value, DateTimeKind.Utc); }
        }

        _DateTime _AEConditionState.SubconditionActiveTimeLocal
        {
            get { return OADateRoundtrip.Give(SubconditionActiveTimeLocal); }
            // Tagged Local because SubconditionActiveTimeLocal validates with IsValidTimeLocal.
            set { SubconditionActiveTimeLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); }
        }

        _DateTime _AEConditionState.InactiveTime
        {
            get { return OADateRoundtrip.Give(InactiveTime); }
            // Utc tag for the UTC inactive-time setter.
            set { InactiveTime = OADateRoundtrip.Take(value, DateTimeKind.Utc); }
        }

        _DateTime _AEConditionState.InactiveTimeLocal
        {
            get { return OADateRoundtrip.Give(InactiveTimeLocal); }
            // Local tag for the local inactive-time setter, which converts to UTC itself.
            set { InactiveTimeLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); }
        }

        _DateTime _AEConditionState.AcknowledgeTime
        {
            get { return OADateRoundtrip.Give(AcknowledgeTime); }
            // Utc tag for the UTC acknowledgement-time setter.
            set { AcknowledgeTime = OADateRoundtrip.Take(value, DateTimeKind.Utc); }
        }

        _DateTime _AEConditionState.AcknowledgeTimeLocal
        {
            get { return OADateRoundtrip.Give(AcknowledgeTimeLocal); }
            // Local tag for the local acknowledgement-time setter.
            set { AcknowledgeTimeLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); }
        }

        _String _AEConditionState.Comment
        {
            get
            {
                // COM read of Comment, which is never null.
                var result = Comment;
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null from COM becomes an empty string, as with AcknowledgerId.
                Comment = value ?? "";
            }
        }

        Type _AEConditionState.GetType()
        {
            // Gives COM clients the managed runtime type; this calls the object's GetType, not the
            // interface method itself.
            return GetType();
        }

        #endregion

        #region XmlSerialization and DataContract serialization support methods

        /// <summary>
        /// Reads the (serialization of the) class input from a given XmlReader.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, nameof(reader));
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, nameof(reader));

            // Base content is read first. The reader is then positioned on this class's elements,
            // which the forward-only reader consumes in the order WriteXmlElement emits them.
            base.ReadXmlElement(reader);
            // A missing element means the writer saw an empty collection, so the current
            // collection is cleared in place instead of being replaced. A collection shared with
            // the constructor's caller is emptied too.
            if (reader.IsStartElement("SubconditionElements", XmlNs))
                SubconditionElements = reader.DeserializeNotNull<AESubconditionElementCollection>("SubconditionElements", XmlNs);
            else
                SubconditionElements.Clear();
            // Same rule for the dictionary: a missing element clears the existing entries in
            // place.
            if (reader.IsStartElement("AttributeValues", XmlNs))
                AttributeValues = reader.DeserializeNotNull<AEAttributeValueDictionary>("AttributeValues", XmlNs);
            else
                AttributeValues.Clear();
            // An absent element yields null, matching the writer, which writes nothing for a null
            // sub-condition.
            ActiveSubcondition = reader.DeserializeIfPresent<AESubconditionElement>("ActiveSubcondition", XmlNs);
            // Each missing flag reads as false, the same default the writer passes for it.
            Enabled = reader.ReadElementContentAsBooleanWithDefault("Enabled", XmlNs, false);
            Active = reader.ReadElementContentAsBooleanWithDefault("Active", XmlNs, false);
            Acknowledged = reader.ReadElementContentAsBooleanWithDefault("Acknowledged", XmlNs, false);
            // A missing Quality element yields a fresh default instance.
            Quality = reader.DeserializeWithDefault<DAQuality>("Quality", XmlNs, DefaultQuality);
            // Missing times read as UTC tick zero, the default each time field shares.
            ActiveTime = reader.ReadElementContentAsDateTimeWithDefault("ActiveTime", XmlNs, DefaultActiveTime);
            SubconditionActiveTime = reader.ReadElementContentAsDateTimeWithDefault("SubconditionActiveTime", XmlNs, DefaultSubconditionActiveTime);
            InactiveTime = reader.ReadElementContentAsDateTimeWithDefault("InactiveTime", XmlNs, DefaultInactiveTime);
            AcknowledgeTime = reader.ReadElementContentAsDateTimeWithDefault("AcknowledgeTime", XmlNs, DefaultAcknowledgeTime);
            // Missing strings read as empty, which keeps both string fields non-null.
            AcknowledgerId = reader.ReadElementContentAsStringWithDefault("AcknowledgerId", XmlNs, "");
            Comment = reader.ReadElementContentAsStringWithDefault("Comment", XmlNs, "");
        }

        /// <summary>
        /// Writes the (serialization of the) class output into the given XmlWriter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, nameof(writer));
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, nameof(writer));

            // Base content is written first so that ReadXmlElement consumes it first.
            base.WriteXmlElement(writer);
            // An empty collection or dictionary is omitted, and the reader treats its absence as
            // empty.
            if (ShouldSerializeSubconditionElements())
                writer.Serialize("SubconditionElements", XmlNs, SubconditionElements);
            if (ShouldSerializeAttributeValues())
                writer.Serialize("AttributeValues", XmlNs, AttributeValues);
            // A null ActiveSubcondition produces no element.
            writer.SerializeIfNotNull("ActiveSubcondition", XmlNs, ActiveSubcondition);
            // Each value is written together with the same default that ReadXmlElement supplies
            // when the element is missing, so reading and writing agree.
            writer.WriteElementStringAsBooleanWithDefault("Enabled", XmlNs, Enabled, false);
            writer.WriteElementStringAsBooleanWithDefault("Active", XmlNs, Active, false);
            writer.WriteElementStringAsBooleanWithDefault("Acknowledged", XmlNs, Acknowledged, false);
            writer.SerializeWithDefault("Quality", XmlNs, Quality, DefaultQuality);
            // Times are written in Utc serialization mode, with the tick-zero defaults shared by
            // all four fields.
            writer.WriteElementStringAsDateTimeWithDefault("ActiveTime", XmlNs, ActiveTime, XmlDateTimeSerializationMode.Utc, DefaultActiveTime);
            writer.WriteElementStringAsDateTimeWithDefault("SubconditionActiveTime", XmlNs, SubconditionActiveTime, XmlDateTimeSerializationMode.Utc, DefaultSubconditionActiveTime);
            writer.WriteElementStringAsDateTimeWithDefault("InactiveTime", XmlNs, InactiveTime, XmlDateTimeSerializationMode.Utc, DefaultInactiveTime);
            writer.WriteElementStringAsDateTimeWithDefault("AcknowledgeTime", XmlNs, AcknowledgeTime, XmlDateTimeSerializationMode.Utc, DefaultAcknowledgeTime);
            // The strings are written with an empty-string default, mirroring the reader.
            writer.WriteElementStringWithDefault("AcknowledgerId", XmlNs, AcknowledgerId, "");
            writer.WriteElementStringWithDefault("Comment", XmlNs, Comment, "");
        }

        /// <summary>
        /// The XML namespace for XML serialization.
        /// </summary>
        [NotNull]
        private string XmlNs
        {
            get
            {
                // Computed on each access from this instance through
                // ObjectUtilities.DataContractStaticNamespace. Every element read and written
                // above uses it.
                var result = ObjectUtilities.DataContractStaticNamespace(this);
                Contract.Ensures(result != null);
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Provides a shallow copy of the current instance.
        /// This method is used internally by various instance methods and explicit interface implementations within the class.
        /// </summary>
        [NotNull]
        private AEConditionState Clone()
        {
            // Builds the copy through the constructor that takes an AEConditionState.
            // ICloneable.Clone reaches this method.
            var result = new AEConditionState(this);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Indicates whether <b>this</b> instance and a <paramref name="other"/> instance are of equal values.
        /// </summary>
        private bool Equals([NotNull] AEConditionState other)
        {
            // Compares every stored property and stops at the first difference. DateTime ==
            // compares ticks and ignores Kind, and string == is ordinal and case-sensitive.
            // AttributeValues and Quality are compared through ObjectUtilities.IsTrue. The
            // collection, sub-condition and quality comparisons use those types' own == operators.
            Contract.Requires<ArgumentNullException>(other != null, nameof(other));
            return
                (other.SubconditionElements == SubconditionElements) &&
                ObjectUtilities.IsTrue(other.AttributeValues == AttributeValues) &&
                (other.ActiveSubcondition == ActiveSubcondition) &&
                (other.Enabled == Enabled) &&
                (other.Active == Active) &&
                (other.Acknowledged == Acknowledged) &&
                ObjectUtilities.IsTrue(other.Quality == Quality) &&
                (other.ActiveTime == ActiveTime) &&
                (other.SubconditionActiveTime == SubconditionActiveTime) &&
                (other.InactiveTime == InactiveTime) &&
                (other.AcknowledgeTime == AcknowledgeTime) &&
                (other.AcknowledgerId == AcknowledgerId) &&
                (other.Comment == Comment);
        }

        // Under Code Contracts runtime checking, these conditions are verified when public members
        // finish. They cover the two strings and the four times. The collection, dictionary and
        // quality rely on their property contracts and the _inObjectInvariant window instead.
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(_acknowledgerId != null);
            Contract.Invariant(AEUtilities.IsValidTime(_acknowledgeTime));
            Contract.Invariant(AEUtilities.IsValidTime(_activeTime));
            Contract.Invariant(AEUtilities.IsValidTime(_inactiveTime));
            Contract.Invariant(_comment != null);
            Contract.Invariant(AEUtilities.IsValidTime(_subconditionActiveTime));
        }

        #region Serialization support methods

        #region AcknowledgeTime serialization support methods

        /// <summary>
        /// The ResetAcknowledgeTime() method for the property.
        /// </summary>
        private void ResetAcknowledgeTime()
        {
            // System.ComponentModel finds each ResetX and ShouldSerializeX pair below by name
            // through reflection. The property grid calls ResetX for its reset command and
            // ShouldSerializeX to decide whether the value is non-default and should be persisted.
            AcknowledgeTime = DefaultAcknowledgeTime;
        }

        /// <summary>
        /// The ShouldSerializeAcknowledgeTime() method for the property.
        /// </summary>
        private bool ShouldSerializeAcknowledgeTime()
        {
            // True for any time other than UTC tick zero, compared by ticks.
            return AcknowledgeTime != DefaultAcknowledgeTime;
        }

        #endregion

        #region AcknowledgeTimeLocal serialization support methods

        /// <summary>
        /// The ResetAcknowledgeTimeLocal() method for the property.
        /// </summary>
        private void ResetAcknowledgeTimeLocal()
        {
            // Assigns through AcknowledgeTimeLocal, so the default passes through ToUniversalTime.
            // In a zone two hours ahead, this stores UTC tick zero again.
            AcknowledgeTimeLocal = DefaultAcknowledgeTimeLocal;
        }

        /// <summary>
        /// The ShouldSerializeAcknowledgeTimeLocal() method for the property.
        /// </summary>
        private bool ShouldSerializeAcknowledgeTimeLocal()
        {
            // Compares two local views, both derived fresh on each call.
            return AcknowledgeTimeLocal != DefaultAcknowledgeTimeLocal;
        }

        #endregion

        #region ActiveTime serialization support methods

        /// <summary>
        /// The ResetActiveTime() method for the property.
        /// </summary>
        private void ResetActiveTime()
        {
            // Restores the tick-zero UTC default through the validating setter.
            ActiveTime = DefaultActiveTime;
        }

        /// <summary>
        /// The ShouldSerializeActiveTime() method for the property.
        /// </summary>
        private bool ShouldSerializeActiveTime()
        {
            // The XML writer also treats this tick-zero value as the default.
            return ActiveTime != DefaultActiveTime;
        }

        #endregion

        #region ActiveTimeLocal serialization support methods

        /// <summary>
        /// The ResetActiveTimeLocal() method for the property.
        /// </summary>
        private void ResetActiveTimeLocal()
        {
            // Goes through the local setter and its UTC conversion, as with the acknowledgement
            // time.
            ActiveTimeLocal = DefaultActiveTimeLocal;
        }

        /// <summary>
        /// The ShouldSerializeActiveTimeLocal() method for the property.
        /// </summary>
        private bool ShouldSerializeActiveTimeLocal()
        {
            // Both sides are converted with the same current zone, so they match whenever the UTC
            // values match.
            return ActiveTimeLocal != DefaultActiveTimeLocal;
        }

        #endregion

        #region AttributeValues serialization support methods

        /// <summary>
        /// The ResetAttributeValues() method for the property.
        /// </summary>
        private void ResetAttributeValues()
        {
            // Empties the existing dictionary in place rather than assigning a new one.
            AttributeValues.Clear();
        }

        /// <summary>
        /// The ShouldSerializeAttributeValues() method for the property.
        /// </summary>
        private bool ShouldSerializeAttributeValues()
        {
            // WriteXmlElement uses this too: zero entries means no AttributeValues element is
            // written.
            return AttributeValues.Count != 0;
        }

        #endregion

        #region InactiveTime serialization support methods

        /// <summary>
        /// The ResetInactiveTime() method for the property.
        /// </summary>
        private void ResetInactiveTime()
        {
            // Resets the inactive time to UTC tick zero.
            InactiveTime = DefaultInactiveTime;
        }

        /// <summary>
        /// The ShouldSerializeInactiveTime() method for the property.
        /// </summary>
        private bool ShouldSerializeInactiveTime()
        {
            // False only when InactiveTime holds the tick-zero default.
            return InactiveTime != DefaultInactiveTime;
        }

        #endregion

        #region InactiveTimeLocal serialization support methods

        /// <summary>
        /// The ResetInactiveTimeLocal() method for the property.
        /// </summary>
        private void ResetInactiveTimeLocal()
        {
            // Resets through the local setter, which converts back to UTC.
            InactiveTimeLocal = DefaultInactiveTimeLocal;
        }

        /// <summary>
        /// The ShouldSerializeInactiveTimeLocal() method for the property.
        /// </summary>
        private bool ShouldSerializeInactiveTimeLocal()
        {
            // Compares the local conversions of the stored value and of the default.
            return InactiveTimeLocal != DefaultInactiveTimeLocal;
        }

        #endregion

        #region Quality serialization support methods

        /// <summary>
        /// The ResetQuality() method for the property.
        /// </summary>
        private void ResetQuality()
        {
            // Assigns a new default instance through the Quality setter.
            Quality = DefaultQuality;
        }

        /// <summary>
        /// The ShouldSerializeQuality() method for the property.
        /// </summary>
        private bool ShouldSerializeQuality()
        {
            // Relies on DAQuality's != operator. Because DefaultQuality is new on each call, only
            // value equality can make this return false.
            return Quality != DefaultQuality;
        }

        #endregion

        #region SubconditionActiveTime serialization support methods

        /// <summary>
        /// The ResetSubconditionActiveTime() method for the property.
        /// </summary>
        private void ResetSubconditionActiveTime()
        {
            // Resets the sub-condition time to UTC tick zero through its validating setter.
            SubconditionActiveTime = DefaultSubconditionActiveTime;
        }

        /// <summary>
        /// The ShouldSerializeSubconditionActiveTime() method for the property.
        /// </summary>
        private bool ShouldSerializeSubconditionActiveTime()
        {
            // False only for the tick-zero default.
            return SubconditionActiveTime != DefaultSubconditionActiveTime;
        }

        #endregion

        #region SubconditionActiveTimeLocal serialization support methods

        /// <summary>
        /// The ResetSubconditionActiveTimeLocal() method for the property.
        /// </summary>
        private void ResetSubconditionActiveTimeLocal()
        {
            // Resets through the local setter, which converts back to UTC.
            SubconditionActiveTimeLocal = DefaultSubconditionActiveTimeLocal;
        }

        /// <summary>
        /// The ShouldSerializeSubconditionActiveTimeLocal() method for the property.
        /// </summary>
        private bool ShouldSerializeSubconditionActiveTimeLocal()
        {
            // Compares local conversions made with the same current zone.
            return SubconditionActiveTimeLocal != DefaultSubconditionActiveTimeLocal;
        }

        #endregion

        #region SubconditionElements serialization support methods

        /// <summary>
        /// The ResetSubconditionElements() method for the property.
        /// </summary>
        private void ResetSubconditionElements()
        {
            // Clears in place, so a collection shared with the constructor's caller is emptied as
            // well.
            SubconditionElements.Clear();
        }

        /// <summary>
        /// The ShouldSerializeSubconditionElements() method for the property.
        /// </summary>
        private bool ShouldSerializeSubconditionElements()
        {
            // WriteXmlElement uses this too: an empty collection writes no SubconditionElements
            // element.
            return SubconditionElements.Count != 0;
        }

        #endregion

        #endregion
    }
}
