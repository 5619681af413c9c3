using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using System.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
    /// <summary>
    /// Implements the <b>EasyAENotificationEventArgs</b> .NET class, which provides data for
    /// the <see cref="M:BriviNex.EasyOpc.AlarmsAndEvents.EasyAEClient.Notification"/> event and similar events.
    /// </summary>
    /// <exclude/>
    /// <remarks>This type supports the BriviNex EasyOPC infrastructure and is not intended to be used from your applications.
    /// </remarks>
    [Guid("BC877226-8A44-4389-B95E-3DD44950FEF5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_EasyAENotificationEventArgs))]
    [ComVisible(true)]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_EasyAEClient")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Designable]
    [CLSCompliant(true)]
    [Description("Provides data for the EasyAEClient.Notification event.")]
    [Serializable]
    [Instances(typeof(EasyAENotificationEventArgs))]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents." +
              "OperationModel.EasyAENotificationEventArgsInstances, BriviNex.EasyOpcClassicFactory, " +
              "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [MembersFrom(typeof (_OperationEventArgs))]
    public partial class EasyAENotificationEventArgs : OperationEventArgs, _EasyAENotificationEventArgs, ICloneable
    {
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">The source object.</param>
        public EasyAENotificationEventArgs([NotNull] EasyAENotificationEventArgs source)
            : base(source)
        {
            {BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(source, "source"); }

            // The field is set directly because the source getter already guarantees non-null.
            // Arguments is a reference type, so the new object shares the same Arguments instance
            // as the source.
            _arguments = source.Arguments;

            Refresh = source.Refresh;
            RefreshComplete = source.RefreshComplete;
            EnabledChanged = source.EnabledChanged;
            ActiveChanged = source.ActiveChanged;
            AcknowledgedChanged = source.AcknowledgedChanged;
            QualityChanged = source.QualityChanged;
            SeverityChanged = source.SeverityChanged;
            SubconditionChanged = source.SubconditionChanged;
            MessageChanged = source.MessageChanged;
            AttributeChanged = source.AttributeChanged;
            EventData = source.EventData;
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public EasyAENotificationEventArgs()
        {
            // Start from a fresh default so the non-null invariant on _arguments holds before any
            // setter runs. The ten flags start false and EventData starts null.
            _arguments = DefaultArguments;
        }

        /// <summary>
        /// Compares for equality.
        /// </summary>
        /// <param name="eventArgs1">First event arguments.</param>
        /// <param name="eventArgs2">Second event arguments.</param>
        /// <returns><c>true</c> when <paramref name="eventArgs1"/> is considered equal to <paramref name="eventArgs2"/>;
        /// otherwise, <c>false</c>.</returns>
        public static bool operator ==([CanBeNull] EasyAENotificationEventArgs eventArgs1, [CanBeNull] EasyAENotificationEventArgs eventArgs2)
        {
            // ReferenceEquals covers two nulls and the same instance. If exactly one side is null
            // the result is false. Otherwise the virtual Equals decides, and it also requires the
            // same runtime type.
            return ReferenceEquals(eventArgs1, eventArgs2)
                || (!ReferenceEquals(eventArgs1, null)
                && !ReferenceEquals(eventArgs2, null)
                && eventArgs1.Equals(eventArgs2));
        }

        /// <summary>
        /// Compares for inequality.
        /// </summary>
        /// <param name="eventArgs1">First event arguments.</param>
        /// <param name="eventArgs2">Second event arguments.</param>
        /// <returns><c>true</c> when <paramref name="eventArgs1"/> is not considered equal to
        /// <paramref name="eventArgs2"/>; otherwise, <c>false</c>.</returns>
        public static bool operator !=([CanBeNull] EasyAENotificationEventArgs eventArgs1, [CanBeNull] EasyAENotificationEventArgs eventArgs2)
        {
            // Defined through == so that the two operators can never disagree.
            return !(eventArgs1 == eventArgs2);
        }

        /// <summary>
        /// Gets the default value of the <see cref="Arguments"/> property.
        /// </summary>
        [NotNull]
        protected static EasyAEEventsSubscriptionArguments DefaultArguments
        {
            
            get
            {
                Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);
                // Builds a new instance on each call, so no caller can alter a shared default. Two
                // results of this getter are always distinct objects.
                var _ = new EasyAEEventsSubscriptionArguments();
                return _;
            }
        }

        /// <summary>
        /// Holds arguments used to subscribe to events in an OPC-A&amp;E server.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">The value was <b>null</b>.</exception>
        [Description("Holds arguments that were used to subscribe to events in an OPC-A&E server.")]
        [PropertyBehavior(true)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.OperationModel." +
                "EasyAEEventsSubscriptionArgumentsInstances, BriviNex.EasyOpcClassicFactory, " +
                "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyAEEventsSubscriptionArguments))]
        public EasyAEEventsSubscriptionArguments Arguments
        {
            get
            {
                // Never null, which the object invariant backs.
                Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);
                return _arguments;
            }
            set
            {
                // Null is refused with ArgumentNullException, so code reading Arguments never
                // needs a null check.
                Contract.Requires<ArgumentNullException>(value != null, "value");
                this._arguments = value;
            }
        }

        /// <summary>
        /// Holds a value indicating whether this notification was triggered by subscription refresh.
        /// </summary>
        [DefaultValue(false)]
        [Description("Denotes whether this notification was triggered by subscription refresh.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool Refresh
        {
            
            // This and the other flags below are plain stored values with no checks. False is the
            // default, and the XML writer and reader both treat false as the value left out.
            get
            {
                bool result = _refresh;
                return result;
            }
            set
            {
                _refresh = value;
            }
        }

        /// <summary>
        /// Holds a value indicating whether this notification indicates the end of the refresh.
        /// </summary>
        [DefaultValue(false)]
        [Description("When True, this notification denotes that the subscription refresh is complete.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool RefreshComplete
        {
            
            get
            {
                bool result = _refreshComplete;
                return result;
            }
            set
            {
                _refreshComplete = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the Enabled property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the Enabled state of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool EnabledChanged
        {
            
            get
            {
                bool result = _enabledChanged;
                return result;
            }
            set
            {
                _enabledChanged = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the Active property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the Active state of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool ActiveChanged
        {
            
            get
            {
                bool result = _activeChanged;
                return result;
            }
            set
            {
                _activeChanged = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the Acknowledged property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the Acknowledged state of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool AcknowledgedChanged
        {
            
            get
            {
                bool result = _acknowledgedChanged;
                return result;
            }
            set
            {
                _acknowledgedChanged = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the Quality property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the Quality of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool QualityChanged
        {
            
            get
            {
                bool result = _qualityChanged;
                return result;
            }
            set
            {
                _qualityChanged = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the Severity property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the Severity of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool SeverityChanged
        {
            
            get
            {
                bool result = _severityChanged;
                return result;
            }
            set
            {
                _severityChanged = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the SubconditionName property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the subcondition (SubconditionName) of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubconditionName")]
        public bool SubconditionChanged
        {
            
            get
            {
                bool result = _subconditionChanged;
                return result;
            }
            set
            {
                _subconditionChanged = value;
            }
        }

        /// <summary>
        /// Indicates to the client that the value of the Message property of the condition has changed.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that the Message of the condition has changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool MessageChanged
        {
            
            get
            {
                bool result = _messageChanged;
                return result;
            }
            set
            {
                _messageChanged = value;
            }
        }

        /// <summary>
        /// Indicates that one or more attributes has changed for the condition.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicates to the application that one or more attributes of the condition have changed.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool AttributeChanged
        {
            
            get
            {
                bool result = _attributeChanged;
                return result;
            }
            set
            {
                _attributeChanged = value;
            }
        }

        /// <summary>
        /// Holds a value indicating what properties of the condition have changed, to have
        /// caused the server to send the event notification.
        /// </summary>
        [DefaultValue((string)null)]
        [Description("Event notification information.")]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents." +
                     "AEEventDataInstances, BriviNex.EasyOpcClassicFactory, " +
                     "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(AEEventData))]
        public AEEventData EventData
        {
            
            // Null means the notification carries no event details. ToString and XML writing both
            // handle that case.
            get
            {
                var result = _eventData;
                return result;
            }
            set
            {
                _eventData = value;
            }
        }

        /// <summary>
        /// This field is not supported.
        /// </summary>
        [DefaultValue(0)]
        [Description("Indicates to the client which properties of the condition have changed, to have " +
                     "caused the server to send the event notification.")]
        [PropertyBehavior(true)]
        [ValidValue((short)0)]
        [ValidValue((short)1)]
        [ValidValue((short)255)]
        [XmlIgnore]
        public short ChangeMask
        {
            get { return _changeMask; }
            set { _changeMask = value; }
        }

        /// <summary>
        /// Compares for equality.
        /// </summary>
        /// <param name="obj">object.</param>
        /// <returns><c>true</c> when the value of the current object is equal to the value of the specified object;
        /// otherwise, <c>false</c>.</returns>
        [ContractVerification(false)]
        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a derived instance never equals a base
            // instance holding the same values. Null gives false.
            return !(obj == null || GetType() != obj.GetType()) && Equals((EasyAENotificationEventArgs) obj);
        }

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code for this object.</returns>
        /// <remarks>The hash code is a numeric value used to insert and identify an object in a hash-based collection.</remarks>
        public override int GetHashCode()
        {
            // Uses the same members as Equals, so equal objects get equal hash codes. A bool
            // hashes to 1 or 0, so flags cancel in pairs: Refresh and RefreshComplete both true
            // give 1 ^ 1 = 0, the same as both false. Such collisions are allowed because Equals
            // still tells these objects apart.
            return base.GetHashCode()
                ^ Arguments.GetHashCode()
                ^ Refresh.GetHashCode()
                ^ RefreshComplete.GetHashCode()
                ^ EnabledChanged.GetHashCode()
                ^ ActiveChanged.GetHashCode()
                ^ AcknowledgedChanged.GetHashCode()
                ^ QualityChanged.GetHashCode()
                ^ SeverityChanged.GetHashCode()
                ^ SubconditionChanged.GetHashCode()
                ^ MessageChanged.GetHashCode()
                ^ AttributeChanged.GetHashCode()
                ^ ObjectUtilities.GetHashCode(EventData)
                ^ 0;
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>The string representation of the object.</returns>
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Every result starts with the subscription state in brackets, for example "[state] ".
            // The current culture is used, so the text is meant for display, not for parsing.
            var result = string.Format(CultureInfo.CurrentCulture, "[{0}] ", this.Arguments.State);
            // A failed notification shows only the base text after the prefix, and the flags and
            // event data are left out.
            if (!Succeeded)
                result = result + base.ToString();
            else
            {
                // When event data is present, its text replaces the base text. The
                // refresh-complete marker only appears when there is no event data.
                if (EventData != null)
                    result = result + string.Format(CultureInfo.CurrentCulture, "{0}", EventData);
                else
                {
                    result = result + (RefreshComplete ? "RefreshComplete; " : "");
                    result = result + base.ToString();
                }
            }
            return result;
        }

        #region ICloneable Members

        /// <summary>
        /// Implemented explicitly, so the public surface has no untyped Clone. The copy goes
        /// through the copy constructor.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            var _ = Clone();
            return _;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Gets the data needed to serialize this object.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        /// <remarks>This method is called during serialization of the object and is not
        /// intended to be called from your code.</remarks>
        [SecurityCritical]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);
            {BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, "info"); }

            // Base data is written first, then this class's members. The key names form the stored
            // format, so renaming one makes previously stored data unreadable.
            base.GetObjectData(info, context);
            info.AddValue("Arguments", Arguments);
            info.AddValue("Refresh", Refresh);
            info.AddValue("RefreshComplete", RefreshComplete);
            info.AddValue("EnabledChanged", EnabledChanged);
            info.AddValue("ActiveChanged", ActiveChanged);
            info.AddValue("AcknowledgedChanged", AcknowledgedChanged);
            info.AddValue("QualityChanged", QualityChanged);
            info.AddValue("SeverityChanged", SeverityChanged);
            info.AddValue("SubconditionChanged", SubconditionChanged);
            info.AddValue("MessageChanged", MessageChanged);
            info.AddValue("AttributeChanged", AttributeChanged);
            info.AddValue("EventData", EventData);
        }

        #endregion

        #region Internal definitions

        /// <summary>
        /// COM clients get the same text as ToString.
        /// </summary>
        string _EasyAENotificationEventArgs.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _ = ToString();
                return _;
            }
        }

        /// <summary>
        /// Compares for equality.
        /// </summary>
        /// <param name="other">other</param>
        /// <returns><c>true</c> when this value is considered equal to the specified <paramref name="other"/>;
        /// otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyAENotificationEventArgs other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // When a member is added, it must be added here, in GetHashCode, in GetObjectData and
            // in both XML methods together.
            return base.Equals(other)
                && ObjectUtilities.IsTrue(other.Arguments == Arguments)
                && other.Refresh == Refresh
                && other.RefreshComplete == RefreshComplete
                && other.EnabledChanged == EnabledChanged
                && other.ActiveChanged == ActiveChanged
                && other.AcknowledgedChanged == AcknowledgedChanged
                && other.QualityChanged == QualityChanged
                && other.SeverityChanged == SeverityChanged
                && other.SubconditionChanged == SubconditionChanged
                && other.MessageChanged == MessageChanged
                && other.AttributeChanged == AttributeChanged
                && other.EventData == EventData
                ;
        }

        /// <summary>
        /// Deserializes this object from XML.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> from where to deserialize.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            {BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader"); }

            // XmlReader is forward-only, so elements are read in the same order that
            // WriteXmlElement writes them, with base elements first on both sides.
            base.ReadXmlElement(reader);
            // A missing element falls back to a fresh default, which keeps Arguments non-null.
            this.Arguments = reader.DeserializeWithDefault<EasyAEEventsSubscriptionArguments>(
                "Arguments", XmlNs, DefaultArguments);
            // A missing flag element reads as false, which is the value the writer leaves out.
            this.Refresh = reader.ReadElementContentAsBooleanWithDefault("Refresh", XmlNs, false);
            this.RefreshComplete = reader.ReadElementContentAsBooleanWithDefault("RefreshComplete", XmlNs, false);
            this.EnabledChanged = reader.ReadElementContentAsBooleanWithDefault("EnabledChanged", XmlNs, false);
            this.ActiveChanged = reader.ReadElementContentAsBooleanWithDefault("ActiveChanged", XmlNs, false);
            this.AcknowledgedChanged = reader.ReadElementContentAsBooleanWithDefault("AcknowledgedChanged", XmlNs, false);
            this.QualityChanged = reader.ReadElementContentAsBooleanWithDefault("QualityChanged", XmlNs, false);
            this.SeverityChanged = reader.ReadElementContentAsBooleanWithDefault("SeverityChanged", XmlNs, false);
            this.SubconditionChanged = reader.ReadElementContentAsBooleanWithDefault("SubconditionChanged", XmlNs, false);
            this.MessageChanged = reader.ReadElementContentAsBooleanWithDefault("MessageChanged", XmlNs, false);
            this.AttributeChanged = reader.ReadElementContentAsBooleanWithDefault("AttributeChanged", XmlNs, false);
            // A missing element leaves EventData null, which matches the writer skipping a null
            // value.
            this.EventData = reader.DeserializeIfPresent<AEEventData>("EventData", XmlNs);
        }

        /// <summary>
        /// Serializes this object to XML.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> where to serialize.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            {BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer"); }

            // The order here must match ReadXmlElement exactly.
            base.WriteXmlElement(writer);
            // Paired with DeserializeWithDefault on the reading side, which is given
            // DefaultArguments as its fallback.
            writer.SerializeWithDefault("Arguments", XmlNs, Arguments, DefaultArguments);
            writer.WriteElementStringAsBooleanWithDefault("Refresh", XmlNs, Refresh, false);
            writer.WriteElementStringAsBooleanWithDefault("RefreshComplete", XmlNs, RefreshComplete, false);
            writer.WriteElementStringAsBooleanWithDefault("EnabledChanged", XmlNs, EnabledChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("ActiveChanged", XmlNs, ActiveChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("AcknowledgedChanged", XmlNs, AcknowledgedChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("QualityChanged", XmlNs, QualityChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("SeverityChanged", XmlNs, SeverityChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("SubconditionChanged", XmlNs, SubconditionChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("MessageChanged", XmlNs, MessageChanged, false);
            writer.WriteElementStringAsBooleanWithDefault("AttributeChanged", XmlNs, AttributeChanged, false);
            writer.SerializeIfNotNull("EventData", XmlNs, EventData);
        }

        [NotNull]
        private string XmlNs
        {
            
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Computed from this instance on each access. Reading and writing must use the
                // same namespace.
                var _ = ObjectUtilities.DataContractStaticNamespace(this);
                return _;
            }
        }

        [NotNull]
        private EasyAENotificationEventArgs Clone()
        {
            Contract.Ensures(Contract.Result<EasyAENotificationEventArgs>() != null);
            // Always builds this exact type, even when called on a derived instance.
            var _ = new EasyAENotificationEventArgs(this);
            return _;
        }

        /// <summary>
        /// Resets the value of the <see cref="Arguments"/> property.
        /// </summary>
        protected void ResetArguments()
        {
            // System.ComponentModel designers and property grids find Reset<Name> and
            // ShouldSerialize<Name> methods by name through reflection, so these names must stay
            // as they are.
            Arguments = DefaultArguments;
        }

        /// <summary>
        /// Returns value indicating whether the value of the <see cref="Arguments"/> should be serialized.
        /// </summary>
        protected bool ShouldSerializeArguments()
        {
            // DefaultArguments is a new object on each call, so the outcome depends on how != is
            // defined for EasyAEEventsSubscriptionArguments.
            var result = Arguments != DefaultArguments;
            return result;
        }

        /// <summary>
        /// With ClassInterfaceType.None, COM clients only see members of
        /// _EasyAENotificationEventArgs, so the runtime type is offered to them here.
        /// </summary>
        Type _EasyAENotificationEventArgs.GetType()
        {
            var result = GetType();
            return result;
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Holds after every constructor and after the Arguments setter. Code that sets
            // _arguments directly must keep it true.
            Contract.Invariant(_arguments != null);
        }

        private bool _refresh;
        private bool _refreshComplete;
        private bool _enabledChanged;
        private bool _activeChanged;
        private bool _acknowledgedChanged;
        private bool _qualityChanged;
        private bool _severityChanged;
        private bool _subconditionChanged;
        private bool _messageChanged;
        private bool _attributeChanged;
        private AEEventData _eventData;
        private short _changeMask;

        /// <summary>
        /// Hidden in the debugger, which shows the Arguments property instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private EasyAEEventsSubscriptionArguments _arguments;

        #endregion


    }
}
