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
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
    /// <summary>
    /// Provides data for the <see cref="EasyDAClient.ItemChanged"/> event.
    /// </summary>
    [InstancesAttribute("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.EasyDAItemChangedEventArgsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_EasyDAItemChangedEventArgs))]
    [ComVisible(true)]
    [Guid("B93B886F-19E6-4049-9731-2E1DEEC5E0CD")]
    [CLSCompliant(true)]
    [MembersFrom(typeof(_OperationEventArgs))]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_EasyDAClient")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_ItemChanged")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    [Description("Provides data for the EasyDAClient.ItemChanged event.")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Designable]
    public partial class EasyDAItemChangedEventArgs : OperationEventArgs, _EasyDAItemChangedEventArgs, ICloneable
    {
        #region Private fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private EasyDAItemSubscriptionArguments _arguments;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CanBeNull]
        private DAVtq _vtq;

        #endregion

        #region Public operators

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="eventArgs1">The first operand, or <c>null</c>.</param>
        /// <param name="eventArgs2">The second operand, or <c>null</c>.</param>
        /// <returns>
        /// <c>true</c> if equal, <c>false</c> if not equal.
        /// </returns>
        public static bool operator ==([CanBeNull] EasyDAItemChangedEventArgs eventArgs1, [CanBeNull] EasyDAItemChangedEventArgs eventArgs2)
        {
            // Same reference also covers both operands being null.
            if (ReferenceEquals(eventArgs1, eventArgs2))
                return true;
            // Exactly one null operand means unequal; this also keeps Equals from being called on
            // null.
            if (eventArgs1 is null || eventArgs2 is null)
                return false;
            return eventArgs1.Equals(eventArgs2);
        }

        /// <summary>
        /// Inequality operator; opposite of <see cref="op_Equality(EasyDAItemChangedEventArgs,EasyDAItemChangedEventArgs)"/>.
        /// </summary>
        /// <param name="eventArgs1">The first operand, or <c>null</c>.</param>
        /// <param name="eventArgs2">The second operand, or <c>null</c>.</param>
        /// <returns>
        /// <c>true</c> if not equal, <c>false</c> if equal.
        /// </returns>
        public static bool operator !=([CanBeNull] EasyDAItemChangedEventArgs eventArgs1, [CanBeNull] EasyDAItemChangedEventArgs eventArgs2)
        {
            // Defined through == so the two operators can never disagree.
            return !(eventArgs1 == eventArgs2);
        }

        /// <summary>
        /// Conversion operator from <c>EasyDAItemChangedEventArgs</c> to <c>DAVtqResult</c>.
        /// </summary>
        /// <param name="eventArgs">The instance, or <c>null</c>.</param>
        /// <returns>
        /// The <c>DAVtqResult</c> representation of the instance,
        /// or <c>null</c> if <paramref name="eventArgs"/> is <c>null</c>.
        /// </returns>
        [CanBeNull]
        [ContractAnnotation("null => null; notnull => notnull")]
        public static explicit operator DAVtqResult([CanBeNull] EasyDAItemChangedEventArgs eventArgs)
        {
            // Same preconditions as ToDAVtqResult; they are repeated because this operator only
            // forwards to it.
            Contract.Requires<ArgumentException>(eventArgs == null || eventArgs.Exception == null || eventArgs.ErrorCode <= 0, @"When the event arguments are not a null reference, and their Exception is not a null reference either, the error code must be negative or zero.");
            Contract.Requires<ArgumentException>(eventArgs == null || eventArgs.Exception != null || eventArgs.Vtq != null, @"When the event arguments are not a null reference, and their Exception is a null reference, the VTQ must not be null.");
            // Null in gives null out, and non-null in gives non-null out.
            Contract.Ensures(((eventArgs is null) || (Contract.Result<DAVtqResult>() != null)) && ((eventArgs is object) || (Contract.Result<DAVtqResult>() is null)));

            var result = ToDAVtqResult(eventArgs);
            return result;
        }

        /// <summary>
        /// Converts the instance to a <see cref="DAVtqResult"/> instance.
        /// </summary>
        /// <param name="eventArgs">The instance to convert.</param>
        /// <returns>
        /// A <c>DAVtqResult</c> instance equivalent to <paramref name="eventArgs"/>,
        /// or <c>null</c> if <paramref name="eventArgs"/> is <c>null</c>.
        /// </returns>
        [CanBeNull]
        [ContractAnnotation("null => null; notnull => notnull")]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAVtqResult ToDAVtqResult([CanBeNull] EasyDAItemChangedEventArgs eventArgs)
        {
            // Callers must keep these pairs consistent: with an Exception the error code must be
            // zero or negative, and without one a Vtq must be present.
            Contract.Requires<ArgumentException>(eventArgs == null || eventArgs.Exception == null || eventArgs.ErrorCode <= 0, @"When the event arguments are not a null reference, and their Exception is not a null reference either, the error code must be negative or zero.");
            Contract.Requires<ArgumentException>(eventArgs == null || eventArgs.Exception != null || eventArgs.Vtq != null, @"When the event arguments are not a null reference, and their Exception is a null reference, the VTQ must not be null.");
            Contract.Ensures(((eventArgs is null) || (Contract.Result<DAVtqResult>() != null)) && ((eventArgs is object) || (Contract.Result<DAVtqResult>() is null)));

            DAVtqResult result;
            // Exception is checked before Vtq, so if both are set the result carries the error and
            // the Vtq is dropped.
            if (eventArgs == null)
                result = null;
            else if (eventArgs.Exception != null)
            {
                // Restates the precondition for the static checker inside this branch.
                Contract.Assume(eventArgs.ErrorCode <= 0);
                result = new DAVtqResult(eventArgs.Arguments.State, eventArgs.Exception, eventArgs.ErrorCode);
            }
            else
            {
                // Follows from the second precondition once Exception is known to be null.
                Contract.Assert(eventArgs.Vtq != null);
                result = new DAVtqResult(eventArgs.Arguments.State, eventArgs.Vtq);
            }
            return result;
        }
        #endregion

        #region Protected defaults

        /// <summary>
        /// A <c>EasyDAItemSubscriptionArguments</c> that represents a setting that corresponds to the .NET default for the
        /// setting value after construction of the instance.
        /// </summary>
        [NotNull]
        protected static EasyDAItemSubscriptionArguments DefaultArguments => new EasyDAItemSubscriptionArguments();

        #endregion

        #region Public properties

        /// <summary>
        /// Holds arguments that were used to subscribe to an item in an OPC-DA server.
        /// </summary>
        [Description(@"Holds arguments that were used to subscribe to an item in an OPC-DA server.")]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.EasyDAItemSubscriptionArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDAItemSubscriptionArguments))]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        public EasyDAItemSubscriptionArguments Arguments
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments>() != null);

                return _arguments;
            }
            set
            {
                // Null is rejected here so that the field invariant always holds.
                Contract.Requires<ArgumentNullException>(value != null, "value");

                _arguments = value;
            }
        }

        /// <summary>
        /// Status information corresponding to the contents of the event arguments.
        /// </summary>
        [Description(@"Status information corresponding to the contents of the event arguments.")]
        [DefaultValue(StatusInfo.Unknown)]
        [ValidValue(StatusInfo.Error)]
        [ValidValue(StatusInfo.Normal)]
        [ValidValue(StatusInfo.Unknown)]
        [ValidValue(StatusInfo.Warning)]
        [XmlIgnore]
        public StatusInfo StatusInfo
        {
            get
            {
                // An exception yields Error; only a present Vtq with no exception
                // reports the quality's own status.
                if (Exception != null) return StatusInfo.Error;
                if (Vtq == null) return StatusInfo.Unknown;
                return Vtq.Quality.StatusInfo;
            }
        }

        /// <summary>
        /// Gets the current (new) DAVtq (value, timestamp and quality) of the OPC item. Null reference when Exception is not null.
        /// </summary>
        [Description(@"Gets the current (new) DAVtq (value, timestamp and quality) of the OPC item. Null reference when Exception is not null.")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_DAVtq")]
        [DefaultValue(null)]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAVtqInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public DAVtq Vtq
        {
            get
            {
                return _vtq;
            }
            set
            {
                // CheckVtq runs before the field is stored, so an override that throws leaves the
                // old Vtq in place. The base version accepts anything, including null.
                CheckVtq(value);
                _vtq = value;
            }
        }

        /// <summary>
        /// COM clients get the same text as ToString.
        /// </summary>
        string _EasyDAItemChangedEventArgs.DisplayString
        {
            get
            {
                return ToString();
            }
        }

        #endregion

        #region Protected methods

        /// <exclude/>
        protected virtual void CheckVtq([CanBeNull] DAVtq vtq)
        {
        }
        #endregion

        #region Private properties

        /// <summary>
        /// The XML namespace comes from this type's data contract, not from a fixed string.
        /// </summary>
        [NotNull]
        private string XmlNs => ObjectUtilities.DataContractStaticNamespace<EasyDAItemChangedEventArgs>(this)

          ;

        #endregion

        #region Public methods

        /// <summary>
        /// A duplicate of this instance.
        /// </summary>
        /// <returns>A duplicate of this instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [NotNull]
        private EasyDAItemChangedEventArgs Clone()
        {
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs>() != null);

            return new EasyDAItemChangedEventArgs(this);
        }

        /// <summary>
        /// Compares for equality with another <c>EasyDAItemChangedEventArgs</c> instance.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>
        /// <c>true</c> if instances are equal, <c>false</c> otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyDAItemChangedEventArgs other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // Base state is compared first, then Arguments and Vtq through their own == operators.
            return base.Equals(other)
                // ReSharper disable once PossibleNullReferenceException
                && other.Arguments == Arguments
                && other.Vtq == Vtq;
        }
        #endregion

        #region Public and overridden methods

        /// <exclude/>
        // ReSharper disable once RedundantCast
        [ContractVerification(false)]
        public override bool Equals(object obj)
        {
            // Runtime types must match exactly, so a derived instance never equals a base one;
            // this keeps Equals symmetric.
            return !(obj == null || GetType() != obj.GetType()) && Equals((EasyDAItemChangedEventArgs)obj);
        }

        /// <exclude/>
        public override int GetHashCode()
        {
            unchecked
            {
                // Arguments is never null (see the invariant), so it is hashed directly; Vtq may
                // be null and is not dereferenced here.
                return base.GetHashCode() ^ Arguments.GetHashCode() ^ ObjectUtilities.GetHashCode(Vtq);
            }
        }

        /// <exclude/>
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            string prefixString = String.Format(CultureInfo.CurrentCulture,
                "[{0}] ", Arguments.State
                );

            string result;
            // The exception branch leaves out the "[state] " prefix; only the Vtq and base
            // branches use it.
            if (Exception != null)
                result = String.Format(CultureInfo.CurrentCulture,
                    "*** {0}", Exception
                    );
            else if (Vtq != null)
                result = prefixString + String.Format(CultureInfo.CurrentCulture,
                    "{0}", Vtq
                    );
            else
                result = prefixString + base.ToString();

            return result;
        }

        /// <exclude/>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);

            // Base data first; the key names "Arguments" and "Vtq" must match whatever reads this
            // data back.
            base.GetObjectData(info, context);
            info.AddValue("Arguments", Arguments);
            info.AddValue("Vtq", Vtq);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);

            // Clone is private, so this explicit interface member is the only way to copy from
            // outside.
            object result = Clone();
            return result;
        }

        /// <summary>
        /// Forwards to the runtime type, so COM sees the actual derived type.
        /// </summary>
        Type _EasyDAItemChangedEventArgs.GetType()
        {
            return GetType();
        }

        /// <exclude/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");

            // Read in the same order WriteXmlElement writes: base first, then Arguments, then Vtq.
            base.ReadXmlElement(reader);
            // A missing element falls back to a fresh default, and assigning through the property
            // keeps the non-null rule.
            Arguments = reader.DeserializeWithDefault<EasyDAItemSubscriptionArguments>("Arguments", XmlNs, DefaultArguments);
            // A missing element leaves Vtq null, and assigning through the property still runs
            // CheckVtq.
            Vtq = reader.DeserializeIfPresent<DAVtq>("Vtq", XmlNs);
        }

        /// <exclude/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");

            // The order here must match ReadXmlElement. Arguments is written only when it differs
            // from the default, and Vtq only when it is not null.
            base.WriteXmlElement(writer);
            writer.SerializeWithDefault("Arguments", XmlNs, Arguments, DefaultArguments);
            writer.SerializeIfNotNull("Vtq", XmlNs, Vtq);
        }
        #endregion

        #region Protected ResetXxx methods

        /// <summary>
        /// Resets the value of the <see cref="Arguments" /> property to its default value.
        /// </summary>
        protected void ResetArguments()
        {
            // DefaultArguments builds a new instance on each access, so a reset never shares an
            // instance with another object.
            Arguments = DefaultArguments;
        }
        #endregion

        #region Protected ShouldSerializeXxx methods

        /// <summary>
        /// Gets a value indicating whether the value of the <see cref="Arguments" /> property needs to be serialized.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the property has been changed from its default value and therefore needs to be serialized;
        /// <c>false</c> otherwise.
        /// </returns>
        protected bool ShouldSerializeArguments()
        {
            return Arguments != DefaultArguments;
        }
        #endregion

        #region Invariants

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // _arguments is never null; every code path that assigns it goes through the checked
            // setter.
            Contract.Invariant(_arguments != null);
        }
        #endregion
    }
}
