namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.InteropServices;

    using BriviNex.BaseLib.ComInterop;
    using BriviNex.BaseLib.Testing;
    using JetBrains.Annotations;

    /// <summary>
    /// Attribute that denotes a class is to serve as an item in a live-mapped structure,
    /// with control over its mapping parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
    [ComVisible(false)]
    [MeansImplicitUse]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class DAItemAttribute : Attribute
    {
        #region Public Constants

        /// <summary>
        /// A constant for the default value of the <see cref="AccessPath"/> property.
        /// </summary>
        public const string DefaultAccessPath = "";

        /// <summary>
        /// A constant for the default value of the <see cref="CanonicalDataType"/> property.
        /// </summary>
        public const VarTypes DefaultCanonicalDataType = VarTypes.Empty;

        /// <summary>
        /// A constant for the default value of the <see cref="RequestedDataType"/> property.
        /// </summary>
        public const VarTypes DefaultRequestedDataType = VarTypes.Empty;

        /// <summary>
        /// A constant for the default value of the <see cref="Kind"/> property.
        /// </summary>
        public const DAItemMappingKind DefaultKind = DAItemMappingKind.Value;

        /// <summary>
        /// A constant for the default value of the <see cref="Operations"/> property.
        /// </summary>
        public const DAItemMappingOperations DefaultOperations = DAItemMappingOperations.All;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DAItemAttribute()
        {
            // Every field covered by ObjectInvariant is set here, so the invariant already holds
            // once construction ends. Dropping one of these lines would leave that field null or
            // at its zero value and make the invariant fail.
            AccessPath = DefaultAccessPath;
            // DefaultItemType is a static property rather than a constant because a Type cannot be
            // a compile-time constant. It always returns typeof(Object).
            ItemType = DefaultItemType;
            // VarTypes.Empty is the default for both data types, so it has to satisfy
            // DAUtilities.IsValidDataType, or the setter precondition would reject it.
            CanonicalDataType = DefaultCanonicalDataType;
            RequestedDataType = DefaultRequestedDataType;
            Kind = DefaultKind;
            Operations = DefaultOperations;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The default type for item objects.
        /// </summary>
        [NotNull]
        public static Type DefaultItemType
        {
            get { Contract.Ensures(Contract.Result<Type>() != null); return (typeof(Object)); }
        }

        /// <summary>
        /// Partial item ID.
        /// </summary>
        [ValidValues(typeof(String))]
        [NotNull]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        public string AccessPath
        {
            // An empty string is a valid access path and is the default value. Null is not
            // allowed, and both the setter contract and the invariant enforce this.
            get { Contract.Ensures(Contract.Result<string>() != null); return (_accessPath); }
            set { Contract.Requires(value != null); _accessPath = value; }
        }

        /// <summary>
        /// Mapped data type in its canonical form.
        /// </summary>
        /// <remarks>
        /// Canonical form is one where are no modifications by the API. Canonical data type is always ascribed to the value:
        /// either by the server, or by the API to compensate for unspecific or missing server behavior.
        /// </remarks>
        public VarTypes CanonicalDataType
        {
            get { Contract.Ensures(DAUtilities.IsValidDataType(Contract.Result<VarTypes>())); return (_canonicalDataType); }
            set {
                // Any type that DAUtilities.IsValidDataType rejects breaks the contract here, at
                // assignment time, and not later when the mapping is used.
                Contract.Requires(DAUtilities.IsValidDataType(value));
                _canonicalDataType = value;
            }
        }

        /// <summary>
        /// Mapped data type in the form requested by the consumer of the created structured object.
        /// </summary>
        /// <remarks>
        /// This may differ from <see cref="CanonicalDataType"/>. In such case, the value is converted appropriately at run time as it is processed.
        /// </remarks>
        public VarTypes RequestedDataType
        {
            get { Contract.Ensures(DAUtilities.IsValidDataType(Contract.Result<VarTypes>())); return (_requestedDataType); }
            set {
                // Same rule as CanonicalDataType. The two types are checked independently and do
                // not need to be equal.
                Contract.Requires(DAUtilities.IsValidDataType(value));
                _requestedDataType = value;
            }
        }

        /// <summary>
        /// Determines what part or aspect of the OPC item should be mapped by this ClassMapping.
        /// </summary>
        public DAItemMappingKind Kind
        {
            get { return (_kind); }
            set { _kind = value; }
        }

        /// <summary>
        /// Determines mapping operations allowed on this ClassMapping.
        /// </summary>
        public DAItemMappingOperations Operations
        {
            get { return (_operations); }
            set { _operations = value; }
        }

        /// <summary>
        /// Structure member type.
        /// </summary>
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        public Type ItemType
        {
            get { Contract.Ensures(Contract.Result<Type>() != null); return (_itemType); }
            // A null type is rejected by contract, so readers of ItemType never need a null check.
            set { Contract.Requires(value != null); _itemType = value; }
        }

        #endregion

        #region Private Members

        private string _accessPath;
        private VarTypes _canonicalDataType;
        private VarTypes _requestedDataType;
        private DAItemMappingKind _kind;
        private DAItemMappingOperations _operations;
        private Type _itemType;

        /// <summary>
        /// Code Contracts checks these invariants after each public member runs. The constructor
        /// sets every field involved, so the invariants already hold once construction is done.
        /// </summary>
        [ContractInvariantMethod]
        protected void ObjectInvariant()
        {
            Contract.Invariant(_accessPath != null);
            Contract.Invariant(DAUtilities.IsValidDataType(_canonicalDataType));
            Contract.Invariant(DAUtilities.IsValidDataType(_requestedDataType));
            Contract.Invariant(_itemType != null);
        }

        #endregion
    }
}
