/*
 * Holds one alarms-and-events notification as a mutable value object and carries it between
 * several forms: the validating constructor, binary serialization through a SerializationInfo
 * pair, XML element reading and writing, and a COM-visible interface whose members adapt nulls,
 * 32-bit integers and OLE dates to the public properties. Properties that need checks keep their
 * data in private fields guarded by contracts, and the object invariant at the end restates those
 * checks. The event type splits the data: condition-only members take part in XML and in equality
 * only when EventType equals AEEventTypes.Condition, while binary serialization always carries all
 * of them. The two defines keep the Contract calls and SuppressMessage attributes, which are
 * conditional on these symbols, in the compiled file.
 */
#define CODE_ANALYSIS
#define CONTRACTS_FULL

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.DataAccess;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// Contains event notification information.
    /// </summary>
    [Description("Contains event notification information.")]
    [DesignableAttribute]
    [SerializableAttribute]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Guid("54AC6592-B68F-4DC1-8586-597D200C266F")]
    [Instances(typeof(AEEventData))]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEEventDataInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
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
    [ComDefaultInterface(typeof (_AEEventData))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [CLSCompliant(true)]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public sealed partial class AEEventData : Info, _AEEventData, ICloneable
    {
        #region Private Fields

        // UTC backing value of ActiveTime. Every assignment in this class goes through the
        // ActiveTime setter, including the constructors, XML reading, Reset and the COM member, so
        // it keeps passing AEUtilities.IsValidTime as the invariant requires.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _activeTime;

        // Never null. The public setter rejects null, the COM setter turns null into an empty
        // string, and the main constructor assigns it directly only after its own null check.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _actorId;

        // A long holds every unsigned 32-bit value. The test attributes on CategoryId mark 0 and
        // 4294967295 as valid and -1 and 4294967296 as invalid, but AEUtilities.IsValidCategoryId
        // is what the setter actually enforces.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _categoryId;

        // Part of XML output and of equality only for condition events. Binary serialization
        // always writes it.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _conditionName;

        // Same handling as the condition name: never null, and used by XML and Equals only when
        // the event type is Condition.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _subconditionName;

        // Same range rules as the category ID; the setter enforces them through
        // AEUtilities.IsValidCookie. The COM member maps it to and from a 32-bit int.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _cookie;

        // Never null. ToString puts it in quotes after the severity.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _message;

        // Never null. It is written first among the XML elements and compared first in Equals.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _qualifiedSourceName;

        // UTC backing value of Time. TimeLocal reads and writes through it, converting with
        // ToLocalTime and ToUniversalTime.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _time;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance with the specified values.
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public AEEventData(
            [NotNull] string qualifiedSourceName,
            DateTime time,
            [NotNull] string message,
            [NotNull] AEEventType eventType,
            long categoryId,
            int severity,
            [NotNull] AEAttributeValueDictionary attributeValues,
            [NotNull] string conditionName,
            [NotNull] string subconditionName,
            bool enabled,
            bool active,
            bool acknowledged,
            [NotNull] DAQuality quality,
            bool acknowledgeRequired,
            DateTime activeTime,
            long cookie,
            [NotNull] string actorId)
        {
            // All preconditions run before any member is set, so a bad argument throws before
            // anything is stored. Null arguments give ArgumentNullException, failed range checks
            // give ArgumentOutOfRangeException, and times that IsValidTime rejects give
            // ArgumentException.
            Contract.Requires<ArgumentNullException>(qualifiedSourceName != null, "qualifiedSourceName");
            // The test attributes on Time expect local and unspecified-kind values to be rejected.
            // Callers holding local times should convert them first or set TimeLocal instead.
            Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(time), "time");
            Contract.Requires<ArgumentNullException>(quality != null, "quality");
            Contract.Requires<ArgumentNullException>(message != null, "message");
            Contract.Requires<ArgumentNullException>(eventType != null, "eventType");
            // Uses the same range test as the CategoryId setter, so the constructor cannot store a
            // value that the property would refuse.
            Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidCategoryId(categoryId), "categoryId");
            Contract.Requires<ArgumentNullException>(attributeValues != null, "attributeValues");
            Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
            Contract.Requires<ArgumentNullException>(subconditionName != null, "subconditionName");
            Contract.Requires<ArgumentNullException>(quality != null, "quality");
            // Checked even for non-condition events, because the invariant covers the active time
            // no matter what the event type is.
            Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(activeTime), "activeTime");
            // Checked with the same helper as the Cookie setter.
            Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidCookie(cookie), "cookie");
            Contract.Requires<ArgumentNullException>(actorId != null, "actorId");

            // Fill with constructor arguments
            this._qualifiedSourceName = qualifiedSourceName;
            // Members whose property has a checking setter (Time, CategoryId, ActiveTime, Cookie)
            // are assigned through that setter, which repeats its check. Strings that already
            // passed a null check above go straight into their fields.
            this.Time = time;
            this._message = message;
            this.EventType = eventType;
            this.CategoryId = categoryId;
            this.Severity = severity;
            // Only the reference is stored. Later changes the caller makes to this dictionary show
            // through this event, and ResetAttributeValues clears that same shared instance.
            this.AttributeValues = attributeValues;
            this._conditionName = conditionName;
            this._subconditionName = subconditionName;
            this.Enabled = enabled;
            this.Active = active;
            this.Acknowledged = acknowledged;
            // Stored by reference like the attribute dictionary. Equals and ShouldSerializeQuality
            // compare it through DAQuality's own inequality operator.
            this.Quality = quality;
            this.AcknowledgeRequired = acknowledgeRequired;
            this.ActiveTime = activeTime;
            this.Cookie = cookie;
            this._actorId = actorId;
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        private AEEventData([NotNull] SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Runs after the base constructor has restored the inherited entries.
            // SerializationInfo is keyed by name, so the reading order here does not have to
            // follow the writing order in GetObjectData; only the key strings must match.
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // The standard SerializationInfo getters throw when a key is missing, so data lacking
            // any of these keys fails here rather than yielding a partly filled object.
            this._qualifiedSourceName = info.GetStringNotNull("QualifiedSourceName");
            // Goes through the Time setter, so a stored time that fails IsValidTime is rejected
            // during deserialization instead of being kept.
            this.Time = info.GetDateTime("Time");
            this._message = info.GetStringNotNull("Message");
            // The event type is restored whatever its value, and all condition-only keys are read
            // below even for simple or tracking events.
            this.EventType = info.GetObjectNotNull<AEEventType>("EventType");
            // The range check in the CategoryId setter applies to deserialized values too.
            this.CategoryId = info.GetInt64("CategoryId");
            this.Severity = info.GetInt32("Severity");
            this.AttributeValues = info.GetObjectNotNull<AEAttributeValueDictionary>("AttributeValues");
            this._conditionName = info.GetStringNotNull("ConditionName");
            this._subconditionName = info.GetStringNotNull("SubconditionName");
            this.Enabled = info.GetBoolean("Enabled");
            this.Active = info.GetBoolean("Active");
            this.Acknowledged = info.GetBoolean("Acknowledged");
            this.Quality = info.GetObjectNotNull<DAQuality>("Quality");
            this.AcknowledgeRequired = info.GetBoolean("AcknowledgeRequired");
            // The active time is restored through its setter, so the same validity rule as for
            // Time applies.
            this.ActiveTime = info.GetDateTime("ActiveTime");
            this.Cookie = info.GetInt64("Cookie");
            // Read last, but any order works because entries are looked up by key.
            this._actorId = info.GetStringNotNull("ActorId");
        }

        #endregion

        #region Public Non-Static Properties

        /// <summary>
        /// Event source in qualified form.
        /// </summary>
        [Description("The source of event notification.")]
        [DefaultValue("")]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public string QualifiedSourceName { get { Contract.Ensures(Contract.Result<string>() != null); return this._qualifiedSourceName; } set { Contract.Requires<ArgumentNullException>(value != null, "value"); this._qualifiedSourceName = value; } }

        /// <summary>
        /// Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In UTC.
        /// </summary>
        [Description("Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In UTC.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime Time { get { Contract.Ensures(AEUtilities.IsValidTime(Contract.Result<DateTime>())); return this._time; } set { Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), "value"); this._time = value; } }

        /// <summary>
        /// Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In local time.
        /// </summary>
        [Description("Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In local time.")]
        [PropertyBehavior(false)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [XmlIgnore]
        public DateTime TimeLocal { get { Contract.Ensures(AEUtilities.IsValidTimeLocal(Contract.Result<DateTime>())); return this.Time.ToLocalTime(); } set { Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), "value"); this.Time = value.ToUniversalTime(); } }

        /// <summary>
        /// Event notification message describing the event.
        /// </summary>
        [Description("Event notification message describing the event.")]
        [DefaultValue("")]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public string Message { get { Contract.Ensures(Contract.Result<string>() != null); return this._message; } set { Contract.Requires<ArgumentNullException>(value != null, "value"); this._message = value; } }

        /// <summary>
        /// Event type: Simple, Condition-Related, or Tracking.
        /// </summary>
        [Description("Simple, Condition-Related, or Tracking event.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEEventTypeInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public AEEventType EventType { get; set; }

        /// <summary>
        /// Event category ID.
        /// </summary>
        [Description("Event category ID.")]
        [DefaultValue(0)]
        [PropertyBehavior(true)]
        [ValidValue((long)(0))]
        [ValidValue((long)(1))]
        [ValidValue((long)(1000))]
        [ValidValue((long)(99999999))]
        [ValidValue((long)(4294967294))]
        [ValidValue((long)(4294967295))]
        [InvalidValue((long)(-9223372036854775808), typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-2000, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue((long)(4294967296), typeof(ArgumentOutOfRangeException))]
        [InvalidValue((long)(9223372036854775807), typeof(ArgumentOutOfRangeException))]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public long CategoryId { get { Contract.Ensures(AEUtilities.IsValidCategoryId(Contract.Result<long>())); return this._categoryId; } set { Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidCategoryId(value), "value"); this._categoryId = value; } }

        /// <summary>
        /// Event severity (1..1000).
        /// </summary>
        [Description("Event severity (1..1000).")]
        [DefaultValue(0)]
        [PropertyBehavior(true)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2)]
        [ValidValue(500)]
        [ValidValue(999)]
        [ValidValue(1000)]
        [InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-222222, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(1001, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(333333333, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(2147483647, typeof(ArgumentOutOfRangeException))]
        public int Severity { get; set; }

        /// <summary>
        /// Vendor-specific event attributes.
        /// </summary>
        [Description("Vendor-specific event attributes.")]
        [PropertyBehavior(true)]
        [ValidValues(typeof(AEAttributeValueDictionary))]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEAttributeValueDictionaryInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public AEAttributeValueDictionary AttributeValues { get; set; }

        /// <summary>
        /// The name of the condition related to this event notification.
        /// </summary>
        [Description("The name of the condition related to this event notification.")]
        [DefaultValue("")]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public string ConditionName { get { Contract.Ensures(Contract.Result<string>() != null); return this._conditionName; } set { Contract.Requires<ArgumentNullException>(value != null, "value"); this._conditionName = value; } }

        /// <summary>
        /// The name of the current sub-condition, for multi-state conditions. For a single-state condition, this contains the condition name.
        /// </summary>
        [Description("The name of the current sub-condition, for multi-state conditions. For a single-state condition, this contains the condition name.")]
        [DefaultValue("")]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public string SubconditionName { get { Contract.Ensures(Contract.Result<string>() != null); return this._subconditionName; } set { Contract.Requires<ArgumentNullException>(value != null, "value"); this._subconditionName = value; } }

        /// <summary>
        /// New state of the condition: The condition is enabled.
        /// </summary>
        [Description("New state of the condition: The condition is enabled.")]
        [DefaultValue(false)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool Enabled { get; set; }

        /// <summary>
        /// New state of the condition: The condition is active.
        /// </summary>
        [Description("New state of the condition: The condition is active.")]
        [DefaultValue(false)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool Active { get; set; }

        /// <summary>
        /// New state of the condition: The condition is acknowledged.
        /// </summary>
        [Description("New state of the condition: The condition is acknowledged.")]
        [DefaultValue(false)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool Acknowledged { get; set; }

        /// <summary>
        /// Quality associated with the condition.
        /// </summary>
        [Description("Quality associated with the condition.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAQualityInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public DAQuality Quality { get; set; }

        /// <summary>
        /// This flag indicates that the related condition requires acknowledgment of this event.
        /// </summary>
        [Description("This flag indicates that the related condition requires acknowledgment of this event.")]
        [DefaultValue(false)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool AcknowledgeRequired { get; set; }

        /// <summary>
        /// Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In UTC.
        /// </summary>
        [Description("Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In UTC.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime ActiveTime { get { Contract.Ensures(AEUtilities.IsValidTime(Contract.Result<DateTime>())); return this._activeTime; } set { Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), "value"); this._activeTime = value; } }

        /// <summary>
        /// Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In local time.
        /// </summary>
        [Description("Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In local time.")]
        [PropertyBehavior(false)]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [XmlIgnore]
        public DateTime ActiveTimeLocal { get { Contract.Ensures(AEUtilities.IsValidTimeLocal(Contract.Result<DateTime>())); return this.ActiveTime.ToLocalTime(); } set { Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), "value"); this.ActiveTime = value.ToUniversalTime(); } }

        /// <summary>
        /// Server defined cookie associated with the event notification.
        /// </summary>
        [Description("Server defined cookie associated with the event notification.")]
        [DefaultValue(0)]
        [PropertyBehavior(true)]
        [ValidValue((long)(0))]
        [ValidValue((long)(1))]
        [ValidValue((long)(1000))]
        [ValidValue((long)(99999999))]
        [ValidValue((long)(4294967294))]
        [ValidValue((long)(4294967295))]
        [InvalidValue((long)(-9223372036854775808), typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-2000, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue((long)(4294967296), typeof(ArgumentOutOfRangeException))]
        [InvalidValue((long)(9223372036854775807), typeof(ArgumentOutOfRangeException))]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public long Cookie { get { Contract.Ensures(AEUtilities.IsValidCookie(Contract.Result<long>())); return this._cookie; } set { Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidCookie(value), "value"); this._cookie = value; } }

        /// <summary>
        /// Actor ID.
        /// </summary>
        [Description("Actor ID.")]
        [DefaultValue("")]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        public string ActorId { get { Contract.Ensures(Contract.Result<string>() != null); return this._actorId; } set { Contract.Requires<ArgumentNullException>(value != null, "value"); this._actorId = value; } }

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Default value of the <see cref="ActiveTime"/> property.
        /// </summary>
        public static DateTime DefaultActiveTime { get { return new DateTime(0, DateTimeKind.Utc); } }

        /// <summary>
        /// Default value of the <see cref="EventType"/> property.
        /// </summary>
        [NotNull]
        public static AEEventType DefaultEventType { get { Contract.Ensures(Contract.Result<AEEventType>() != null); return new AEEventType(); } }

        /// <summary>
        /// Default value of the <see cref="Quality"/> property.
        /// </summary>
        [NotNull]
        public static DAQuality DefaultQuality { get { Contract.Ensures(Contract.Result<DAQuality>() != null); return new DAQuality(); } }

        /// <summary>
        /// Default value of the <see cref="Time"/> property.
        /// </summary>
        public static DateTime DefaultTime { get { return new DateTime(0, DateTimeKind.Utc); } }

        /// <summary>
        /// An empty instance of <see cref="AEEventData"/>.
        /// </summary>
        [NotNull]
        public static AEEventData Empty { get { Contract.Ensures(Contract.Result<AEEventData>() != null); return new AEEventData(); } }

        #endregion

        #region Private Static Properties

        // Computed again on every call from the machine's current time-zone settings. Only
        // ResetActiveTimeLocal and ShouldSerializeActiveTimeLocal use it.
        private static DateTime DefaultActiveTimeLocal { get { return DefaultActiveTime.ToLocalTime(); } }

        // Local counterpart of DefaultTime, used only by the TimeLocal reset and serialize checks.
        private static DateTime DefaultTimeLocal { get { return DefaultTime.ToLocalTime(); } }

        #endregion

        #region Operators

        /// <summary>
        /// Tests whether two provided instances should be considered equal. Value-based comparison.
        /// </summary>
        public static bool operator ==([CanBeNull] AEEventData left, [CanBeNull] AEEventData right)
        {
            // Reference equality first covers both-null and same-instance. If exactly one side is
            // null the result is false; otherwise the typed private Equals compares the values.
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            // Inside the class, overload resolution picks the private Equals(AEEventData) over
            // Equals(object), so no type test happens here.
            return left.Equals(right);
        }

        /// <summary>
        /// Test whether two provided instances should be considered different. Value-based comparison.
        /// </summary>
        public static bool operator !=([CanBeNull] AEEventData left, [CanBeNull] AEEventData right)
        {
            // Defined as the negation of ==, so the two operators can never disagree.
            return !(left == right);
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Return whether the object passed is equal to this one. Value-based comparison.
        /// </summary>
        [ContractVerification(false)]
        public override bool Equals(object obj)
        {
            // Requires an exact runtime type match. A null or an object of any other type returns
            // false before the cast can fail.
            if (obj == null || GetType() != obj.GetType()) return false;
            AEEventData other = (AEEventData)obj;
            // Hands over to the typed overload, which holds the actual field comparison.
            return Equals(other);
        }

        /// <summary>
        /// Serve as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // Every instance gets the same constant. Equal instances therefore always hash alike,
            // even though every compared property is mutable.
            int result = 0;
            return result;
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // Guarantees a non-null result for DisplayString and debugger views.
            Contract.Ensures(Contract.Result<string>() != null);
            // Condition events get a fourth part showing the quality. For example, severity 500,
            // message Overheat on a condition event gives 500! "Overheat" @ followed by Time in
            // the current culture, then a semicolon and the quality's text. Other event types stop
            // after the time.
            string result = string.Format(
                CultureInfo.CurrentCulture,
                EventType == AEEventTypes.Condition
                    ? "{0}! \"{1}\" @{2}; {3}"
                    : "{0}! \"{1}\" @{2}",
                    Severity, Message, Time, Quality);
            return result;
        }

        #endregion

        #region ICloneable Methods

        /// <summary>
        /// Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            // Explicit ICloneable member. It returns the result of the typed private Clone, typed
            // as object.
            Contract.Ensures(Contract.Result<object>() != null);
            object result = this.Clone();
            return result;
        }

        #endregion

        #region ISerializable Methods

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The contract form and the NoContract call both reject a null info before anything is
            // written.
            Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");
            // Base entries go in first. This matches the deserialization constructor, which calls
            // base(info, context) before reading these keys.
            base.GetObjectData(info, context);
            // Every member is written regardless of the event type, unlike the XML writer. A
            // binary round trip therefore keeps the condition fields of non-condition events.
            info.AddValue("QualifiedSourceName", this.QualifiedSourceName);
            info.AddValue("Time", this.Time);
            info.AddValue("Message", this.Message);
            info.AddValue("EventType", this.EventType);
            info.AddValue("CategoryId", this.CategoryId);
            info.AddValue("Severity", this.Severity);
            info.AddValue("AttributeValues", this.AttributeValues);
            info.AddValue("ConditionName", this.ConditionName);
            info.AddValue("SubconditionName", this.SubconditionName);
            info.AddValue("Enabled", this.Enabled);
            info.AddValue("Active", this.Active);
            info.AddValue("Acknowledged", this.Acknowledged);
            // The cast to object selects the AddValue(string, object) overload for the quality.
            info.AddValue("Quality", (object) this.Quality);
            info.AddValue("AcknowledgeRequired", this.AcknowledgeRequired);
            info.AddValue("ActiveTime", this.ActiveTime);
            info.AddValue("Cookie", this.Cookie);
            // Each key string here must stay identical to the one read in the deserialization
            // constructor. Renaming one on either side breaks reading of streams already written.
            info.AddValue("ActorId", this.ActorId);
        }

        #endregion

        #region Private Nested _AEEventData Interface

        // Lets COM clients, which see only interface members, get the ToString text.
        string _AEEventData.DisplayString { get { string result = this.ToString(); return result; } }

        // Reads and writes go through OADateRoundtrip. Take receives DateTimeKind.Utc, the kind
        // the ActiveTime setter's validity check is paired with.
        DateTime _AEEventData.ActiveTime { get { DateTime result = OADateRoundtrip.Give(this.ActiveTime); return result; } set { this.ActiveTime = OADateRoundtrip.Take(value, DateTimeKind.Utc); } }

        // Take receives DateTimeKind.Local, and the ActiveTimeLocal setter then converts the value
        // to UTC before storing it.
        DateTime _AEEventData.ActiveTimeLocal { get { DateTime result = OADateRoundtrip.Give(this.ActiveTimeLocal); return result; } set { this.ActiveTimeLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); } }

        // The string members of the COM interface share one pattern: getters never return null,
        // and setters turn a null into an empty string instead of letting the public setter throw
        // ArgumentNullException.
        string _AEEventData.ActorId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = this.ActorId;
                return result;
            }
            // A COM client that passes null ends up storing an empty string.
            set { this.ActorId = ((value == null) ? ("") : (value)); }
        }

        // Exposes the unsigned 32-bit category ID as a signed int, because the COM interface
        // member is declared as int.
        int _AEEventData.CategoryId
        {
            // A long-to-int cast keeps the low 32 bits in an unchecked context. For example,
            // 4294967295 reads as -1 and 3000000000 reads as -1294967296.
            get { int result = (int)(this.CategoryId); return result; }
            // Casting an int to uint reinterprets the bits, and the result widens to long. For
            // example, -1 becomes 4294967295, so a value read through the getter and written back
            // is unchanged and always lies within 0 to 4294967295.
            set { this.CategoryId = (uint)value; }
        }

        string _AEEventData.ConditionName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = this.ConditionName;
                return result;
            }
            // Same null-to-empty mapping as the actor ID, which keeps the condition-name invariant
            // intact.
            set { this.ConditionName = ((value == null) ? ("") : (value)); }
        }

        // Same signed/unsigned mapping as the category ID. For example, a cookie of 4294967294
        // reads as -2 and writes back as 4294967294.
        int _AEEventData.Cookie
        {
            // The truncating cast makes the values above 2147483647 that the range allows come out
            // negative.
            get { int result = (int)(this.Cookie); return result; }
            // The uint cast keeps the stored cookie non-negative whatever int the client passes.
            set { this.Cookie = (uint)value; }
        }

        string _AEEventData.Message
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = this.Message;
                return result;
            }
            // An empty message is stored instead of failing on null.
            set { this.Message = ((value == null) ? ("") : (value)); }
        }

        string _AEEventData.QualifiedSourceName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = this.QualifiedSourceName;
                return result;
            }
            // An empty source name is stored instead of failing on null.
            set { this.QualifiedSourceName = ((value == null) ? ("") : (value)); }
        }

        string _AEEventData.SubconditionName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = this.SubconditionName;
                return result;
            }
            // An empty subcondition name is stored instead of failing on null.
            set { this.SubconditionName = ((value == null) ? ("") : (value)); }
        }

        // Same OLE date handling as ActiveTime, with DateTimeKind.Utc passed to Take.
        DateTime _AEEventData.Time { get { DateTime result = OADateRoundtrip.Give(this.Time); return result; } set { this.Time = OADateRoundtrip.Take(value, DateTimeKind.Utc); } }

        // Take receives DateTimeKind.Local; the TimeLocal setter then stores the value converted
        // to UTC.
        DateTime _AEEventData.TimeLocal { get { DateTime result = OADateRoundtrip.Give(this.TimeLocal); return result; } set { this.TimeLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); } }

        #endregion

        #region XML Serialization

        /// <summary>
        /// XmlSerializable support.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            // Reads child elements in the order WriteXmlElement writes them. XmlReader moves
            // forward only, so reordering or adding an element on one side but not the other
            // shifts every later read.
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");
            // The base class consumes its own elements first, in step with the writer, which also
            // calls the base first.
            base.ReadXmlElement(reader);
            // Each read passes the same default value as the matching write below, which keeps the
            // two methods symmetric.
            this.QualifiedSourceName = reader.ReadElementContentAsStringWithDefault("QualifiedSourceName", this.XmlNs, "");
            // DateTime equality ignores Kind, so default(DateTime) compares equal to the UTC
            // DefaultTime, since both have zero ticks.
            this.Time = reader.ReadElementContentAsDateTimeWithDefault("Time", this.XmlNs, default(DateTime));
            this.Message = reader.ReadElementContentAsStringWithDefault("Message", this.XmlNs, "");
            // The event type has to be read before the condition test further down, because that
            // test decides whether the rest of the elements are read.
            this.EventType = reader.DeserializeWithDefault<AEEventType>("EventType", this.XmlNs, AEEventData.DefaultEventType);
            this.CategoryId = reader.ReadElementContentAsLongWithDefault("CategoryId", this.XmlNs, 0L);
            this.Severity = reader.ReadElementContentAsIntWithDefault("Severity", this.XmlNs, 0);
            // ActorId is a common element, so it is read for every event type and comes before
            // AttributeValues, as in the writer.
            this.ActorId = reader.ReadElementContentAsStringWithDefault("ActorId", this.XmlNs, "");
            // Falls back to a new empty dictionary, the same state the writer leaves out when the
            // dictionary has no entries.
            this.AttributeValues = reader.DeserializeWithDefault<AEAttributeValueDictionary>("AttributeValues", this.XmlNs, new AEAttributeValueDictionary());
            // Non-condition events stop here. Their condition-only members are neither read nor
            // reset, so they keep whatever values the object held before this call.
            if (this.EventType != AEEventTypes.Condition) return;
            this.ConditionName = reader.ReadElementContentAsStringWithDefault("ConditionName", this.XmlNs, "");
            this.SubconditionName = reader.ReadElementContentAsStringWithDefault("SubconditionName", this.XmlNs, "");
            this.Enabled = reader.ReadElementContentAsBooleanWithDefault("Enabled", this.XmlNs, false);
            this.Active = reader.ReadElementContentAsBooleanWithDefault("Active", this.XmlNs, false);
            this.Acknowledged = reader.ReadElementContentAsBooleanWithDefault("Acknowledged", this.XmlNs, false);
            // A fresh DefaultQuality instance is the fallback, the same value the writer compares
            // against.
            this.Quality = reader.DeserializeWithDefault<DAQuality>("Quality", this.XmlNs, AEEventData.DefaultQuality);
            this.AcknowledgeRequired = reader.ReadElementContentAsBooleanWithDefault("AcknowledgeRequired", this.XmlNs, false);
            // Uses the same default-time rule as Time; DateTime comparison ignores Kind.
            this.ActiveTime = reader.ReadElementContentAsDateTimeWithDefault("ActiveTime", this.XmlNs, default(DateTime));
            // The last condition element; its position must match the writer's last element.
            this.Cookie = reader.ReadElementContentAsLongWithDefault("Cookie", this.XmlNs, 0L);
        }

        /// <summary>
        /// XmlSerializable support.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            // The write order below fixes the read order that ReadXmlElement depends on.
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");
            // Base elements come first, matching the reader.
            base.WriteXmlElement(writer);
            writer.WriteElementStringWithDefault("QualifiedSourceName", this.XmlNs, this.QualifiedSourceName, "");
            // Written in UTC mode, which matches the UTC values Time holds.
            writer.WriteElementStringAsDateTimeWithDefault("Time", this.XmlNs, this.Time, XmlDateTimeSerializationMode.Utc, default(DateTime));
            writer.WriteElementStringWithDefault("Message", this.XmlNs, this.Message, "");
            // Serialized against a freshly built DefaultEventType, the same value the reader uses
            // as its fallback.
            writer.SerializeWithDefault<AEEventType>("EventType", this.XmlNs, this.EventType, AEEventData.DefaultEventType);
            writer.WriteElementStringAsLongWithDefault("CategoryId", this.XmlNs, this.CategoryId, 0L);
            writer.WriteElementStringAsIntWithDefault("Severity", this.XmlNs, this.Severity, 0);
            // Written before AttributeValues, as the reader expects.
            writer.WriteElementStringWithDefault("ActorId", this.XmlNs, this.ActorId, "");
            // AttributeValues has no default-aware helper, so the element is written only when the
            // dictionary has at least one entry.
            if (this.ShouldSerializeAttributeValues()) writer.Serialize<AEAttributeValueDictionary>("AttributeValues", this.XmlNs, this.AttributeValues);
            // Mirrors the early return in the reader: simple and tracking events end here.
            if (this.EventType != AEEventTypes.Condition) return;
            writer.WriteElementStringWithDefault("ConditionName", this.XmlNs, this.ConditionName, "");
            writer.WriteElementStringWithDefault("SubconditionName", this.XmlNs, this.SubconditionName, "");
            writer.WriteElementStringAsBooleanWithDefault("Enabled", this.XmlNs, this.Enabled, false);
            writer.WriteElementStringAsBooleanWithDefault("Active", this.XmlNs, this.Active, false);
            writer.WriteElementStringAsBooleanWithDefault("Acknowledged", this.XmlNs, this.Acknowledged, false);
            // Compared with a new DefaultQuality, the value the reader falls back to.
            writer.SerializeWithDefault<DAQuality>("Quality", this.XmlNs, this.Quality, AEEventData.DefaultQuality);
            writer.WriteElementStringAsBooleanWithDefault("AcknowledgeRequired", this.XmlNs, this.AcknowledgeRequired, false);
            // Written in UTC mode, like Time.
            writer.WriteElementStringAsDateTimeWithDefault("ActiveTime", this.XmlNs, this.ActiveTime, XmlDateTimeSerializationMode.Utc, default(DateTime));
            // The last element; it must stay in step with the reader's last read.
            writer.WriteElementStringAsLongWithDefault("Cookie", this.XmlNs, this.Cookie, 0L);
        }

        #endregion

        #region Private Methods

        // The namespace given to every element read and written by this class, taken from
        // ObjectUtilities.DataContractStaticNamespace for AEEventData.
        [NotNull]
        private string XmlNs { get { Contract.Ensures(Contract.Result<string>() != null); return ObjectUtilities.DataContractStaticNamespace<AEEventData>(this); } }

        // Backs ICloneable.Clone. The copy constructor builds a new instance from this one.
        [NotNull]
        private AEEventData Clone()
        {
            Contract.Ensures(Contract.Result<AEEventData>() != null);
            // How deeply the copy constructor copies AttributeValues and Quality determines
            // whether a clone shares them with the source.
            AEEventData result = new AEEventData(this);
            return result;
        }

        // Compares the common members first and the condition-only members only for condition
        // events. For example, two Simple events that differ only in Cookie are equal, while two
        // Condition events that differ in Cookie are not.
        private bool Equals([NotNull] AEEventData other)
        {
            // Callers inside the class have already ruled out null: the equality operator and
            // Equals(object) check it first.
            Contract.Requires<ArgumentNullException>(other != null, "other");
            // Strings compare by value through string's operator. EventType, AttributeValues and
            // Quality use their own types' inequality operators.
            if (other.QualifiedSourceName != this.QualifiedSourceName || other.Time != this.Time || other.Message != this.Message
                || other.EventType != this.EventType || other.CategoryId != this.CategoryId || other.Severity != this.Severity
                || other.ActorId != this.ActorId || other.AttributeValues != this.AttributeValues)
                return false;
            // EventType was already found equal above, so checking only the other side's type is
            // enough to decide whether condition fields count.
            if (other.EventType != AEEventTypes.Condition) return true;
            // These are the same members that the XML writer emits only for condition events.
            if (other.ConditionName != this.ConditionName || other.SubconditionName != this.SubconditionName
                || other.Enabled != this.Enabled || other.Active != this.Active || other.Acknowledged != this.Acknowledged
                || other.Quality != this.Quality || other.AcknowledgeRequired != this.AcknowledgeRequired || other.ActiveTime != this.ActiveTime
                || other.Cookie != this.Cookie)
                return false;
            // Every compared member matched.
            return true;
        }

        #endregion

        #region Methods That Control XML Serialization, TypeConverter Support, and Similar

        // ComponentModel finds ResetX and ShouldSerializeX methods by name through reflection,
        // even when they are private. Renaming a property therefore requires renaming its pair.
        private void ResetActiveTime()
        {
            this.ActiveTime = AEEventData.DefaultActiveTime;
        }

        // DateTime comparison ignores Kind, so only the tick count decides here.
        private bool ShouldSerializeActiveTime()
        {
            return (this.ActiveTime != AEEventData.DefaultActiveTime);
        }

        // Goes through the local setter, which converts back to UTC before storing.
        private void ResetActiveTimeLocal()
        {
            this.ActiveTimeLocal = AEEventData.DefaultActiveTimeLocal;
        }

        // Both sides are converted with the current time-zone settings before the comparison.
        private bool ShouldSerializeActiveTimeLocal()
        {
            return (this.ActiveTimeLocal != AEEventData.DefaultActiveTimeLocal);
        }

        private void ResetAttributeValues()
        {
            // Clears the existing dictionary in place instead of replacing it, so every holder of
            // this reference sees it emptied.
            this.AttributeValues.Clear();
        }

        private bool ShouldSerializeAttributeValues()
        {
            // Also decides whether WriteXmlElement emits the AttributeValues element at all.
            return (this.AttributeValues.Count != 0);
        }

        private void ResetEventType()
        {
            // A new default instance is built on each call, so no two events share this object.
            this.EventType = AEEventData.DefaultEventType;
        }

        private bool ShouldSerializeEventType()
        {
            // Compares with a freshly built AEEventType through that type's own inequality
            // operator.
            return (this.EventType != AEEventData.DefaultEventType);
        }

        private void ResetQuality()
        {
            // Assigns a new DAQuality instance each time.
            this.Quality = AEEventData.DefaultQuality;
        }

        private bool ShouldSerializeQuality()
        {
            // Compares with a freshly built DAQuality through that type's own inequality operator.
            return (this.Quality != AEEventData.DefaultQuality);
        }

        private void ResetTime()
        {
            // Zero ticks with UTC kind, which IsValidTime must accept for this setter not to
            // throw.
            this.Time = AEEventData.DefaultTime;
        }

        private bool ShouldSerializeTime()
        {
            // Only the tick count decides, because DateTime comparison ignores Kind.
            return (this.Time != AEEventData.DefaultTime);
        }

        private void ResetTimeLocal()
        {
            // The local setter converts back to UTC before storing.
            this.TimeLocal = AEEventData.DefaultTimeLocal;
        }

        private bool ShouldSerializeTimeLocal()
        {
            // Both sides depend on the current time-zone settings when they are computed.
            return (this.TimeLocal != AEEventData.DefaultTimeLocal);
        }

        #endregion

        #region Private Parts Copy

        #region Private _AEEventData Interface

        // COM clients reach only interface members, so this forwards to base.GetType() to let them
        // query the type.
        Type _AEEventData.GetType()
        {
            Type result = base.GetType();
            return result;
        }

        #endregion

        #region ContractInvariantMethod

        /// <summary>
        /// Object invariant.
        /// </summary>
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // Restates the setter checks on the backing fields. Any new write path must keep each
            // of these conditions true.
            Contract.Invariant(AEUtilities.IsValidTime(this._activeTime));
            Contract.Invariant(this._actorId != null);
            Contract.Invariant(AEUtilities.IsValidCategoryId(this._categoryId));
            Contract.Invariant(this._conditionName != null);
            Contract.Invariant(AEUtilities.IsValidCookie(this._cookie));
            Contract.Invariant(this._message != null);
            Contract.Invariant(this._qualifiedSourceName != null);
            Contract.Invariant(this._subconditionName != null);
            Contract.Invariant(AEUtilities.IsValidTime(this._time));
            // EventType, AttributeValues and Quality are auto-properties, so their non-null rule
            // is stated here rather than in their accessors.
            Contract.Invariant(this.EventType != null);
            // Zero, the DefaultValue of Severity, is accepted through allowZero; other values must
            // satisfy IsValidEventSeverity.
            Contract.Invariant(AEUtilities.IsValidEventSeverity(this.Severity, allowZero: true));
            Contract.Invariant(this.AttributeValues != null);
            // Quality must be non-null even for non-condition events, which never write it to XML.
            Contract.Invariant(this.Quality != null);
        }

        #endregion

        #endregion
    }
}
