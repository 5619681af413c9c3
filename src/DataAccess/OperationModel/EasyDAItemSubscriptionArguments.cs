using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Serialization;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.DataAccess;
using JetBrains.Annotations;
using UtilitiesSerializationInfo = System.Runtime.Serialization.SerializationInfo;
using UtilitiesStreamingContext = System.Runtime.Serialization.StreamingContext;

namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
    /// <summary>
    /// Holds an OPC server and item descriptor, and OPC group parameters, and possibly a callback method, as
    ///  arguments to subscription operation.
    /// </summary>
    [Serializable]
    [Designable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_EasyDAItemSubscriptionArguments))]
    [Guid("161ECAC9-5FE5-411B-92B6-C5A3F2AA2FC4")]
    [CLSCompliant(true)]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.EasyDAItemSubscriptionArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyDAItemSubscriptionArguments))]
    [MembersFrom(typeof(_DAItemGroupArguments))]
    [Description(
        "Holds an OPC server and item descriptor, and OPC group parameters, and possibly a callback method, as arguments to subscription operation."
    )]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class EasyDAItemSubscriptionArguments : DAItemGroupArguments, _EasyDAItemSubscriptionArguments, ICloneable
    {
        /// <summary>
        /// Gets default (empty) <see cref="EasyDAItemSubscriptionArguments"/> instance.
        /// </summary>
        /// <returns>Default structure instance.</returns>
        [NotNull]
        public static EasyDAItemSubscriptionArguments Default
        {
            get
            {
                // Each call returns a separate instance, so a caller can change it without
                // affecting anyone else.
                Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments>() != null);

                // Cannot cache this instance in a readonly member, since it is used serialization of callers.
                return new EasyDAItemSubscriptionArguments();
            }
        }

        /// <summary>
        /// Determines whether two specified <see cref="EasyDAItemSubscriptionArguments"/> instances are equal.
        /// </summary>
        /// <param name="itemSubscriptionArguments1">The first instance to compare.</param>
        /// <param name="itemSubscriptionArguments2">The second instance to compare.</param>
        /// <returns> True, if the instances are equal; otherwise, false.</returns>
        public static bool operator ==([CanBeNull] EasyDAItemSubscriptionArguments itemSubscriptionArguments1,
            [CanBeNull] EasyDAItemSubscriptionArguments itemSubscriptionArguments2)
        {
            // ReferenceEquals avoids recursing into this operator. Two nulls are equal, and a
            // single null is not.
            bool result;
            // ReSharper disable ConditionIsAlwaysTrueOrFalse
            if (ReferenceEquals(itemSubscriptionArguments1, itemSubscriptionArguments2))
                result = true;
            else if (ReferenceEquals(itemSubscriptionArguments1, null) || ReferenceEquals(itemSubscriptionArguments2, null))
                result = false;
            else
                result = itemSubscriptionArguments1.Equals(itemSubscriptionArguments2);
            // ReSharper restore ConditionIsAlwaysTrueOrFalse

            return result;
        }

        /// <summary>
        /// Determines whether two specified <see cref="EasyDAItemSubscriptionArguments"/> instances are not equal.
        /// </summary>
        /// <param name="itemSubscriptionArguments1">The first instance to compare.</param>
        /// <param name="itemSubscriptionArguments2">The second instance to compare.</param>
        /// <returns> True, if the instances are not equal; otherwise, false.</returns>
        public static bool operator !=([CanBeNull] EasyDAItemSubscriptionArguments itemSubscriptionArguments1,
            [CanBeNull] EasyDAItemSubscriptionArguments itemSubscriptionArguments2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            bool result = (!(itemSubscriptionArguments1 == itemSubscriptionArguments2));
            return result;
        }

        /// <summary>
        /// Gets or sets a callback method to be invoked for each significant monitored item change.
        /// Specify <see langword="null" /> to <b>disable</b> the callback mechanism.
        /// </summary>
        /// <value>
        /// <para>
        /// Original specification is: <b>Callback</b> of type <see cref="EasyDAItemChangedEventHandler"/>.
        /// </para>
        /// </value>
        [PropertyBehavior(hasDefaultValue: true)]
        [XmlIgnore]
        [CanBeNull]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [DefaultValue(null)]
        [Description(
            "A callback method to be invoked for each significant monitored item change."
        )]
        public EasyDAItemChangedEventHandler Callback
        {
            get
            {
                EasyDAItemChangedEventHandler result = _callback;
                return result;
            }
            set
            {
                _callback = value;
                // SignificantPropertyChanged is not invoked, because this is a run-time value.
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
            // Types must match exactly, so a derived instance never equals this type with the same
            // values, which keeps Equals symmetric.
            if ((ReferenceEquals(obj, null)) || (GetType() != obj.GetType()))
                return false;
            EasyDAItemSubscriptionArguments other = (EasyDAItemSubscriptionArguments)obj;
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
            // Callback may be null, so it is hashed through ObjectUtilities rather than by calling
            // its own GetHashCode. Equals compares it, so the hash must include it too.
            int result = base.GetHashCode() ^
                ObjectUtilities.GetHashCode(Callback);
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

            return Clone();
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param><param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param><exception cref="T:System.ArgumentNullException">The <paramref name="info"/> parameter is a null reference (Nothing in Visual Basic). </exception>
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SecurityCritical]  // Satisfies FxCop
        public override void GetObjectData([NotNull] UtilitiesSerializationInfo info, UtilitiesStreamingContext context)
        {
            Contract.Requires(info != null);

            // The flag suppresses the invariant while data is written. The previous value is kept
            // so a nested call does not clear it for its caller.
            var oldIsGettingObjectData = _isGettingObjectData;
            _isGettingObjectData = true;

            NoContract.RequiresNotNull(info, "info");

            // Nothing is added after the base data. The callback is not stored by this method.
            base.GetObjectData(info, context);
            
            _isGettingObjectData = oldIsGettingObjectData;
        }

        string _EasyDAItemSubscriptionArguments.DisplayString
        {
            get
            {
                string result = ToString();
                return result;
            }
        }

        // ReSharper disable SuggestBaseTypeForParameter
        /// <summary>
        /// Determines whether the specified <see cref="EasyDAItemSubscriptionArguments"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="EasyDAItemSubscriptionArguments"/> to compare with the current object.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="EasyDAItemSubscriptionArguments"/> is equal to the current instance; otherwise, <see langword="false"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyDAItemSubscriptionArguments other)
        {
            Contract.Requires<ArgumentNullException>(other != null);

            bool result =
                base.Equals(other) &&
                other.Callback == Callback;
            return result;
        }
        // ReSharper restore SuggestBaseTypeForParameter

        [NotNull]
        private EasyDAItemSubscriptionArguments Clone()
        {
            Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments>() != null);

            EasyDAItemSubscriptionArguments result = new EasyDAItemSubscriptionArguments(this);
            return result;
        }

        Type _EasyDAItemSubscriptionArguments.GetType()
        {
            Type result = GetType();
            return result;
        }

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // The try block is empty because this class adds no conditions of its own. The base
            // invariant still runs first.
            base.ObjectInvariant();
            if (!_isGettingObjectData)
            {
                _isGettingObjectData = true;
                try
                {
                }
                finally
                {
                    _isGettingObjectData = false;
                }
            }
        }

        /// <summary>
        /// Null by default, meaning no callback. It is excluded from XML by XmlIgnore and is not
        /// added in GetObjectData, so it exists only in memory.
        /// </summary>
        private EasyDAItemChangedEventHandler _callback;

        /// <summary>
        /// Protected so derived classes can suppress their own invariant checks during
        /// serialization in the same way.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected bool _isGettingObjectData;
    }
}
