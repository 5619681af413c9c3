using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.DataAccess;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
    /// <summary>
    /// Holds information necessary to read an OPC item, such OPC server and item descriptor, and read parameters.
    /// </summary>
    [Serializable]
    [Designable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DAReadItemArguments))]
    [Guid("B5DACA52-2B85-4278-81BD-CA4F3386B4FF")]
    [CLSCompliant(true)]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.DAReadItemArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [KnownType(typeof(DAReadParameters))]
    [MembersFrom(typeof(_DAItemArguments))]
    [Description("Holds information necessary to read an OPC item, such OPC server and item descriptor, and read parameters.")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class DAReadItemArguments : DAItemArguments, _DAReadItemArguments, ICloneable
    {
        /// <summary>
        /// Gets default <see cref="DAReadItemArguments.ReadParameters"/> property value.
        /// </summary>
        /// <returns>Default <see cref="DAReadItemArguments.ReadParameters"/> property value.</returns>
        [NotNull]
        public static DAReadParameters DefaultReadParameters
        {
            get
            {
                // Never null. ResetReadParameters, ShouldSerializeReadParameters and both XML
                // methods all compare against or fall back to this value.
                Contract.Ensures(Contract.Result<DAReadParameters>() != null);

                return DAReadParameters.Default;
            }
        }

        /// <summary>
        /// Determines whether two specified <see cref="DAReadItemArguments"/> instances are equal.
        /// </summary>
        /// <param name="itemArguments1">The first instance to compare.</param>
        /// <param name="itemArguments2">The second instance to compare.</param>
        /// <returns> True, if the instances are equal; otherwise, false.</returns>
        public static bool operator ==([CanBeNull] DAReadItemArguments itemArguments1,
            [CanBeNull] DAReadItemArguments itemArguments2)
        {
            // ReferenceEquals is used instead of == so these checks do not call back into this
            // operator. Two nulls are equal, a single null is not, and only two non-null instances
            // reach the value comparison.
            bool result;
            // ReSharper disable ConditionIsAlwaysTrueOrFalse
            if (ReferenceEquals(itemArguments1, itemArguments2))
                result = true;
            else if (ReferenceEquals(itemArguments1, null) || ReferenceEquals(itemArguments2, null))
                result = false;
            else
                result = itemArguments1.Equals(itemArguments2);
            // ReSharper restore ConditionIsAlwaysTrueOrFalse

            return result;
        }

        /// <summary>
        /// Determines whether two specified <see cref="DAReadItemArguments"/> instances are not equal.
        /// </summary>
        /// <param name="itemArguments1">The first instance to compare.</param>
        /// <param name="itemArguments2">The second instance to compare.</param>
        /// <returns> True, if the instances are not equal; otherwise, false.</returns>
        public static bool operator !=([CanBeNull] DAReadItemArguments itemArguments1,
            [CanBeNull] DAReadItemArguments itemArguments2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            bool result = (!(itemArguments1 == itemArguments2));
            return result;
        }

        /// <summary>
        /// Parameters to be used for the OPC read operations, such as the data source or value age.
        /// </summary>
        /// <value>
        /// <para>
        /// Original specification is: <b>ReadParameters</b> of type <see cref="DAReadParameters"/>.
        /// </para>
        /// </value>
        /// <exception cref="ArgumentNullException">Thrown when trying to set the property value to null.</exception>
        [DataMember]
        [PropertyBehavior(hasDefaultValue: true)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [ValidValues(typeof(DAGroupParameters))]
        [Description(
            "Contains parameters for OPC read operations, such as the data source or value age."
        )]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAReadParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public DAReadParameters ReadParameters
        {
            get
            {
                Contract.Ensures(Contract.Result<DAReadParameters>() != null);

                return _readParameters;
            }
            set
            {
                // Null is rejected here, which is what keeps the invariant that _readParameters is
                // never null.
                Contract.Requires<ArgumentNullException>(value != null);

                _readParameters = value;
            }
        }
    
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            // Types must match exactly, so a derived instance never equals a DAReadItemArguments
            // holding the same values. This keeps Equals symmetric.
            if ((ReferenceEquals(obj, null)) || (GetType() != obj.GetType()))
                return false;
            DAReadItemArguments other = (DAReadItemArguments)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Must combine the same members that Equals compares, so equal instances hash alike.
            // ReadParameters is never null, so calling its GetHashCode cannot fail on null.
            int result = base.GetHashCode() ^
                ReadParameters.GetHashCode();
            return result;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);

            // The explicit ICloneable member hands back the typed private copy.
            return Clone();
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param><param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param><exception cref="T:System.ArgumentNullException">The <paramref name="info"/> parameter is a null reference (Nothing in Visual Basic). </exception>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SecurityCritical]  // Satisfies FxCop
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);

            // The flag stops the contract invariant from running while data is written. The
            // previous value is kept so a nested call does not clear the flag for its caller.
            var oldIsGettingObjectData = _isGettingObjectData;
            _isGettingObjectData = true;

            NoContract.RequiresNotNull(info, "info");

            base.GetObjectData(info, context);

            // Added after the base data under the key ReadParameters. Renaming the key changes the
            // serialized form.
            info.AddValue("ReadParameters", ReadParameters);

            _isGettingObjectData = oldIsGettingObjectData;
        }

        string _DAReadItemArguments.DisplayString
        {
            get
            {
                string result = ToString();
                return result;
            }
        }

        // ReSharper disable SuggestBaseTypeForParameter
        /// <summary>
        /// Determines whether the specified <see cref="DAReadItemArguments"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="DAReadItemArguments"/> to compare with the current object.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="DAReadItemArguments"/> is equal to the current instance; otherwise, <see langword="false"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] DAReadItemArguments other)
        {
            Contract.Requires<ArgumentNullException>(other != null);

            // Base members are compared first, and && stops there when they already differ.
            bool result =
                base.Equals(other) &&
                other.ReadParameters == ReadParameters;
            return result;
        }
        // ReSharper restore SuggestBaseTypeForParameter

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null);

            // Elements are read in the order WriteXmlElement writes them: base members first, then
            // ReadParameters.
            base.ReadXmlElement(reader);
            // A missing element yields DefaultReadParameters, the same default the writer is
            // given.
            ReadParameters = reader.DeserializeWithDefault<DAReadParameters>("ReadParameters", XmlNs, DefaultReadParameters);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null);

            base.WriteXmlElement(writer);
            writer.SerializeWithDefault("ReadParameters", XmlNs, ReadParameters, DefaultReadParameters);
        }

        /// <summary>
        /// The component model finds ResetReadParameters and ShouldSerializeReadParameters by name
        /// through reflection, so they are kept even though nothing here calls them.
        /// </summary>
        private void ResetReadParameters()
        {
            ReadParameters = DefaultReadParameters;
        }

        private bool ShouldSerializeReadParameters()
        {
            // True only when the value differs from the default, so only a changed value is
            // persisted.
            bool result = (ReadParameters != DefaultReadParameters);
            return result;
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // The namespace comes from this type's data contract, so reading and writing use
                // the same one.
                return ObjectUtilities.DataContractStaticNamespace<DAReadItemArguments>(this);
            }
        }

        [NotNull]
        private DAReadItemArguments Clone()
        {
            Contract.Ensures(Contract.Result<DAReadItemArguments>() != null);

            DAReadItemArguments result = new DAReadItemArguments(this);
            return result;
        }

        /// <summary>
        /// Reports the runtime type through the COM interface, so a derived instance reports its
        /// own type.
        /// </summary>
        Type _DAReadItemArguments.GetType()
        {
            Type result = GetType();
            return result;
        }

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            base.ObjectInvariant();
            // Setting the flag before checking means a member that is called during the check does
            // not run the invariant again.
            if (!_isGettingObjectData)
            {
                _isGettingObjectData = true;
                try
                {
                    Contract.Invariant(_readParameters != null);
                }
                finally
                {
                    // Reset to false rather than to a saved value. This is correct because the
                    // block is entered only when the flag was false.
                    _isGettingObjectData = false;
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private DAReadParameters _readParameters;

        // Set while the object data is being written or the invariant is being evaluated.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isGettingObjectData;
    }
}
