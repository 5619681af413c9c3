using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

using JetBrains.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Xml;

using Info=BriviNex.BaseLib.Info;

namespace BriviNex.EasyOpc
{
    /////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Contains information about which specifications the OPC server claims to support.
    /// </summary>
    /////////////////////////////////////////////////////////////////////
    [Serializable, ClassInterface(ClassInterfaceType.None), ComVisible(true), Guid("19B240C8-9F3A-43EF-97ED-EBCFD8A0A583"), ComDefaultInterface(typeof(_ServerCategories))]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Instances("BriviNex.EasyOpcClassicFactory.ServerCategoriesInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Instances(typeof(ServerCategories))]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.Description("Contains information about which specifications the OPC server claims to support.")]
    [BriviNex.BaseLib.Annotations.Designable]
    public sealed class ServerCategories : BriviNex.BaseLib.Info, _ServerCategories, ICloneable
    {
        // Quoted from Module Implcatid.h - http://msdn.microsoft.com/en-us/library/aa390958(VS.85).aspx
        private static readonly Guid CATID_OPCAEServer10 = new Guid("58E13251-AC87-11d1-84D5-00608CB8A7E9");
        private static readonly Guid CATID_OPCDAServer10 = new Guid("63D5F430-CFE4-11d1-B2C8-0060083BA1FB");
        private static readonly Guid CATID_OPCDAServer20 = new Guid("63D5F432-CFE4-11d1-B2C8-0060083BA1FB");
        private static readonly Guid CATID_OPCDAServer30 = new Guid("CC603642-66D7-48f1-B69A-B625E73652D7");
        private static readonly Guid CATID_XMLDAServer10 = new Guid("3098EDA4-A006-48b2-A27F-247453959408");

        /// <summary> Constructor. </summary>
        public ServerCategories()
        {
        }

        /// <summary> Constructor. </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public ServerCategories([NotNull] System.Collections.Generic.IEnumerable<Guid> categories)
        {
            // Null is rejected before the sequence is enumerated.
            if (categories == null)
                throw new ArgumentNullException("categories", "value != null");
            Contract.EndContractBlock();

            // The sequence is enumerated once, into a list. Unknown identifiers and duplicates are
            // ignored, and an empty sequence leaves every flag false.
            var list = categories.ToList();
            if (list.Contains(CATID_OPCDAServer10))
                OpcDataAccess10 = true;
            if (list.Contains(CATID_OPCDAServer20))
                OpcDataAccess20 = true;
            if (list.Contains(CATID_OPCDAServer30))
                OpcDataAccess30 = true;
            if (list.Contains(CATID_OPCAEServer10))
                OpcAlarmsAndEvents10 = true;
            if (list.Contains(CATID_XMLDAServer10))
                OpcXmlDataAccess10 = true;
        }

        /// <summary> Constructor. </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public ServerCategories([NotNull] ServerCategories serverCategories)
        {
            // The cast to object keeps the overloaded == from being used for this null test.
            if ((object)serverCategories == null)
                throw new ArgumentNullException("serverCategories", "value != null");
            Contract.EndContractBlock();

            // All five flags are copied, so the copy compares equal to the source. Clone relies on
            // this.
            OpcDataAccess10 = serverCategories.OpcDataAccess10;
            OpcDataAccess20 = serverCategories.OpcDataAccess20;
            OpcDataAccess30 = serverCategories.OpcDataAccess30;
            OpcXmlDataAccess10 = serverCategories.OpcXmlDataAccess10;
            OpcAlarmsAndEvents10 = serverCategories.OpcAlarmsAndEvents10;
        }

        private ServerCategories([NotNull] System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info", "value != null");
            Contract.EndContractBlock();

            // The key names must match those written in GetObjectData. Values are looked up by
            // name, so their order does not matter.
            OpcAlarmsAndEvents10 = info.GetBoolean("OpcAlarmsAndEvents10");
            OpcDataAccess10 = info.GetBoolean("OpcDataAccess10");
            OpcDataAccess20 = info.GetBoolean("OpcDataAccess20");
            OpcDataAccess30 = info.GetBoolean("OpcDataAccess30");
            OpcXmlDataAccess10 = info.GetBoolean("OpcXmlDataAccess10");
        }

        /// <summary> Gets an empty <see cref="ServerCategories"/> object. </summary>
        [NotNull]
        public static ServerCategories Empty { get { return new ServerCategories(); } }

        // Reference equality comes first, so two nulls or the same instance return true without
        // comparing fields.
        public static bool operator ==([CanBeNull] ServerCategories left, [CanBeNull] ServerCategories right)
        {
            if (Object.ReferenceEquals(left, right))
                return true;
            // The casts to object keep this check from calling this operator again. One null and
            // one non-null are never equal.
            if (((object)left == null) || ((object)right == null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=([CanBeNull] ServerCategories left, [CanBeNull] ServerCategories right)
        {
            // Defining inequality as the negation of == keeps the two operators consistent,
            // including for nulls.
            return !(left == right);
        }


        //////////////////////////////////////////////////////////////////
        #region ISerializable Members
        //////////////////////////////////////////////////////////////////

        /// <summary> ISerializable implementation. </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");
            // The base class adds its own data first, so the deserialization constructor's
            // base(info, context) call finds it.
            base.GetObjectData(info, context);

            // These key names are the contract with the private deserialization constructor.
            // Renaming one breaks reading of existing streams.
            info.AddValue("OpcAlarmsAndEvents10", OpcAlarmsAndEvents10);
            info.AddValue("OpcDataAccess10", OpcDataAccess10);
            info.AddValue("OpcDataAccess20", OpcDataAccess20);
            info.AddValue("OpcDataAccess30", OpcDataAccess30);
            info.AddValue("OpcXmlDataAccess10", OpcXmlDataAccess10);
        }

        #endregion
        //////////////////////////////////////////////////////////////////


        /// <summary>
        /// The server families that correspond to server categories represented by this object.
        /// </summary>
        [System.ComponentModel.DefaultValue(ServerFamilies.None)]
        [System.ComponentModel.Description("The server families that correspond to server categories represented by this object.")]
        [XmlIgnore]
        public ServerFamilies Families
        {
            get
            {
                ServerFamilies result = ServerFamilies.None;

                // Any of the three DA versions or XML DA puts the server in the data access
                // family. No flags at all yields ServerFamilies.None.
                if (OpcDataAccess10 || OpcDataAccess20 || OpcDataAccess30 || OpcXmlDataAccess10)
                    result |= ServerFamilies.OpcDataAccess;
                if (OpcAlarmsAndEvents10)
                    result |= ServerFamilies.OpcAlarmsAndEvents;

                return result;
            }
        }

        /// <summary> Gets or sets information about OPC server's support of OPC Alarms and Events 1.0 specification. </summary>
        [BaseLib.Testing.PropertyBehavior(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Gets or sets information about OPC server's support of OPC Alarms and Events 1.0 specification.")]
        public bool OpcAlarmsAndEvents10 { get; set; }

        /// <summary> Gets information about OPC server's support of OPC Data Access 1.0 specification. </summary>
        [BaseLib.Testing.PropertyBehavior(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Gets information about OPC server's support of OPC Data Access 1.0 specification.")]
        public bool OpcDataAccess10 { get; set; }

        /// <summary> Gets information about OPC server's support of OPC Data Access 2.0 specification. </summary>
        [BaseLib.Testing.PropertyBehavior(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Gets information about OPC server's support of OPC Data Access 2.0 specification.")]
        public bool OpcDataAccess20 { get; set; }

        /// <summary> Gets information about OPC server's support of OPC Data Access 3.0 specification. </summary>
        [BaseLib.Testing.PropertyBehavior(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Gets information about OPC server's support of OPC Data Access 2.0 specification.")]
        public bool OpcDataAccess30 { get; set; }

        /// <summary> Gets information about OPC server's support of OPC XML Data Access 1.0 specification. </summary>
        [BaseLib.Testing.PropertyBehavior(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Gets information about OPC server's support of OPC XML Data Access 1.0 specification.")]
        public bool OpcXmlDataAccess10 { get; set; }

        /// <summary> Determines whether or not the specified <see cref="object">System.Object</see>
        /// is equal to the current <see cref="object">System.Object</see>. </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ServerCategories;
            // This uses the overloaded operator, which returns false for null. So a null or a
            // non-ServerCategories argument gives false here, before the typed Equals that throws
            // on null.
            if (other == null)
                return false;
            return Equals(other);
        }

        /// <summary> A hash function for <see cref="ServerCategories">ServerCategories</see>, suitable for use in hashing algorithms and data structures. </summary>
        public override int GetHashCode()
        {
            // Each flag sets its own bit, so equal objects always get equal hashes, and distinct
            // flag sets get distinct hashes. For example, OpcDataAccess20 plus
            // OpcAlarmsAndEvents10 gives 512 | 1 = 513.
            return
                (OpcAlarmsAndEvents10 ? 1 << 0 : 0) |
                (OpcDataAccess10 ? 1 << 7 : 0) |
                (OpcDataAccess20 ? 1 << 9 : 0) |
                (OpcDataAccess30 ? 1 << 11 : 0) |
                (OpcXmlDataAccess10 ? 1 << 17 : 0);
        }

        /// <summary> Returns a string listing the server categories represented by this object. </summary>
        [NotNull]
        public override string ToString()
        {
            var entries = new System.Collections.Generic.List<string>();

            if (OpcDataAccess10)
                entries.Add("OpcDataAccess10");
            if (OpcDataAccess20)
                entries.Add("OpcDataAccess20");
            if (OpcDataAccess30)
                entries.Add("OpcDataAccess30");
            if (OpcAlarmsAndEvents10)
                entries.Add("OpcAlarmsAndEvents10");
            if (OpcXmlDataAccess10)
                entries.Add("OpcXmlDataAccess10");

            // The output is invariant-culture, e.g. "(OpcDataAccess20, OpcAlarmsAndEvents10)".
            // With no flags set it is "()".
            var result = string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0})", string.Join(", ", entries));
            Contract.Ensures(result != null);
            Contract.Ensures(result != null);
            return result;
        }

        #region ICloneable Members

        // The explicit ICloneable member forwards to the typed Clone, which uses the copy
        // constructor.
        object ICloneable.Clone()
        {
            var result = Clone();
            Contract.Ensures(result != null);
            return result;
        }

        #endregion

        // The COM display text is always the same as ToString.
        string _ServerCategories.DisplayString { get { return ToString(); } }

        // The COM interface declares its own GetType, and this forwards it to the runtime type.
        Type _ServerCategories.GetType()
        {
            return base.GetType();
        }

        #region IXmlSerializable Implementation

        /// <summary> Reads the content of an XML element. Used by Xml serialization. </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");
            // The base content is read before these elements, mirroring WriteXmlElement.
            base.ReadXmlElement(reader);

            // The elements are read in the same order WriteXmlElement writes them, and false is
            // the default for each. Reordering here or there breaks round-tripping.
            this.OpcDataAccess10 = reader.ReadElementContentAsBooleanWithDefault("OpcDataAccess10", XmlNs, false);
            this.OpcDataAccess20 = reader.ReadElementContentAsBooleanWithDefault("OpcDataAccess20", XmlNs, false);
            this.OpcDataAccess30 = reader.ReadElementContentAsBooleanWithDefault("OpcDataAccess30", XmlNs, false);
            this.OpcAlarmsAndEvents10 = reader.ReadElementContentAsBooleanWithDefault("OpcAlarmsAndEvents10", XmlNs, false);
            this.OpcXmlDataAccess10 = reader.ReadElementContentAsBooleanWithDefault("OpcXmlDataAccess10", XmlNs, false);
        }

        /// <summary> Writes the content of an XML element. Used by Xml serialization. </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");
            base.WriteXmlElement(writer);

            // The write order must match the read order in ReadXmlElement. false is passed as the
            // default value.
            writer.WriteElementStringAsBooleanWithDefault("OpcDataAccess10", XmlNs, this.OpcDataAccess10, false);
            writer.WriteElementStringAsBooleanWithDefault("OpcDataAccess20", XmlNs, this.OpcDataAccess20, false);
            writer.WriteElementStringAsBooleanWithDefault("OpcDataAccess30", XmlNs, this.OpcDataAccess30, false);
            writer.WriteElementStringAsBooleanWithDefault("OpcAlarmsAndEvents10", XmlNs, this.OpcAlarmsAndEvents10, false);
            writer.WriteElementStringAsBooleanWithDefault("OpcXmlDataAccess10", XmlNs, this.OpcXmlDataAccess10, false);
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                // Reading and writing both take the namespace from this type's data contract, so
                // they always agree.
                var result = BaseLib.Utilities.ObjectUtilities.DataContractStaticNamespace<ServerCategories>(this);
                Contract.Ensures(result != null);
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Clones this object.
        /// </summary>
        [NotNull]
        ServerCategories Clone()
        {
            // The copy constructor produces an independent instance whose flags equal this one's.
            var result = new ServerCategories(this);
            Contract.Ensures(result != null);
            return result;
        }

        /// <summary>
        /// Determines whether the specified properties are equal.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        bool Equals([NotNull] ServerCategories other)
        {
            // The typed overload rejects null. Equals(object) and operator == screen out null
            // before they call it.
            if ((object)other == null)
                throw new ArgumentNullException("other", "value != null");
            Contract.EndContractBlock();

            // Equality covers exactly the five flags. GetHashCode, the copy constructor, both
            // serializers and ToString must cover the same set, so any new flag must be added to
            // all of them.
            return other.OpcAlarmsAndEvents10 == OpcAlarmsAndEvents10 &&
                other.OpcDataAccess10 == OpcDataAccess10 &&
                other.OpcDataAccess20 == OpcDataAccess20 &&
                other.OpcDataAccess30 == OpcDataAccess30 &&
                other.OpcXmlDataAccess10 == OpcXmlDataAccess10;
        }
    }
}
