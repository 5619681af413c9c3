/*
 * Holds the two settings that narrow an OPC Alarms&Events browse: a filter choosing which kind of
 * elements to return, and a server-specific filter string that must never be null. Instances
 * compare by value through the equality operators and Equals, and hash from the same two fields.
 * Binary serialization goes out through GetObjectData and comes back through the private
 * SerializationInfo constructor. XML goes out through WriteXmlElement and back through
 * ReadXmlElement, and each of these handles the base class's elements first. COM clients reach the
 * same state through explicit _AEBrowseParameters members, and those members turn a null vendor
 * filter into an empty string instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using JetBrains.Annotations;
using System.Runtime.Serialization;
using System.Xml;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// Contains filtering conditions for OPC Alarms&amp;Events node browsing.
    /// </summary>
    [Serializable]
    [Description("Contains filtering conditions for OPC Alarms&Events node browsing.")]
    [Designable]
    [TypeConverter(typeof(ExpandableObjectConverter)), ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_AEBrowseParameters))]
    [Guid("138AA4DD-01EF-487F-8385-6A42F7ACA3F6")]
    [Instances(
        "BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AEBrowseParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409"
    )]
    [Instances(typeof(AEBrowseParameters))]
    [KnownType(typeof(AEBrowseFilter))]
    [MembersFrom(typeof(_Parameters))]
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
    [CLSCompliant(true), SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public sealed partial class AEBrowseParameters : Parameters, _AEBrowseParameters, ICloneable
    {
        /////////////////////////////////////////////////////////////////
        // Constants
        /////////////////////////////////////////////////////////////////

        #region Constants

        /// <summary>
        /// Default value of property <see cref="BrowseFilter"/>.
        /// </summary>
        public const AEBrowseFilter DefaultBrowseFilter = AEBrowseFilter.All;

        /// <summary>
        /// Default value of property <see cref="VendorFilter"/>.
        /// </summary>
        public const string DefaultVendorFilter = "";

        #endregion

        /////////////////////////////////////////////////////////////////
        // Fields
        /////////////////////////////////////////////////////////////////

        #region Fields

        private AEBrowseFilter _browseFilter;

        // Every constructor, the public setter and the invariant below keep this field non-null,
        // so readers such as Equals and GetHashCode can call members on it without a null check.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [NotNull] private string _vendorFilter;

        #endregion

        /////////////////////////////////////////////////////////////////
        // Constructors and destructors
        /////////////////////////////////////////////////////////////////

        #region Constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AEBrowseParameters"/> class.
        /// </summary>
        public AEBrowseParameters()
            : this(AEBrowseFilter.All, "")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AEBrowseParameters"/> class.
        /// </summary>
        public AEBrowseParameters(AEBrowseFilter browseFilter, [NotNull] string vendorFilter)
        {
            // The check runs before either field is assigned, so a null argument throws and no
            // half-initialized instance is left behind.
            Requires.NotNull(vendorFilter, "vendorFilter");
            // BrowseFilter is set through its property, which has no validation. The vendor string
            // is stored directly because the previous line has already checked it.
            this.BrowseFilter = browseFilter;
            this._vendorFilter = vendorFilter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AEBrowseParameters"/> class.
        /// </summary>
        public AEBrowseParameters(AEBrowseFilter browseFilter)
            : this(browseFilter, "")
        {
        }

        // Called by binary deserialization. The base constructor runs first and restores inherited
        // state from the same SerializationInfo, and only then are the two fields of this class
        // read.
        private AEBrowseParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Requires.NotNull(info, "info");
            // The keys read here must match the keys written in GetObjectData, or deserialization
            // fails to find the values.
            this.BrowseFilter = info.GetObject<AEBrowseFilter>("BrowseFilter");
            this._vendorFilter = info.GetStringNotNull("VendorFilter");
        }

        #endregion

        /////////////////////////////////////////////////////////////////
        // Operators
        /////////////////////////////////////////////////////////////////

        #region Operators

        /// <summary>
        /// Determines whether two instances have equal value.
        /// </summary>
        public static bool operator ==([CanBeNull] AEBrowseParameters nodeFilter1, [CanBeNull] AEBrowseParameters nodeFilter2)
        {
            // This also covers the case where both sides are null, so two null references compare
            // equal.
            if (ReferenceEquals(nodeFilter1, nodeFilter2))
                return true;
            // Exactly one side is null at this point, so the instances cannot be equal.
            if (ReferenceEquals(nodeFilter1, null) || ReferenceEquals(nodeFilter2, null))
                return false;
            // Overload resolution picks the private Equals(AEBrowseParameters), which compares the
            // two properties.
            return nodeFilter1.Equals(nodeFilter2);
        }

        /// <summary>
        /// Determines whether two instances have different value.
        /// </summary>
        public static bool operator !=([CanBeNull] AEBrowseParameters nodeFilter1, [CanBeNull] AEBrowseParameters nodeFilter2)
        {
            // Defined as the negation of ==, so the two operators always give opposite answers.
            return !(nodeFilter1 == nodeFilter2);
        }

        #endregion

        /////////////////////////////////////////////////////////////////
        // Properties
        /////////////////////////////////////////////////////////////////

        #region Properties

        /// <summary>
        /// Gets <see cref="AEBrowseParameters"/> with default properties.
        /// </summary>
        [NotNull] public static AEBrowseParameters Empty => new AEBrowseParameters();

        /// <summary>
        /// Specifies which subset of browse elements to return (areas, sources, or both).
        /// </summary>
        [DataMember]
        [DefaultValue(AEBrowseFilter.All)]
        [Description("Specifies which subset of browse elements to return (areas, sources, or both).")]
        [PropertyBehavior(true)]
        [ValidValue(AEBrowseFilter.NoFilter)]
        [ValidValue(AEBrowseFilter.All)]
        [ValidValue(AEBrowseFilter.Areas)]
        [ValidValue(AEBrowseFilter.Sources)]
        public AEBrowseFilter BrowseFilter
        {
            // The getter returns whatever was stored, including enum values outside the declared
            // members, because the setter does not check the value.
            get { return this._browseFilter; }
            set { this._browseFilter = value; }
        }

        /// <summary>
        /// A server specific filter string (empty string for no filtering).
        /// </summary>
        [DataMember]
        [DefaultValue("")]
        [Description("A server specific filter string (empty string for no filtering).")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValue("")][ValidValue("*")][ValidValue("aFilter")]
        public string VendorFilter
        {
            get
            {
                // Reads the backing field, which the invariant guarantees is non-null, so the
                // postcondition below always holds.
                string result = this._vendorFilter;
                Ensures.Result<string>(result != null);
                return result;
            }
            set
            {
                // Unlike the COM-facing VendorFilter setter, this public setter throws on null
                // instead of turning it into an empty string.
                Requires.NotNull(value, "value");
                this._vendorFilter = value;
            }
        }

        #endregion

        /////////////////////////////////////////////////////////////////
        // Methods
        /////////////////////////////////////////////////////////////////

        #region Methods

        /// <summary
        /// >Determines whether two instances have equal value.</summary>
        /// <param name="obj">An object to compare with the current object.</param
        /// >
        /// <returns><b>true</b> if this instance and the specified object have equal value (equivalent), otherwise <b>false</b>.</returns
        /// >
        // ReSharper disable once BaseObjectEqualsIsObjectEquals
        public override bool Equals(object obj)
        {
            // The class is sealed, so matching runtime types means obj is an AEBrowseParameters
            // and the cast on the next line cannot fail.
            if ((obj == null) || (this.GetType() != obj.GetType()))
                return false;
            var other = (AEBrowseParameters)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XORs the enum hash with the string hash, so instances that Equals reports as equal
            // always get the same hash. Both properties have setters, so changing either one after
            // the instance is used as a hash key leaves it in the wrong bucket.
            AEBrowseFilter value1 = this.BrowseFilter;
            return (value1.GetHashCode()) ^ this.VendorFilter.GetHashCode() ^ 0;
        }

        // Implemented explicitly, so callers of ICloneable receive an object, while the typed
        // private Clone below does the work.
        object ICloneable.Clone()
        {
            object result = Clone();
            Ensures.Result<object>(!(result == null));
            return result;
        }

        /// <summary>
        /// Sets the member variables from the <see cref="SerializationInfo" />
        /// object for binary serialization.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Both checks reject a null info before the base class or this class writes anything
            // into it.
            Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");
            base.GetObjectData(info, context);
            // Written after the base data, using the same key names that the serialization
            // constructor reads back.
            info.AddValue("BrowseFilter", this.BrowseFilter);
            info.AddValue("VendorFilter", this.VendorFilter);
        }

        // The COM display text is simply the result of ToString on this instance.
        string _AEBrowseParameters.DisplayString
        {
            // ReSharper disable once UnusedMember.Local
            get
            {
                string result = this.ToString();
                Ensures.Result<string>(result != null);
                return result;
            }
        }

        string _AEBrowseParameters.StandardName
        {
            // ReSharper disable once UnusedMember.Local
            get
            {
                // Goes through the _Parameters interface implementation, so this class keeps no
                // StandardName state of its own.
                string result = ((_Parameters)this).StandardName;
                Ensures.Result<string>(result != null);
                return result;
            }
            // ReSharper disable once UnusedMember.Local
            set { ((_Parameters)this).StandardName = value; }
        }

        string _AEBrowseParameters.VendorFilter
        {
            // ReSharper disable once UnusedMember.Local
            get
            {
                // Returns the same value as the public property, so COM and .NET callers see
                // identical state.
                string result = VendorFilter;
                Ensures.Result<string>(result != null);
                return result;
            }
            // ReSharper disable once UnusedMember.Local
            set { this.VendorFilter = value ?? ""; }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Requires.NotNull(reader, "reader");
            NoContract.RequiresNotNull(reader, "reader");

            // The base elements come first because an XmlReader only moves forward. This order
            // must stay the same as in WriteXmlElement.
            base.ReadXmlElement(reader);
            // All is passed as the default, the same default the write side uses for this element.
            this.BrowseFilter = reader.ReadElementContentAsEnumWithDefault<AEBrowseFilter>(
                "BrowseFilter", this.XmlNs, AEBrowseFilter.All);
            // Assigned through the public setter, so a null result would throw. The empty-string
            // default matches DefaultVendorFilter.
            this.VendorFilter = reader.ReadElementContentAsStringWithDefault(
                "VendorFilter", this.XmlNs, "");
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Requires.NotNull(writer, "writer");
            NoContract.RequiresNotNull(writer, "writer");

            // Writes the base elements first, then BrowseFilter, then VendorFilter. This is the
            // order ReadXmlElement expects.
            base.WriteXmlElement(writer);
            writer.WriteElementStringAsEnumWithDefault(
                "BrowseFilter", this.XmlNs, this.BrowseFilter, AEBrowseFilter.All);
            writer.WriteElementStringWithDefault(
                "VendorFilter", this.XmlNs, this.VendorFilter, "");
        }

        // ReSharper disable once InconsistentNaming
        [NotNull] private string XmlNs
        {
            get
            {
                // Both XML methods use this namespace, so an element written by one can be found
                // by the other.
                string result = this.DataContractStaticNamespace();
                Ensures.Result<string>(result != null);
                return result;
            }
        }

        [NotNull] private AEBrowseParameters Clone()
        {
            // Passes this instance to the constructor overload that takes an AEBrowseParameters.
            var result = new AEBrowseParameters(this);
            Ensures.Result<AEBrowseParameters>(result != null);
            return result;
        }

        [ContractInvariantMethod]
        // ReSharper disable once UnusedMember.Local
        private void ObjectInvariant()
        {
            // This is the rule behind the NotNull markings on the field, the getter and the
            // constructors.
            Contract.Invariant(this._vendorFilter != null);
        }

        // Compares the filter enum and then the vendor string with string inequality, which is
        // ordinal and case-sensitive. For example, "aFilter" and "AFILTER" are unequal, while two
        // separate "*" strings are equal.
        private bool Equals([NotNull] AEBrowseParameters other)
        {
            Requires.NotNull(other, "other");
            if (other.BrowseFilter != this.BrowseFilter)
                return false;
            if (other.VendorFilter != this.VendorFilter)
                return false;
            return true;
        }

        // The COM interface declares its own GetType. base.GetType is the non-virtual
        // object.GetType, so it still returns the runtime type, AEBrowseParameters.
        System.Type _AEBrowseParameters.GetType()
        {
            var result = base.GetType();
            return result;
        }

        #endregion
    }
}
