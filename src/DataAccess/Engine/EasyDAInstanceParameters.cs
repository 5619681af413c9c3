/*
 * Holds four mutable child parameter objects (hold periods, mode, timeouts and update rates) for
 * one component instance and passes their change notifications up to its own listeners. Each
 * property setter detaches from the old child's PropertyChanged, attaches to the new child and
 * raises its own event. The child handlers re-raise nested edits as dotted names made of the
 * property name, a dot and the child's property name. Equality, hashing, Reset, binary
 * serialization and XML reading and writing all go through the same four properties in the same
 * order. Because Reset and ReadXmlElement assign through the setters, they also rewire
 * subscriptions and fire change events.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;

using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_EasyDAInstanceParameters))]
    [ComVisible(true)]
    [Description("Contains parameters that influence the behavior of just this instance of the component.")]
    [Designable]
    [Guid("F1C78CF6-F18A-43EA-9F74-182CFFE6FAE0")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAInstanceParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyDAInstanceParameters))]
    [KnownType(typeof(EasyDAClientMode))]
    [KnownType(typeof(EasyDAClientUpdateRates))]
    [KnownType(typeof(EasyDAClientTimeouts))]
    [KnownType(typeof(EasyDAClientHoldPeriods))]
    public partial class EasyDAInstanceParameters : Parameters, _EasyDAInstanceParameters, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the four children. Once assigned, the setters and ObjectInvariant
        /// keep each one non-null. This instance stays subscribed to the current child's
        /// PropertyChanged, so nested edits show up as changes of this object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull] private EasyDAClientHoldPeriods _holdPeriods;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull] private EasyDAClientMode _mode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull] private EasyDAClientTimeouts _timeouts;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull] private EasyDAClientUpdateRates _updateRates;

        /// <summary>
        ///  Returns a shared object with default contents.
        /// </summary>
        /// <value>
        ///  The object.
        /// </value>
        [NotNull]
        public static EasyDAInstanceParameters Default
        {
            // Each read builds a new instance, so a caller that mutates the result affects no
            // other caller. The Ensures only states the non-null result for the Code Contracts
            // tools.
            get
            {
                Contract.Ensures(Contract.Result<EasyDAInstanceParameters>() != null);
                return new EasyDAInstanceParameters();
            }
        }

        /// <summary>
        ///  Tells whether the two objects are equal.
        /// </summary>
        /// <param name="left">
        ///  Left operand of the equality operation.
        /// </param>
        /// <param name="right">
        ///  Right operand of the equality operation.
        /// </param>
        /// <returns>
        ///  True if the operands are equal.
        /// </returns>
        public static bool operator ==([CanBeNull] EasyDAInstanceParameters left, [CanBeNull] EasyDAInstanceParameters right)
        {
            // This resolves to the static object.Equals. Two nulls are equal, a single null is
            // not, and the same reference is equal. Otherwise the virtual Equals(object) below
            // decides, so the operator compares the four children rather than references.
            return Equals(left, right);
        }

        /// <summary>
        ///  Tells whether the two objects are different.
        /// </summary>
        /// <param name="left">
        ///  Left operand of the inequality operation.
        /// </param>
        /// <param name="right">
        ///  Right operand of the inequality operation.
        /// </param>
        /// <returns>
        ///  True if the operands are different.
        /// </returns>
        public static bool operator !=([CanBeNull] EasyDAInstanceParameters left, [CanBeNull] EasyDAInstanceParameters right)
        {
            // Exact negation of ==, so the null and same-reference rules carry over unchanged.
            return !Equals(left, right);
        }

        /// <summary>
        /// Hold periods child. Like the other three properties, it rejects null, and its setter
        /// moves the change-event subscription to whichever instance becomes current.
        /// </summary>
        [DataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies optimization parameters that reduce the load on the OPC server.")]
        [ContractVerification(false)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientHoldPeriodsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDAClientHoldPeriods))]
        public EasyDAClientHoldPeriods HoldPeriods
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAClientHoldPeriods>() != null);
                return _holdPeriods;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                // The early return uses the child type's == operator. Assigning a value that
                // operator considers equal leaves the current instance and its subscription in
                // place, and no event fires.
                if (value == _holdPeriods)
                {
                    return;
                }

                // The field is still null before its first assignment, and removing a handler from
                // null would throw NullReferenceException, so the detach is skipped in that case.
                if (HasHoldPeriods())
                {
                    // Detaching first means a replaced child that is edited later no longer raises
                    // events on this object.
                    _holdPeriods.PropertyChanged -= HoldPeriodsOnPropertyChanged;
                }

                _holdPeriods = value;
                Contract.Assert(_holdPeriods != null);
                _holdPeriods.PropertyChanged += HoldPeriodsOnPropertyChanged;

                // CallerMemberName supplies "HoldPeriods" here. That is the same name the child
                // handler uses, with a trailing dot, as its prefix.
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///  Common parameters.
        /// </summary>
        [DataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies common parameters.")]
        [ContractVerification(false)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientModeInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDAClientMode))]
        public EasyDAClientMode Mode
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAClientMode>() != null);
                return _mode;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                if (value == _mode)
                {
                    return;
                }

                if (HasMode())
                {
                    _mode.PropertyChanged -= ModeOnPropertyChanged;
                }

                // The field must hold the new child before the handler is attached, so the
                // subscription sits on the instance the getter now returns.
                _mode = value;
                Contract.Assert(_mode != null);
                _mode.PropertyChanged += ModeOnPropertyChanged;

                OnPropertyChanged();
            }
        }

        /// <summary>
        ///  Fine details on timeouts.
        /// </summary>
        [DataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies the maximum amount of time the various operations are allowed to take.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientTimeoutsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDAClientTimeouts))]
        public EasyDAClientTimeouts Timeouts
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAClientTimeouts>() != null);
                return _timeouts;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                if (value == _timeouts)
                {
                    return;
                }

                if (HasTimeouts())
                {
                    _timeouts.PropertyChanged -= TimeoutsOnPropertyChanged;
                }

                _timeouts = value;
                Contract.Assert(_timeouts != null);
                _timeouts.PropertyChanged += TimeoutsOnPropertyChanged;

                OnPropertyChanged();
            }
        }

        /// <summary>
        ///  Hints for OPC update rates, used when other explicit information is missing.
        /// </summary>
        [DataMember]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies the \"hints\" for OPC update rates used when other explicit information is missing.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientUpdateRatesInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDAClientUpdateRates))]
        public EasyDAClientUpdateRates UpdateRates
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAClientUpdateRates>() != null);
                return _updateRates;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                if (value == _updateRates)
                {
                    return;
                }

                if (HasUpdateRates())
                {
                    _updateRates.PropertyChanged -= UpdateRatesOnPropertyChanged;
                }

                _updateRates = value;
                Contract.Assert(_updateRates != null);
                _updateRates.PropertyChanged += UpdateRatesOnPropertyChanged;

                // The event is raised after the new subscription is in place. A listener that
                // reacts by editing the new UpdateRates child is therefore notified of that nested
                // change too.
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///  Implements the standard <see cref="object.Equals(object)"/> method.
        /// </summary>
        /// <param name="obj">
        ///  The object to compare with the current object.
        /// </param>
        /// <returns>
        ///  true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals([CanBeNull] object obj)
        {
            // Null is never equal, which matches the == operator's single-null rule.
            if (obj == null)
            {
                return false;
            }

            // ReSharper disable once PossibleUnintendedReferenceComparison
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // This requires an exact type match. A derived type never equals a base instance even
            // when all four children match, which keeps Equals symmetric across the hierarchy.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            // The cast cannot fail after the type check. The member-wise comparison happens in the
            // protected overload.
            return Equals((EasyDAInstanceParameters)obj);
        }

        /// <summary>
        ///  Implements the standard <see cref="object.GetHashCode"/> method.
        /// </summary>
        /// <returns>
        ///  A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow even if the project enables
            // overflow checking. The hash folds the four child hashes in the same order Equals
            // compares them. With every child hash equal to 1, the steps give 1, 396, 157213 and
            // finally 62413560.
            unchecked
            {
                var result = 0;
                result = (result*397) ^ HoldPeriods.GetHashCode();
                result = (result*397) ^ Mode.GetHashCode();
                result = (result*397) ^ Timeouts.GetHashCode();
                result = (result*397) ^ UpdateRates.GetHashCode();
                return result;
            }
        }

        /// <summary>
        ///  Resets the parameter values to the default ones.
        /// </summary>
        public virtual void Reset()
        {
            // Each assignment goes through its setter, so changed children are swapped,
            // resubscribed and announced one at a time in this order. That makes up to four
            // PropertyChanged events.
            HoldPeriods = EasyDAClientHoldPeriods.Default;
            Mode = EasyDAClientMode.Default;
            Timeouts = EasyDAClientTimeouts.Default;
            UpdateRates = EasyDAClientUpdateRates.Default;
        }

        #region Implementation of the ICloneable interface.

        /// <summary>
        /// The explicit interface member returns the instance built by the private Clone, typed as
        /// object.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }

        #endregion

        /// <summary>
        /// The delegate's backing field is NonSerialized, so formatter serialization does not write
        /// out subscribers with the object.
        /// </summary>
        [Description("Occurs when a property value changes.")]
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first, then the four children under their property names.
            // Anything that reads this SerializationInfo back has to use these same four names.
            Contract.Requires<ArgumentNullException>(info != null, "info");
            Contract.Requires(info != null);
            base.GetObjectData(info, context);
            info.AddValue("HoldPeriods", HoldPeriods);
            info.AddValue("Mode", Mode);
            info.AddValue("Timeouts", Timeouts);
            info.AddValue("UpdateRates", UpdateRates);
        }

        string _EasyDAInstanceParameters.DisplayString
        {
            // Interface clients get the object's ToString text.
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ToString();
            }
        }

        string _EasyDAInstanceParameters.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The cast reaches this object's _Parameters implementation, so both interfaces
                // read and write one stored name.
                return ((_Parameters)this).StandardName;
            }
            set { ((_Parameters)this).StandardName = value; }
        }

        /// <summary>
        /// Inside the class, a plain GetType() call binds to object.GetType and not to this
        /// explicit member. The call therefore returns the runtime type without recursing.
        /// </summary>
        Type _EasyDAInstanceParameters.GetType()
        {
            return GetType();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyDAInstanceParameters other)
        {
            // Callers reach this only with a non-null instance of the exact same type. Every child
            // must be equal, and && stops at the first mismatch.
            Contract.Requires<ArgumentNullException>(other != null, "other");
            return HoldPeriods.Equals(other.HoldPeriods) && Mode.Equals(other.Mode) && Timeouts.Equals(other.Timeouts) && UpdateRates.Equals(other.UpdateRates);
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        protected virtual void OnPropertyChanged([CallerMemberName] [CanBeNull] string propertyName = null)
        {
            // Copying the delegate into a local keeps the null check and the call on the same
            // delegate, even if another thread removes the last handler in between.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");

            // Base content is read first, then the children in the same order WriteXmlElement
            // writes them, which a forward-only XmlReader needs. Each value is assigned through
            // its setter, so subscriptions are rewired and change events fire. The child type's
            // Default is passed as the fallback argument.
            base.ReadXmlElement(reader);
            HoldPeriods = reader.DeserializeWithDefault<EasyDAClientHoldPeriods>("HoldPeriods", XmlNs, EasyDAClientHoldPeriods.Default);
            Mode = reader.DeserializeWithDefault<EasyDAClientMode>("Mode", XmlNs, EasyDAClientMode.Default);
            Timeouts = reader.DeserializeWithDefault<EasyDAClientTimeouts>("Timeouts", XmlNs, EasyDAClientTimeouts.Default);
            UpdateRates = reader.DeserializeWithDefault<EasyDAClientUpdateRates>("UpdateRates", XmlNs, EasyDAClientUpdateRates.Default);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");

            // Each child is written with its type's Default passed alongside it, under the same
            // namespace the reader uses.
            base.WriteXmlElement(writer);
            writer.SerializeWithDefault("HoldPeriods", XmlNs, HoldPeriods, EasyDAClientHoldPeriods.Default);
            writer.SerializeWithDefault("Mode", XmlNs, Mode, EasyDAClientMode.Default);
            writer.SerializeWithDefault("Timeouts", XmlNs, Timeouts, EasyDAClientTimeouts.Default);
            writer.SerializeWithDefault("UpdateRates", XmlNs, UpdateRates, EasyDAClientUpdateRates.Default);
        }

        /// <summary>
        /// The ResetX and ShouldSerializeX pairs follow the naming pattern the component model
        /// discovers by reflection. Designers and property grids use them to offer a per-property
        /// reset and to decide whether to persist a value.
        /// </summary>
        protected void ResetHoldPeriods()
        {
            HoldPeriods = EasyDAClientHoldPeriods.Default;
        }

        protected bool ShouldSerializeHoldPeriods()
        {
            // The comparison is against a freshly built Default through the child type's !=
            // operator, so the result depends on how that type defines equality.
            return HoldPeriods != EasyDAClientHoldPeriods.Default;
        }

        protected void ResetMode()
        {
            Mode = EasyDAClientMode.Default;
        }

        protected bool ShouldSerializeMode()
        {
            return Mode != EasyDAClientMode.Default;
        }

        protected void ResetTimeouts()
        {
            Timeouts = EasyDAClientTimeouts.Default;
        }

        protected bool ShouldSerializeTimeouts()
        {
            return Timeouts != EasyDAClientTimeouts.Default;
        }

        protected void ResetUpdateRates()
        {
            UpdateRates = EasyDAClientUpdateRates.Default;
        }

        protected bool ShouldSerializeUpdateRates()
        {
            return UpdateRates != EasyDAClientUpdateRates.Default;
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // ReadXmlElement and WriteXmlElement both use this value, so they agree on the
                // namespace derived from this type's data contract.
                return ObjectUtilities.DataContractStaticNamespace<EasyDAInstanceParameters>(this);
            }
        }

        [NotNull]
        private EasyDAInstanceParameters Clone()
        {
            Contract.Ensures(Contract.Result<EasyDAInstanceParameters>() != null);
            // The copy is made by the copy constructor, given this instance.
            return new EasyDAInstanceParameters(this);
        }

        /// <summary>
        /// Only the setters use these null checks, to skip detaching when a field has not been
        /// assigned yet. ContractVerification(false) keeps the static checker from flagging a null
        /// test on fields the invariant declares non-null.
        /// </summary>
        [ContractVerification(false)]
        private bool HasHoldPeriods()
        {
            return _holdPeriods != null;
        }

        [ContractVerification(false)]
        private bool HasMode()
        {
            return _mode != null;
        }

        [ContractVerification(false)]
        private bool HasTimeouts()
        {
            return _timeouts != null;
        }

        [ContractVerification(false)]
        private bool HasUpdateRates()
        {
            return _updateRates != null;
        }

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // The Code Contracts invariant requires every child field to be non-null whenever a
            // public member returns. The base invariant is checked first.
            base.ObjectInvariant();
            Contract.Invariant(_holdPeriods != null);
            Contract.Invariant(_mode != null);
            Contract.Invariant(_timeouts != null);
            Contract.Invariant(_updateRates != null);
        }

        private void HoldPeriodsOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null, "sender");
            Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");
            // A child change is forwarded as a dotted path: a child PropertyName P becomes
            // "HoldPeriods.P". A null child name yields just "HoldPeriods.", because string
            // concatenation treats null as empty.
            OnPropertyChanged("HoldPeriods." + propertyChangedEventArgs.PropertyName);
        }

        private void ModeOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null, "sender");
            Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");
            // Same forwarding with the "Mode." prefix. Listeners can tell a nested edit apart from
            // a replacement of the whole child, which is announced as plain "Mode".
            OnPropertyChanged("Mode." + propertyChangedEventArgs.PropertyName);
        }

        private void TimeoutsOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null, "sender");
            Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");
            // Same forwarding with the "Timeouts." prefix. It fires only while this Timeouts child
            // is current, because the setter detaches replaced ones.
            OnPropertyChanged("Timeouts." + propertyChangedEventArgs.PropertyName);
        }

        private void UpdateRatesOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null, "sender");
            Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");
            // Same forwarding with the "UpdateRates." prefix. The sender is not passed on, so
            // listeners see this object as the source of the event.
            OnPropertyChanged("UpdateRates." + propertyChangedEventArgs.PropertyName);
        }
    }
}
