/*
 * Holds the arguments for acknowledging an alarms-and-events condition: server, source node,
 * condition name, active time, cookie, acknowledger identity and comment. It makes them
 * comparable, cloneable and serializable both through SerializationInfo and through XML elements.
 * Every setter rejects null or invalid input before storing, then calls ObjectInvariant, which
 * checks all fields unless _suppressInvariant is set. Compound steps such as the local-time setter
 * and GetObjectData raise that flag around their inner work, restore it, and check once at the
 * end. The XML reader and writer handle the base content first, then the same seven elements in
 * the same order with matching names and defaults.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
    /// <summary>
    /// OPC AE-like class for arguments to an acknowledge condition operation.
    /// </summary>
    /// <remarks>
    /// This type is defined in the EasyOPC product.
    /// </remarks>
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.OperationModel.AEAcknowledgeConditionArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Serializable]
    [ComVisible(false)]
    public partial class AEAcknowledgeConditionArguments : OperationArguments, ICloneable
    {
        // -- Fields --

        /// <summary>
        /// Default value of the corresponding property.
        /// </summary>
        public const string DefaultAcknowledgerId = "{BriviNex.EasyOpc.AlarmsAndEvents.OperationModel.AEAcknowledgeConditionArguments}";

        /// <summary>
        /// Default value of the corresponding property.
        /// </summary>
        public const string DefaultComment = "";

        /// <summary>
        /// Default value of the corresponding property.
        /// </summary>
        public const string DefaultConditionName = "";

        /// <summary>
        /// Backing field for AcknowledgerId; like the other reference-typed fields it must be
        /// non-null, which ObjectInvariant checks.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _acknowledgerId;

        /// <summary>
        /// Backing field for ActiveTime; its zero value is default(DateTime), the same default the
        /// XML reader and writer use, and ObjectInvariant requires it to pass
        /// AEUtilities.IsValidTime.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _activeTime;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _comment;

        /// <summary>
        /// Server-supplied cookie; any long is accepted and nothing validates it.
        /// </summary>
        private long _cookie;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _conditionName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private ServerDescriptor _serverDescriptor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private AENodeDescriptor _sourceDescriptor;

        /// <summary>
        /// When true, ObjectInvariant does nothing. ObjectInvariant raises it during its own checks
        /// to stop re-entry, and setters that call other setters raise it so the inner check is
        /// skipped and one check runs at the end. Callers save the old value and restore it, so an
        /// outer suppression stays in force; being protected, derived types can use the same
        /// pattern.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected bool _suppressInvariant;

        /// <summary>
        /// Default value of the corresponding property.
        /// </summary>
        [NotNull]
        public static ServerDescriptor DefaultServerDescriptor
        {
            // Returns the shared ServerDescriptor.Null value, which ResetServerDescriptor,
            // ShouldSerializeServerDescriptor and the XML reader and writer all use as the
            // default.
            get { return BriviNex.EasyOpc.ServerDescriptor.Null; }
        }

        /// <summary>
        /// Default value of the corresponding property.
        /// </summary>
        [NotNull]
        public static AENodeDescriptor DefaultSourceDescriptor
        {
            // Creates a new AENodeDescriptor on every call, so two reads never give the same
            // instance; comparisons against it depend on how AENodeDescriptor defines its
            // operators rather than on reference identity.
            get { return new AENodeDescriptor(); }
        }

        /// <summary>
        /// Two references to one object, including two nulls, are equal; one null and one non-null
        /// are not. Otherwise the call binds to the protected typed Equals, which compares the base
        /// state and then every property.
        /// </summary>
        public static bool operator ==([CanBeNull] AEAcknowledgeConditionArguments left, [CanBeNull] AEAcknowledgeConditionArguments right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((left is null) || (right is null))
            {
                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=([CanBeNull] AEAcknowledgeConditionArguments left, [CanBeNull] AEAcknowledgeConditionArguments right)
        {
            return !(left == right);
        }

        // -- Properties --

        /// <summary>
        /// Gets or sets the OPC server descriptor that is an argument to the operation.
        /// </summary>
        [NotNull]
        [Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        public ServerDescriptor ServerDescriptor
        {
            get
            {
                ServerDescriptor result = _serverDescriptor;
                return result;
            }
            set
            {
                // Null is rejected before the field changes, so a failed set leaves the previous
                // descriptor in place.
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                _serverDescriptor = value;
                // Re-checks every field rule after the store; inside a suppressed compound step
                // this returns at once.
                ObjectInvariant();
            }
        }

        /// <summary>
        /// Contains fully qualified source name.
        /// </summary>
        [NotNull]
        [Description("Contains fully qualified source name.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        public AENodeDescriptor SourceDescriptor
        {
            get
            {
                AENodeDescriptor result = _sourceDescriptor;
                return result;
            }
            set
            {
                // Same rule as ServerDescriptor: null throws and the old value is kept.
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                _sourceDescriptor = value;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// A condition name, identifying the condition that is being acknowledged.
        /// </summary>
        [NotNull]
        [DefaultValue("")]
        [Description("A condition name, identifying the condition that is being acknowledged.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        public string ConditionName
        {
            get
            {
                string result = _conditionName;
                return result;
            }
            set
            {
                // Only null is refused; an empty string is allowed and is the default.
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                _conditionName = value;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// An active time corresponding to the Source and Condition Name pair. In UTC.
        /// </summary>
        [DefaultValue(typeof(DateTime), "")]
        [Description("An active time corresponding to the Source and Condition Name pair. In UTC.")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime ActiveTime
        {
            get
            {
                DateTime result = _activeTime;
                return result;
            }
            set
            {
                // The value must pass AEUtilities.IsValidTime; the attributes above list UTC and
                // boundary values as accepted and local or unspecified-kind values as rejected
                // with ArgumentException. The value is stored as given with no conversion, so
                // callers holding local time should set ActiveTimeLocal instead.
                if (!(AEUtilities.IsValidTime(value)))
                    throw new ArgumentException(null, nameof(value));
                // Restates the same condition as a Code Contracts precondition for tooling; the
                // explicit throw above already enforces it at run time.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTime(value), "IsValidTime(time)");

                _activeTime = value;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// An active time corresponding to the Source and Condition Name pair. In local time.
        /// </summary>
        [DefaultValue(typeof(DateTime), "")]
        [Description("An active time corresponding to the Source and Condition Name pair. In local time.")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PropertyBehavior(false)]
        [RefreshProperties(RefreshProperties.All)]
        public DateTime ActiveTimeLocal
        {
            get
            {
                // Converts the stored value with ToLocalTime; for example a stored 12:00 UTC read
                // on a machine at UTC+2 yields 14:00 with Kind Local.
                DateTime rawResult = ActiveTime;
                DateTime result = rawResult.ToLocalTime();
                Contract.Ensures(AEUtilities.IsValidTimeLocal(result));
                return result;
            }
            set
            {
                // Accepts only values passing IsValidTimeLocal, the local-time counterpart of the
                // check made by ActiveTime.
                if (!(AEUtilities.IsValidTimeLocal(value)))
                    throw new ArgumentException(null, nameof(value));
                Contract.Requires<ArgumentException>(AEUtilities.IsValidTimeLocal(value), "IsValidTimeLocal(time)");

                // Saves the flag and raises it so the ActiveTime setter's own invariant check is
                // skipped, restores the saved value afterwards, and lets the single
                // ObjectInvariant call below check the finished state. Trace: 14:00 local at UTC+2
                // becomes 12:00 UTC, which ActiveTime still validates with IsValidTime before
                // storing.
                bool isSet = _suppressInvariant;
                _suppressInvariant = true;
                ActiveTime = value.ToUniversalTime();
                _suppressInvariant = isSet;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// A server supplied "cookie".
        /// </summary>
        [DefaultValue(0)]
        [Description("A server supplied \"cookie\".")]
        [PropertyBehavior(true)]
        public long Cookie
        {
            get
            {
                long result = _cookie;
                return result;
            }
            set
            {
                // Every long, including zero and negatives, is accepted; the invariant call only
                // concerns the other fields.
                _cookie = value;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// A string passed in by the client, identifying who is acknowledging the condition.
        /// </summary>
        [NotNull]
        [DefaultValue("")]
        [Description("A string passed in by the client, identifying who is acknowledging the condition.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        public string AcknowledgerId
        {
            get
            {
                string result = _acknowledgerId;
                return result;
            }
            set
            {
                // Only null is refused. DefaultValue declares an empty string for designers, while
                // the XML reader and writer use DefaultAcknowledgerId as their default.
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                _acknowledgerId = value;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// Comment string passed in by the client associated with acknowledging the condition.
        /// </summary>
        [NotNull]
        [DefaultValue("")]
        [Description("Comment string passed in by the client associated with acknowledging the condition.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        public string Comment
        {
            get
            {
                string result = _comment;
                return result;
            }
            set
            {
                // Only null is refused; an empty comment is the default.
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                _comment = value;
                ObjectInvariant();
            }
        }

        /// <summary>
        /// Requires the exact same runtime type, so a derived-type instance never equals a plain
        /// instance through this overload even when every property matches; after that check the
        /// cast below cannot fail.
        /// </summary>
        [ContractVerification(false)]
        public override bool Equals([CanBeNull] object obj)
        {
            if ((obj is null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            AEAcknowledgeConditionArguments other = (AEAcknowledgeConditionArguments)obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Starts from the base hash and XORs in the hash of each property the typed Equals
            // compares, so equal objects hash equally. Every property is settable and the hash
            // follows them, so an instance used as a dictionary key should not be changed while
            // stored.
            int result = base.GetHashCode();
            result ^= ServerDescriptor.GetHashCode();
            result ^= SourceDescriptor.GetHashCode();
            result ^= ConditionName.GetHashCode();
            result ^= ActiveTime.GetHashCode();
            result ^= Cookie.GetHashCode();
            result ^= AcknowledgerId.GetHashCode();
            result ^= Comment.GetHashCode();
            result ^= 0;
            return result;
        }

        /// <summary>
        /// Explicit ICloneable implementation forwarding to the private typed Clone, so callers
        /// through the interface get a new instance built by the copy constructor.
        /// </summary>
        object ICloneable.Clone()
        {
            object result = Clone();
            Contract.Ensures(!(result is null));
            return result;
        }

        /// <summary>
        /// Writes state for the SerializationInfo-based serialization pattern; a null info fails
        /// through the contract and the explicit not-null check.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(!(info is null));
            // The flag is raised while values are read out so no intermediate invariant check
            // runs, then restored, and one check runs at the end.
            bool isSet = _suppressInvariant;
            _suppressInvariant = true;
            NoContract.RequiresNotNull(info, nameof(info));

            // Base state is written first. The seven entries after it use the property names as
            // keys, so anything reading this SerializationInfo must ask for those keys. Reference
            // values are cast to object to select AddValue(string, object), while ActiveTime and
            // Cookie use the typed DateTime and long overloads.
            base.GetObjectData(info, context);
            info.AddValue("ServerDescriptor", (object)ServerDescriptor);
            info.AddValue("SourceDescriptor", (object)SourceDescriptor);
            info.AddValue("ConditionName", (object)ConditionName);
            info.AddValue("ActiveTime", ActiveTime);
            info.AddValue("Cookie", Cookie);
            info.AddValue("AcknowledgerId", (object)AcknowledgerId);
            info.AddValue("Comment", (object)Comment);
            _suppressInvariant = isSet;
            ObjectInvariant();
        }

        /// <summary>
        /// Unlike Equals(object), a null argument throws instead of returning false; both the ==
        /// operator and Equals(object) rule out null before calling here.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] AEAcknowledgeConditionArguments other)
        {
            if (other is null)
                throw new ArgumentNullException(nameof(other));

            // Compares the base state first, then each property. ServerDescriptor's == result is
            // turned into a bool with IsTrue, and strings compare by ordinal value through string
            // ==. ActiveTime uses DateTime ==, which compares ticks only, so two values with equal
            // ticks but different Kind count as equal.
            return (base.Equals(other))
                && ((other.ServerDescriptor == ServerDescriptor).IsTrue())
                && (other.SourceDescriptor == SourceDescriptor)
                && (other.ConditionName == ConditionName)
                && (other.ActiveTime == ActiveTime)
                && (other.Cookie == Cookie)
                && (other.AcknowledgerId == AcknowledgerId)
                && (other.Comment == Comment)
                && true;
        }

        /// <summary>
        /// Reads this class's elements after the base content, in the same order WriteXmlElement
        /// writes them; keep both methods in step, with each element using the same name, namespace
        /// and default on both sides.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            // Checked before anything is read, so a null reader throws ArgumentNullException and
            // leaves the object unchanged.
            if (reader is null)
                throw new ArgumentNullException(nameof(reader));
            reader.RequiresNotNull(nameof(reader));

            // Each assignment below goes through the property setter, so a value read from XML is
            // validated exactly as a direct set would be; for example an ActiveTime that fails
            // IsValidTime throws ArgumentException partway through the read.
            base.ReadXmlElement(reader);

            // ServerDescriptor (never nillable)
            ServerDescriptor = reader.DeserializeWithDefault<ServerDescriptor>("ServerDescriptor", XmlNs, DefaultServerDescriptor);
            // SourceDescriptor (never nillable)
            SourceDescriptor = reader.DeserializeWithDefault<AENodeDescriptor>("SourceDescriptor", XmlNs, DefaultSourceDescriptor);
            // ConditionName (non-nillable with default)
            ConditionName = reader.ReadElementContentAsStringWithDefault("ConditionName", XmlNs, DefaultConditionName);
            // ActiveTime
            ActiveTime = reader.ReadElementContentAsDateTimeWithDefault("ActiveTime", XmlNs, (DateTime)default);
            // Cookie
            Cookie = reader.ReadElementContentAsLongWithDefault("Cookie", XmlNs, 0);
            // AcknowledgerId (non-nillable with default)
            AcknowledgerId = reader.ReadElementContentAsStringWithDefault("AcknowledgerId", XmlNs, DefaultAcknowledgerId);
            // Comment (non-nillable with default)
            Comment = reader.ReadElementContentAsStringWithDefault("Comment", XmlNs, DefaultComment);
        }

        /// <summary>
        /// Writes the XML counterpart of ReadXmlElement, passing each element the same default the
        /// reader is given.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            if (writer is null)
                throw new ArgumentNullException(nameof(writer));
            writer.RequiresNotNull(nameof(writer));

            // Base content is written first, mirroring the reader. ActiveTime is written with
            // XmlDateTimeSerializationMode.RoundtripKind, which keeps the value's Kind in the
            // text, so a UTC value reads back as UTC.
            base.WriteXmlElement(writer);

            // ServerDescriptor
            writer.SerializeWithDefault("ServerDescriptor", XmlNs, ServerDescriptor, DefaultServerDescriptor);
            // SourceDescriptor
            writer.SerializeWithDefault("SourceDescriptor", XmlNs, SourceDescriptor, DefaultSourceDescriptor);
            // ConditionName (non-nillable with default)
            writer.WriteElementStringWithDefault("ConditionName", XmlNs, ConditionName, DefaultConditionName);
            // ActiveTime
            writer.WriteElementStringAsDateTimeWithDefault("ActiveTime", XmlNs, ActiveTime, XmlDateTimeSerializationMode.RoundtripKind, (DateTime)default);
            // Cookie
            writer.WriteElementStringAsLongWithDefault("Cookie", XmlNs, Cookie, 0);
            // AcknowledgerId (non-nillable with default)
            writer.WriteElementStringWithDefault("AcknowledgerId", XmlNs, AcknowledgerId, DefaultAcknowledgerId);
            // Comment (non-nillable with default)
            writer.WriteElementStringWithDefault("Comment", XmlNs, Comment, DefaultComment);
        }

        /// <summary>
        /// The Reset and ShouldSerialize methods follow the System.ComponentModel naming convention
        /// that property descriptors find by reflection to reset a property and to decide whether a
        /// designer should persist it.
        /// </summary>
        private void ResetServerDescriptor()
        {
            ServerDescriptor = DefaultServerDescriptor;
        }

        /// <summary>
        /// True only when the descriptor differs from ServerDescriptor.Null by ServerDescriptor's
        /// != operator.
        /// </summary>
        private bool ShouldSerializeServerDescriptor()
        {
            bool result = ServerDescriptor != DefaultServerDescriptor;
            return result;
        }

        /// <summary>
        /// Assigns a fresh default node descriptor through the setter, so the invariant check still
        /// runs.
        /// </summary>
        private void ResetSourceDescriptor()
        {
            SourceDescriptor = DefaultSourceDescriptor;
        }

        /// <summary>
        /// Compares against a newly created default each time, so the result depends on how
        /// AENodeDescriptor defines !=.
        /// </summary>
        private bool ShouldSerializeSourceDescriptor()
        {
            bool result = SourceDescriptor != DefaultSourceDescriptor;
            return result;
        }

        /// <summary>
        /// Namespace for every XML element of this class, taken from the
        /// DataContractStaticNamespace extension on this instance; reader and writer both use it,
        /// so the two sides agree.
        /// </summary>
        [NotNull]
        private string XmlNs
        {
            get
            {
                string result = this.DataContractStaticNamespace();
                return result;
            }
        }

        [NotNull]
        private AEAcknowledgeConditionArguments Clone()
        {
            // Builds the copy through the copy constructor taking this instance; whether nested
            // descriptors are shared or copied is decided there.
            AEAcknowledgeConditionArguments result = new AEAcknowledgeConditionArguments(this);
            Contract.Ensures(!(result is null));
            return result;
        }

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // Skips all checks when suppressed. Otherwise the flag is raised during the checks so
            // any re-entry returns at once, and the finally block clears it even if a check
            // throws; clearing to false matches the state on entry, since this branch only runs
            // when the flag was false.
            if (!(_suppressInvariant))
            {
                _suppressInvariant = true;
                try
                {
                    // Every reference field must be non-null and the active time must pass
                    // IsValidTime, matching the checks the setters make before storing.
                    Contract.Invariant(_acknowledgerId != null);
                    Contract.Invariant(AEUtilities.IsValidTime(_activeTime));
                    Contract.Invariant(_comment != null);
                    Contract.Invariant(_conditionName != null);
                    Contract.Invariant(_serverDescriptor != null);
                    Contract.Invariant(_sourceDescriptor != null);
                }
                finally
                {
                    _suppressInvariant = false;
                }
            }
        }
    }
}
