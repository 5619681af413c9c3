using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.CodeDom;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Xml;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;


namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// Contains filtering conditions for OPC Data Access node browsing.
    /// </summary>
    [Description("Contains filtering conditions for OPC Data Access node browsing.")]
    [Serializable]
    [KnownType(typeof(DAAccessRight))]
    [KnownType(typeof(DABrowseFilter))]
    [Designable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DABrowseParameters))]
    [Guid("662d7cc7-e83c-462e-90b4-6b4351466a5a")]
    [ComVisible(true)]
    [MembersFrom(typeof(BriviNex.BaseLib._Parameters))]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DABrowseParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(DABrowseParameters))]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [CLSCompliant(true)]
    public sealed partial class DABrowseParameters : Parameters
        , _DABrowseParameters, ICloneable
    {
        /// <summary>
        /// The default browse filter value.
        /// </summary>
        public const DABrowseFilter DefaultBrowseFilter = DABrowseFilter.All;

        /// <summary>
        /// The default filter for element name.
        /// </summary>
        public const string DefaultElementNameFilter = "";

        /// <summary>
        /// The default filter for vendor's session filter.
        /// </summary>
        public const string DefaultVendorFilter = "";

        // BrowseFilter property
        private DABrowseFilter _browseFilter;

        // DataTypeFilter property
        private VarType _dataTypeFilter;

        // AccessRightsFilter property
        private DAAccessRight _accessRightsFilter;

        // Element name filter property
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _elementNameFilter;

        // Vendor filter property
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _vendorFilter;


        /// <summary>
        /// Creates an object that does not specify any filtering.
        /// </summary>
        public DABrowseParameters()
            : this(DefaultBrowseFilter, DefaultElementNameFilter, DefaultVendorFilter)
        {
        }

        /// <summary>
        /// Creates an object with initial values, and no filtering by data type or access rights.
        /// </summary>
        /// <param name="browseFilter">Specifies which subset of browse elements to return (branches, leaves, or both).</param>
        /// <param name="elementNameFilter">A wildcard string to filter the returned element names (empty string for no filtering).</param>
        /// <param name="vendorFilter">A server specific filter string (empty string for no filtering).</param>
        public DABrowseParameters(DABrowseFilter browseFilter, [NotNull] string elementNameFilter,
            [NotNull] string vendorFilter)
            : this(browseFilter, elementNameFilter, vendorFilter, DefaultDataTypeFilter, DefaultAccessRightsFilter)
        {
        }

        /// <summary>
        /// Creates an object with initial values.
        /// </summary>
        /// <param name="browseFilter">Specifies which subset of browse elements to return (branches, leaves, or both).</param>
        /// <param name="elementNameFilter">A wildcard string to filter the returned element names (empty string for no filtering).</param>
        /// <param name="vendorFilter">A server specific filter string (empty string for no filtering).</param>
        /// <param name="dataTypeFilter">Specifies to only return nodes of certain data type. Use Empty for no filtering.</param>
        /// <param name="accessRightsFilter">Specifies to only return nodes with certain access rights. Use None for no filtering.</param>
        public DABrowseParameters(DABrowseFilter browseFilter, [NotNull] string elementNameFilter,
            [NotNull] string vendorFilter, [NotNull] VarType dataTypeFilter, [NotNull] DAAccessRight accessRightsFilter)
        {
            // Null filter strings are rejected; pass an empty string for no filtering.
            Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter");
            Contract.Requires<ArgumentNullException>(vendorFilter != null, "vendorFilter");
            Contract.Requires<ArgumentNullException>(dataTypeFilter != null, "dataTypeFilter");
            // dataTypeFilter must satisfy DAUtilities.IsValidDataType.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataTypeFilter), "dataTypeFilter");
            Contract.Requires(DAUtilities.IsValidDataType(dataTypeFilter));
            Contract.Requires<ArgumentNullException>(accessRightsFilter != null, "accessRightsFilter");

            // The other three values go through their setters, so the setter contracts apply to
            // them as well.
            BrowseFilter = browseFilter;
            // The fields are set directly; the null checks above already enforce what the setters
            // would require.
            this._elementNameFilter = elementNameFilter;
            this._vendorFilter = vendorFilter;
            DataTypeFilter = dataTypeFilter;
            AccessRightsFilter = accessRightsFilter;
        }


        // Deserialization constructor used by binary serialization. The base part is restored
        // first, and every key read here must match a name written in GetObjectData.
        private DABrowseParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");

            BrowseFilter = info.GetObject<DABrowseFilter>("BrowseFilter");
            // GetStringNotNull keeps the invariant that both filter strings are never null after
            // deserialization.
            this._elementNameFilter = info.GetStringNotNull("ElementNameFilter");
            this._vendorFilter = info.GetStringNotNull("VendorFilter");
            DataTypeFilter = info.GetObjectNotNull<VarType>("DataTypeFilter");
            AccessRightsFilter = info.GetObjectNotNull<DAAccessRight>("AccessRightsFilter");
        }


        /// <summary>
        /// Access rights filter for browsing, that does not limit the set of browsed nodes.
        /// </summary>
        [NotNull]
        public static DAAccessRight DefaultAccessRightsFilter
        {
            get
            {
                Contract.Ensures(Contract.Result<DAAccessRight>() != null);
                // Per its summary, this value does not limit which nodes are browsed.
                return DAAccessRights.None;
            }
        }

        /// <summary>
        /// Data type filter for browsing, that does not limit the set of browsed nodes.
        /// </summary>
        [NotNull]
        public static VarType DefaultDataTypeFilter
        {
            get
            {
                Contract.Ensures(Contract.Result<VarType>() != null);
                // Per its summary, this value does not limit which nodes are browsed.
                return VarTypes.Empty;
            }
        }

        /// <summary>
        /// Browse parameters that do not specify any filtering.
        /// </summary>
        [NotNull]
        public static DABrowseParameters Empty
        {
            get
            {
                Contract.Ensures(Contract.Result<DABrowseParameters>() != null);
                // A fresh instance each time, so a caller that changes its properties cannot
                // affect other users of Empty.
                return new DABrowseParameters();
            }
        }

        #region == and != operators

        /// <summary>
        /// Overloaded operator ==.
        /// </summary>
        public static bool operator ==([CanBeNull] DABrowseParameters nodeFilter1, [CanBeNull] DABrowseParameters nodeFilter2)
        {
            // This covers both arguments being null and the same instance being passed twice.
            if (ReferenceEquals(nodeFilter1, nodeFilter2))
                return true;
            // Both sides are cast to object so this null test does not call the overloaded ==
            // again and recurse.
            if (((object)nodeFilter1 == null) || ((object)nodeFilter2 == null))
                return false;
            return nodeFilter1.Equals(nodeFilter2);
        }

        /// <summary>
        /// Overloaded operator !=.
        /// </summary>
        public static bool operator !=([CanBeNull] DABrowseParameters nodeFilter1, [CanBeNull] DABrowseParameters nodeFilter2)
        {
            // Defined through == so both operators handle null in the same way.
            return !(nodeFilter1 == nodeFilter2);
        }

        #endregion == and != operators

        /// <summary>
        /// Specifies which subset of browse elements to return (branches, leaves, or both).
        /// </summary>
        [Description("Specifies which subset of browse elements to return (branches, leaves, or both).")]
        [DataMember, DefaultValue(DABrowseFilter.All)]
        [PropertyBehavior(true), ValidValue(DABrowseFilter.Branches), ValidValue(DABrowseFilter.Leaves),
        ValidValue(DABrowseFilter.Flat), ValidValue(DABrowseFilter.All), ValidValue(DABrowseFilter.None)]
        public DABrowseFilter BrowseFilter { get { return _browseFilter; } set { _browseFilter = value; } }

        /// <summary>
        /// A wildcard string to filter the returned element names (empty string for no filtering).
        /// </summary>
        [Description("A wildcard string to filter the returned element names (empty string for no filtering).")]
        [DataMember, DefaultValue(DefaultElementNameFilter)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(true)]
        [NotNull]
        public string ElementNameFilter
        {
            get { Contract.Ensures(Contract.Result<string>() != null); return _elementNameFilter; }
            // Null throws ArgumentNullException; use an empty string for no filtering.
            set { Contract.Requires<ArgumentNullException>(value != null); _elementNameFilter = value; }
        }

        /// <summary>
        /// A server specific filter string (empty string for no filtering).
        /// </summary>
        [Description("A server specific filter string (empty string for no filtering).")]
        [DataMember, DefaultValue(DefaultVendorFilter)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(true)]
        [NotNull]
        public string VendorFilter
        {
            get { Contract.Ensures(Contract.Result<string>() != null); return _vendorFilter; }
            // Null throws ArgumentNullException; use an empty string for no filtering.
            set { Contract.Requires<ArgumentNullException>(value != null); _vendorFilter = value; }
        }

        /// <summary>
        /// Specifies to only return nodes of certain data type. Use Empty for no filtering.
        /// </summary>
        [Description("Specifies to only return nodes of certain data type. Use Empty for no filtering.")]
        [DataMember(Name = "DataTypeFilter")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [ValidValues("BriviNex.BaseLibFactory.ComInterop.VarTypeInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(true)]
        public VarType DataTypeFilter
        {
            get
            {
                Contract.Ensures(Contract.Result<VarType>() != null);
                Contract.Ensures((Contract.Result<VarType>() == null) || DAUtilities.IsValidDataType(Contract.Result<VarType>()));
                return _dataTypeFilter;
            }
            set
            {
                // Null is rejected, and the value must satisfy DAUtilities.IsValidDataType.
                Contract.Requires<ArgumentNullException>(value != null);
                Contract.Requires<ArgumentException>((value == null) || DAUtilities.IsValidDataType(value));
                _dataTypeFilter = value;
            }
        }

        /// <summary>
        /// Specifies to only return nodes with certain access rights. Use None for no filtering.
        /// </summary>
        [Description("Specifies to only return nodes with certain access rights. Use None for no filtering.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAAccessRightInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(true)]
        public DAAccessRight AccessRightsFilter { get { Contract.Ensures(Contract.Result<DAAccessRight>() != null); return _accessRightsFilter; } set { Contract.Requires<ArgumentNullException>(value != null); _accessRightsFilter = value; } }

        #region == Object methods ==

        /// <override></override>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
                return false;
            // The exact runtime type must match; a parameters object of any other type is never
            // equal.
            if (GetType() != obj.GetType())
                return false;
            DABrowseParameters other = (DABrowseParameters) obj;
            // other is typed as DABrowseParameters here, so this calls the private
            // member-by-member overload, not this method again.
            return Equals(other);
        }

        /// <override></override>
        public override Int32 GetHashCode()
        {
            // The hash uses the same five members that Equals compares, so equal objects give
            // equal hashes. Int32.GetHashCode returns the value itself, so BrowseFilter adds its
            // raw numeric value to the XOR.
            return ((int) BrowseFilter).GetHashCode()
                   ^ ElementNameFilter.GetHashCode()
                   ^ VendorFilter.GetHashCode()
                   ^ DataTypeFilter.GetHashCode()
                   ^ AccessRightsFilter.GetHashCode();
        }

        #endregion == Object methods ==

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        Object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<Object>() != null);
            // Building the copy through the public constructor re-runs its argument checks. The
            // VarType and DAAccessRight instances are shared with the original, not copied.
            Object result = new DABrowseParameters(BrowseFilter, ElementNameFilter, VendorFilter, DataTypeFilter, AccessRightsFilter);
            // States for the static checker that the newly built object is not null.
            Contract.Assume(result != null);
            return result;
        }

        #endregion ICloneable Members

        #region Custom serialization and XML serialization supporting methods

        /// <summary>
        /// Sets the <see cref="System.Runtime.Serialization.SerializationInfo"/> with information about the object.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        // "info" never null, because of Requires contract.
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is added first so the deserialization constructor can restore it first.
            // The five key strings must stay identical to the ones read there, or old streams fail
            // to load.
            NoContract.RequiresNotNull(info, "info");

            base.GetObjectData(info, context);
            info.AddValue("BrowseFilter", BrowseFilter);
            info.AddValue("ElementNameFilter", ElementNameFilter);
            info.AddValue("VendorFilter", VendorFilter);
            info.AddValue("DataTypeFilter", DataTypeFilter);
            info.AddValue("AccessRightsFilter", (object)AccessRightsFilter);
        }

        string _DABrowseParameters.DisplayString
        {
            // The COM display text is whatever ToString returns.
            get { Contract.Ensures(Contract.Result<string>() != null); return ToString(); }
        }

        string _DABrowseParameters.StandardName
        {
            // The cast reaches the base class's explicit _Parameters implementation, so both COM
            // interfaces share one StandardName.
            get { Contract.Ensures(Contract.Result<string>() != null); return ((_Parameters)this).StandardName; }
            set { ((_Parameters)this).StandardName = value; }
        }

        string _DABrowseParameters.ElementNameFilter
        {
            get { Contract.Ensures(Contract.Result<string>() != null); return ElementNameFilter; }
            // A null string from COM becomes empty, which means no filtering, so COM callers never
            // hit the ArgumentNullException of the managed setter.
            set { ElementNameFilter = value ?? ""; }
        }

        string _DABrowseParameters.VendorFilter
        {
            get { Contract.Ensures(Contract.Result<string>() != null); return VendorFilter; }
            // A null string from COM becomes empty, meaning no vendor filtering, rather than
            // failing the setter contract.
            set { VendorFilter = value ?? ""; }
        }

        [NotNull]
        private string XmlNs
        {
            // All XML elements of this class are read and written in this data contract namespace.
            get { Contract.Ensures(Contract.Result<string>() != null); return ObjectUtilities.DataContractStaticNamespace<DABrowseParameters>(this); }
        }

        private bool Equals([NotNull] DABrowseParameters other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // String == is an ordinal, case-sensitive comparison, so filters differing only in
            // letter case are not equal.
            return (other.BrowseFilter == BrowseFilter)
                   && (other.ElementNameFilter == ElementNameFilter)
                   && (other.VendorFilter == VendorFilter)
                   && (other.DataTypeFilter == DataTypeFilter)
                   && (other.AccessRightsFilter == AccessRightsFilter);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")] // reader should be always non-null. Made sure in the calling method.
        protected override void ReadXmlElement(XmlReader reader)
        {
            NoContract.RequiresNotNull(reader, "reader");

            // XmlReader moves forward only, so the base elements and then these five must be read
            // in exactly the order WriteXmlElement writes them. A missing element takes the given
            // default.
            base.ReadXmlElement(reader);
            // The fallback equals DefaultBrowseFilter, which is the constant the writer passes as
            // its default.
            BrowseFilter = reader.ReadElementContentAsEnumWithDefault<DABrowseFilter>("BrowseFilter", XmlNs, DABrowseFilter.All);
            ElementNameFilter = reader.ReadElementContentAsStringWithDefault("ElementNameFilter", XmlNs, DefaultElementNameFilter);
            VendorFilter = reader.ReadElementContentAsStringWithDefault("VendorFilter", XmlNs, DefaultVendorFilter);
            DataTypeFilter = reader.DeserializeWithDefault<VarType>("DataTypeFilter", XmlNs, DefaultDataTypeFilter);
            AccessRightsFilter = reader.DeserializeWithDefault<DAAccessRight>("AccessRightsFilter", XmlNs, DefaultAccessRightsFilter);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")] // writer should be always non-null. Made sure in the calling method.
        protected override void WriteXmlElement(XmlWriter writer)
        {
            NoContract.RequiresNotNull(writer, "writer");

            // Element order here must match the order ReadXmlElement reads in.
            base.WriteXmlElement(writer);
            writer.WriteElementStringAsEnumWithDefault("BrowseFilter", XmlNs, BrowseFilter, DABrowseFilter.All);
            writer.WriteElementStringWithDefault("ElementNameFilter", XmlNs, ElementNameFilter, DefaultElementNameFilter);
            writer.WriteElementStringWithDefault("VendorFilter", XmlNs, VendorFilter, DefaultVendorFilter);
            writer.SerializeWithDefault("DataTypeFilter", XmlNs, DataTypeFilter, DefaultDataTypeFilter);
            writer.SerializeWithDefault("AccessRightsFilter", XmlNs, AccessRightsFilter, DefaultAccessRightsFilter);
        }

        // This and ShouldSerializeAccessRightsFilter follow the Reset/ShouldSerialize naming
        // pattern that System.ComponentModel designers look for. This property has no DefaultValue
        // attribute because its default is an object, not a constant.
        private void ResetAccessRightsFilter()
        {
            AccessRightsFilter = DefaultAccessRightsFilter;
        }

        private bool ShouldSerializeAccessRightsFilter()
        {
            // The value is stored only when it differs from DefaultAccessRightsFilter.
            return AccessRightsFilter != DefaultAccessRightsFilter;
        }

        // Designer reset hook for DataTypeFilter. A DefaultValue attribute cannot hold the
        // non-constant VarTypes.Empty.
        private void ResetDataTypeFilter()
        {
            DataTypeFilter = DefaultDataTypeFilter;
        }

        private bool ShouldSerializeDataTypeFilter()
        {
            // The value is stored only when it differs from DefaultDataTypeFilter.
            return DataTypeFilter != DefaultDataTypeFilter;
        }

        Type _DABrowseParameters.GetType()
        {
            // Lets COM clients reach the runtime type through the interface.
            return base.GetType();
        }

        #endregion // Custom serialization and XML serialization supporting methods

        #region Object invariant

        /// <summary>
        /// This object is in invariant state.
        /// </summary>
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // Base invariants hold as well; the two filter strings are never null, whichever path
            // set them.
            base.ObjectInvariant();
            Contract.Invariant(_elementNameFilter != null);
            Contract.Invariant(_vendorFilter != null);
        }

        #endregion Object invariant
    }
}
