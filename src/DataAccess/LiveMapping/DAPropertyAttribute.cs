namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.InteropServices;

    using BriviNex.BaseLib.Testing;
    using JetBrains.Annotations;

    /// <summary>
    /// Attribute that denotes a class is to serve as an OPC property in a live-mapped structure,
    /// with control over its mapping parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    [ComVisible(false)]
    [MeansImplicitUse]
    [SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
    public sealed class DAPropertyAttribute : Attribute
    {
        #region Public Constants

        /// <summary>
        /// A constant for the default value of the <see cref="Kind"/> property.
        /// </summary>
        public const DAPropertyMappingKind DefaultKind = DAPropertyMappingKind.Value;

        /// <summary>
        /// A constant for the default value of the <see cref="QualifiedName"/> property.
        /// </summary>
        public const string DefaultQualifiedName = "";

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="propertyIds">One of the property IDs on the <see cref="DAPropertyIds"/> class.</param>
        /// <remarks>
        /// Use one of the <see cref="DAPropertyIds"/> constants.
        /// </remarks>
        public DAPropertyAttribute(DAPropertyIds propertyIds)
        {
            // The conversion from DAPropertyIds to DAPropertyId happens first, because the next
            // steps read PropertyId. The explicit cast goes through a conversion on DAPropertyId,
            // and the PropertyId setter requires its result to be non-null.
            PropertyId = (DAPropertyId)propertyIds;
            Kind = DefaultKind;
            // PropertyType is derived from the property ID, so this line must run after PropertyId
            // is assigned. A named argument in the attribute declaration can still replace it
            // later, because named arguments are applied after the constructor has run.
            PropertyType = DAPropertyId.GetPropertyType((DAPropertyIds)PropertyId);
            // The default qualified name is an empty string, never null, which keeps the invariant
            // on _qualifiedName intact.
            QualifiedName = DefaultQualifiedName;
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="propertyId">An OPC property ID.</param>
        /// <remarks>
        /// Use one of the <see cref="DAPropertyIds"/> constants.
        /// </remarks>
        public DAPropertyAttribute(long propertyId)
            : this((DAPropertyIds)propertyId)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The default type for item objects.
        /// </summary>
        [NotNull]
        public static Type DefaultType
        {
            get { Contract.Ensures(Contract.Result<Type>() != null); return (typeof(Object)); }
        }

        /// <summary>
        /// Determines what part or aspect of the OPC property should be mapped by this ClassMapping.
        /// </summary>
        public DAPropertyMappingKind Kind
        {
            get { return (_kind); }
            set { _kind = value; }
        }

        /// <summary>
        /// OPC Property ID.
        /// </summary>
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        public DAPropertyId PropertyId
        {
            get { Contract.Ensures(Contract.Result<DAPropertyId>() != null); return (_propertyId); }
            // The setter is private, so the ID can be set only through a constructor. That keeps
            // PropertyId and the derived default PropertyType consistent unless PropertyType is
            // set explicitly.
            private set { Contract.Requires(value != null); _propertyId = value; }
        }

        /// <summary>
        /// Structure member type.
        /// </summary>
        /// <remarks>
        /// The value of this property is initialized automatically from the
        /// <see cref="PropertyId"/> when the attribute is constructed.
        /// </remarks>
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        public Type PropertyType
        {
            get { Contract.Ensures(Contract.Result<Type>() != null); return (_propertyType); }
            set { Contract.Requires(value != null); _propertyType = value; }
        }

        /// <summary>
        /// "Qualified name", that is, component ID and access path.
        /// </summary>
        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        public string QualifiedName
        {
            get { Contract.Ensures(Contract.Result<string>() != null); return (_qualifiedName); }
            set { Contract.Requires(value != null); _qualifiedName = value; }
        }

        #endregion

        #region Private Members

        private DAPropertyMappingKind _kind;
        private DAPropertyId _propertyId;
        private Type _propertyType;
        private string _qualifiedName;

        /// <summary>
        /// PropertyId, PropertyType and QualifiedName must never be null. The constructor sets all
        /// three, so the invariant holds from construction onward.
        /// </summary>
        [ContractInvariantMethod]
        protected void ObjectInvariant()
        {
            Contract.Invariant(_propertyId != null);
            Contract.Invariant(_propertyType != null);
            Contract.Invariant(_qualifiedName != null);
        }

        #endregion
    }
}
