/*
 * Holds the identifying details of one OPC server (technology, URL, location, CLSID and its string
 * form, the two ProgIDs, description, vendor and server categories) as a mutable value object. The
 * string properties and the categories object are kept non-null: the public setters and both
 * constructors reject null, while the explicit _ServerElement setters used by COM callers replace
 * null with the matching default. The same ten values move through three paths that must stay in
 * step: the binary pair of GetObjectData and the private SerializationInfo constructor, the
 * ordered XML pair of WriteXmlElement and ReadXmlElement, and the field-by-field Equals. UrlString
 * alone drives hashing, ToString and the implicit string conversion, while ServerClass picks a
 * ProgID or the CLSID to identify the server to other methods.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Facets;

using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;


namespace BriviNex.EasyOpc
{
    /// <summary>
    /// Contains information gathered about an OPC server.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    [FacetAttribute("BriviNex.EasyOpc.Forms.ServerElementContent, BriviNex.EasyOpcClassicForms, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
        typeof(IContent), "{A1DB0591-3E22-43A2-A072-2B76C04BE0C0}")]
[System.Runtime.InteropServices.GuidAttribute("A1CE98D7-BA96-4572-9E44-BC2655161D14")]
    [ComVisible(true)]
    [InstancesAttribute("BriviNex.EasyOpcClassicFactory.ServerElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [KnownType(typeof(OpcTechnologies))]
    [KnownType(typeof(ServerCategories))]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [ComDefaultInterface(typeof(_ServerElement))]
    [Description("Contains information gathered about an OPC server.")]
    [Designable]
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
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public sealed partial class ServerElement:
		Info,
        _ServerElement,
        ICloneable
	{
        #region Public constants

        /// <summary>
        /// The default value of the <see cref="Clsid"/> property.
        /// </summary>
        public static readonly Guid DefaultClsid = Guid.Empty;

        /// <summary>
        /// The default value of the <see cref="ClsidString"/> property.
        /// </summary>
        public const string DefaultClsidString = "";

        /// <summary>
        /// The default value of the <see cref="UrlString"/> property.
        /// </summary>
        public const string DefaultUrlString = "";

        /// <summary>
        /// The default value of the <see cref="Location"/> property.
        /// </summary>
        public const string DefaultLocation = "";

        /// <summary>
        /// The default value of the <see cref="BriviNex.EasyOpc.ServerElement.ProgId"/> property.
        /// </summary>
        public const string DefaultProgId = "";

        /// <summary>
        /// The default value of the <see cref="VersionIndependentProgId"/> property.
        /// </summary>
        public const string DefaultVersionIndependentProgId = "";

        /// <summary>
        /// The default value of the <see cref="Description"/> property.
        /// </summary>
        public const string DefaultDescription = "";

        /// <summary>
        /// The default value of the <see cref="Vendor"/> property.
        /// </summary>
        public const string DefaultVendor = "";

        /// <summary>
        /// The default value of the <see cref="Technology"/> property.
        /// </summary>
        public const OpcTechnologies DefaultTechnology = OpcTechnologies.None;

        #endregion

        #region Private fields

        // Backing store for ClsidString; it is never null once constructed, since both
        // constructors and the setter refuse null. It is not derived from mp_Clsid, and setting
        // one leaves the other unchanged.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _clsidString;

        // Backing store for UrlString, which alone drives GetHashCode, ToString and the implicit
        // string conversion, so changing it while the object is a key in a hash set or dictionary
        // leaves it filed under the old hash.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _urlString;

        // Backing store for Location; per the property's remarks, an empty string stands for the
        // local computer, and null is never stored.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _location;

        // Backing store for ProgId; when it is non-empty, ServerClass returns it ahead of every
        // other identifier.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _progId;

        // Backing store for VersionIndependentProgId, which ServerClass consults only when _progId
        // is empty.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _versionIndependentProgId;

        // Backing store for Description, free text that is kept non-null.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _description;

        // Backing store for Vendor, kept non-null by the same rule as the other strings.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _vendor;

        // Holds Clsid; as a value type it has no null rule, and it feeds ServerClass when both
        // ProgID fields are empty.
        private Guid mp_Clsid;

        // Holds Technology; the setter stores any value of the enum's underlying type, including
        // values outside the declared members, without checking.
        private OpcTechnologies mp_Technology;

        // Holds ServerCategories, a reference that must never be null;
        // ShouldSerializeServerCategories compares it against DefaultServerCategories.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private ServerCategories _serverCategories;

        #endregion

        #region Constructors

        // Builds a fully populated element. Every reference argument is checked before any
        // assignment, so a null argument throws before the object's state is touched; the
        // assignments then go through the property setters, which repeat the same null check.
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        public ServerElement(
            OpcTechnologies technology,
            [NotNull] string urlString,
            [NotNull] string location,
            Guid clsid,
            [NotNull] string clsidString,
            [NotNull] string progId,
            [NotNull] string versionIndependentProgId,
            [NotNull] string description,
            [NotNull] string vendor,
            [NotNull] ServerCategories serverCategories
            )
        {
            Requires.NotNull(urlString, nameof(urlString));
            Requires.NotNull(location, nameof(location));
            Requires.NotNull(clsidString, nameof(clsidString));
            Requires.NotNull(progId, nameof(progId));
            Requires.NotNull(versionIndependentProgId, nameof(versionIndependentProgId));
            Requires.NotNull(description, nameof(description));
            Requires.NotNull(vendor, nameof(vendor));
            Requires.NotNull((object) serverCategories, nameof(serverCategories));

            // Technology and Clsid are value types and are stored without checks; every other
            // argument goes through a setter that rejects null.
            Technology = technology;
            UrlString = urlString;
            Location = location;
            Clsid = clsid;
            ClsidString = clsidString;
            ProgId = progId;
            VersionIndependentProgId = versionIndependentProgId;
            Description = description;
            Vendor = vendor;
            // The setter stores the categories object as given, so the caller and this element
            // share the same reference.
            this.ServerCategories = serverCategories;
            Contract.Assert(_description != null);
            Contract.Assert(_location != null);
            Contract.Assert(_progId != null);
            Contract.Assume(_serverCategories != null);
            Contract.Assert(_urlString != null);
            Contract.Assert(_vendor != null);
            Contract.Assert(_versionIndependentProgId != null);
        }

        // Deserialization constructor for binary serialization. The base constructor restores the
        // Info part first, and then each property is read back under the key GetObjectData writes,
        // which is its nameof name. Because entries are looked up by key, the read order does not
        // matter, so reading VersionIndependentProgId last is harmless.
        private ServerElement(
            [NotNull] SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // Guards info before any field is read from it.
            Requires.NotNull(info, nameof(info));

            // GetValue may return null; the fallback boxes the integer 0, which the cast unboxes
            // as the OpcTechnologies value 0.
            Technology = (OpcTechnologies) ( info.GetValue(nameof(Technology), typeof(OpcTechnologies)) ?? 0 );
            // Strings pass through the property setters, so a null entry still ends in an
            // ArgumentNullException rather than in a null field.
            UrlString = info.GetStringNotNull(nameof(UrlString));
            Location = info.GetStringNotNull(nameof(Location));
            // A Guid is a value type and needs no null guard.
            Clsid = info.GetObject<Guid>(nameof(Clsid));
            ClsidString = info.GetStringNotNull(nameof(ClsidString));
            ProgId = info.GetStringNotNull(nameof(ProgId));
            Description = info.GetStringNotNull(nameof(Description));
            Vendor = info.GetStringNotNull(nameof(Vendor));
            // The categories are read back as one nested object under their own key.
            this.ServerCategories = info.GetObjectNotNull<ServerCategories>(nameof(ServerCategories));
            VersionIndependentProgId = info.GetStringNotNull(nameof(VersionIndependentProgId));
            Contract.Assert(_description != null);
            Contract.Assert(_location != null);
            Contract.Assert(_progId != null);
            Contract.Assert(_serverCategories != null);
            Contract.Assert(_urlString != null);
            Contract.Assert(_vendor != null);
            Contract.Assert(_versionIndependentProgId != null);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The OPC server's class identifier (CLSID).
        /// </summary>
        [DefaultValue(typeof(Guid), "{00000000-0000-0000-0000-000000000000}")]
        [PropertyBehavior(true)]
        [Description("OPC server's class identifier (CLSID).")]
        [RefreshProperties(RefreshProperties.All)]
        public Guid Clsid
        {
            get { return mp_Clsid; }
            // Any Guid is accepted and ClsidString is not updated to match, so callers that need
            // both forms to agree must set both.
            set
            {
                mp_Clsid = value;
            }
        }

        /// <summary>
        /// Contains the CLSID string of the server.
        /// </summary>
        [DefaultValue(DefaultClsidString)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [NotNull]
        [Description("Contains the CLSID string of the server.")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ClsidString
        {
            get
            {
                // Records for the static checker that the getter never returns null, which holds
                // because every write path refuses null; the other string getters carry the same
                // guarantee.
                Contract.Ensures(Contract.Result<string>() != null);
                return _clsidString;
            }
            set
            {
                // Null throws ArgumentNullException, as the InvalidValue attribute above declares;
                // an empty string is allowed and is the default. The text is never parsed or
                // compared against Clsid.
                Requires.NotNull(value, nameof(value));

                _clsidString = value;
            }
        }

        /// <summary>
        /// User readable name for the OPC server.
        /// </summary>
        [DefaultValue(DefaultDescription)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [ValidValue("")]
        [ValidValue("Acme OPC Server")]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [Description("User readable name for the OPC server.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Description
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _description;
            }
            set
            {
                // Same null rule as the other string setters; empty text is valid.
                Requires.NotNull(value, nameof(value));

                _description = value;
            }
        }

        /// <summary>
        /// The server's location.
        /// </summary>
        /// <remarks><para>The server's location, for example the computer's host name.</para>
        /// <para>If the OPC server is local (i.e. on the current computer), the location should be an empty string.</para></remarks>
        [DefaultValue(DefaultLocation)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [ValidValue("")]
        [ValidValue(@"ACOMPUTER")]
        [ValidValue("192.168.1.1")]
        [ValidValue("acomputer.acme.com")]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [Description("The server's location.")]
        public string Location
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _location;
            }
            set
            {
                // Null throws, but the value is not checked as a host name or address, so any
                // string is stored, including an empty one for the local machine.
                Requires.NotNull(value, nameof(value));

                _location = value;
            }
        }

        /// <summary>
        /// A string value indicating the programmatic identifier (ProgID) of the OPC server.
        /// </summary>
        /// <remarks>A ProgID is a string identifier that is associated with each OPC server.</remarks>
        [DefaultValue(DefaultProgId)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [ValidValue(@"Acme.OpcServer.1")]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
        [Description("A string value indicating the programmatic identifier (ProgID) of the OPC server.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ProgId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _progId;
            }
            set
            {
                // Null throws; changing this value can change what ServerClass returns, since a
                // non-empty ProgId takes priority there.
                Requires.NotNull(value, nameof(value));

                _progId = value;
            }
        }

        /// <summary>
        /// Version-independent programmatic identifier of the OPC server application.
        /// </summary>
        /// <remarks>
        /// <para>Version-independent ProgID is a string identifier that is a version-independent counterpart of the <see cref="ProgId"/> property.</para>
        /// </remarks>
        [DefaultValue(DefaultVersionIndependentProgId)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [ValidValue(@"Acme.OpcServer")]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [Description("Version-independent programmatic identifier of the OPC server application.")]
        [RefreshProperties(RefreshProperties.All)]
        public string VersionIndependentProgId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _versionIndependentProgId;
            }
            set
            {
                // Null throws; this value reaches ServerClass only when ProgId is empty.
                Requires.NotNull(value, nameof(value));

                _versionIndependentProgId = value;
            }
        }

        /// <summary>
        /// Vendor name.
        /// </summary>
        [DefaultValue(DefaultVendor)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [Description("Vendor name.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Vendor
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _vendor;
            }
            set
            {
                // Null throws; no other check is made.
                Requires.NotNull(value, nameof(value));

                _vendor = value;
            }
        }

        /// <summary>
        /// Information about which specifications the OPC server claims to support.
        /// </summary>
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [PropertyBehavior(true)]
        [ValidValues(typeof(ServerCategories))]
        [ValidValues("BriviNex.EasyOpcClassicFactory.ServerCategoriesInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [Description("Information about which specifications the OPC server claims to support.")]
        public ServerCategories ServerCategories
        {
            get
            {
                Contract.Ensures(Contract.Result<ServerCategories>() != null);
                return _serverCategories;
            }
            set
            {
                // Null throws; the reference is stored as given, not copied.
                Requires.NotNull(value, nameof(value));

                _serverCategories = value;
            }
        }

        /// <summary>
        /// A string usable for identification of the OPC server when passed to other methods.
        /// </summary>
        [DefaultValue("")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [XmlIgnore]
        [Description("A string usable for identification of the OPC server when passed to other methods.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ServerClass
        {
            // Read-only and computed on every call: returns the first non-empty value of ProgId
            // and VersionIndependentProgId, and otherwise the CLSID in the braced "B" format. For
            // example, ProgId "" with VersionIndependentProgId "Acme.OpcServer" yields
            // "Acme.OpcServer"; with both empty it yields Clsid as hyphen-grouped hex digits
            // inside braces.
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // Length checks are enough, without null checks, because neither getter ever
                // returns null.
                if (ProgId.Length != 0)
                    return ProgId;
                else if (VersionIndependentProgId.Length != 0)
                    return VersionIndependentProgId;
                else
                {
                    // Although "B" is documented to always produce a non-null result, static code analysis generates errors without this check.
                    var guidString = Clsid.ToString("B");
                    Contract.Assume(guidString != null);
                    return guidString;
                }
            }
        }

        /// <summary>
        /// Determines the OPC technology used.
        /// </summary>
        [DefaultValue(DefaultTechnology)]
        [ValidValue(OpcTechnologies.Com)]
        [ValidValue(OpcTechnologies.Xml)]
        [PropertyBehavior(true)]
        [Description("Determines the OPC technology used.")]
        public OpcTechnologies Technology
        {
            get { return mp_Technology; }
            set
            {
                mp_Technology = value;
            }
        }

        /// <summary>
        /// A URL string of the server.
        /// </summary>
        [DefaultValue(DefaultUrlString)]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [ValidValue("http://acme.com/opcserver")]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [Description("A URL string of the server.")]
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public string UrlString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _urlString;
            }
            set
            {
                // Null throws; the text is not parsed as a URI, so any string is stored and then
                // used as is by ToString, hashing and the string conversion.
                Requires.NotNull(value, nameof(value));

                _urlString = value;
            }
        }

        #endregion

        #region Public operators

        // Equal references, including two nulls, compare true at once. The casts to object force a
        // plain reference test against null, so the operator does not call itself. Only when both
        // sides are non-null does the field-by-field Equals run.
        public static bool operator ==([CanBeNull] ServerElement serverElement1, [CanBeNull] ServerElement serverElement2)
        {
            if (ReferenceEquals(serverElement1, serverElement2)) return true;
            if ((object)serverElement1 == null || (object)serverElement2 == null) return false;
            return serverElement1.Equals(serverElement2);
        }

        // Defined through == so the two operators always agree.
        public static bool operator !=([CanBeNull] ServerElement serverElement1, [CanBeNull] ServerElement serverElement2)
        {
            return !(serverElement1 == serverElement2);
        }

        [CanBeNull]
        public static implicit operator string([CanBeNull] ServerElement serverElement)
        {
            if (serverElement == null) return null;
            return serverElement.UrlString;
        }

        #endregion

        #region Public static properties

        // Returns ServerCategories.Empty on every read. It is the fallback when reading XML and
        // the reference value for ResetServerCategories and ShouldSerializeServerCategories.
        [NotNull]
        public static ServerCategories DefaultServerCategories
        {
            get
            {
                Contract.Ensures(Contract.Result<ServerCategories>() != null);
                return ServerCategories.Empty;
            }
        }
        #endregion

        #region Private methods

        [NotNull]
        private static string MakeUrlString([NotNull] string scheme, [NotNull] string location, [NotNull] string progId, Guid clsid)
        {
            Requires.NotNull(scheme, nameof(scheme));
            Requires.NotNull(location, nameof(location));
            Requires.NotNull(progId, nameof(progId));
            Contract.Ensures(Contract.Result<string>() != null);

            var parts = new List<string>();
            if (!String.IsNullOrEmpty(progId)) parts.Add(progId);
            parts.Add(clsid.ToString("B"));
            string path = String.Join(@"/", parts);
            string urlString = new UriBuilder(scheme, location, -1, path).ToString();
            return urlString;
        }

        #endregion

        #region Invariants

        // Code Contracts invariant method: with runtime checking enabled, these conditions are
        // checked at the exit of public members, so any new reference field that must stay
        // non-null belongs here too.
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(DefaultServerCategories != null);
            Contract.Invariant(_clsidString != null);
            Contract.Invariant(_description != null);
            Contract.Invariant(_location != null);
            Contract.Invariant(_progId != null);
            Contract.Invariant(_serverCategories != null);
            Contract.Invariant(_urlString != null);
            Contract.Invariant(_vendor != null);
            Contract.Invariant(_versionIndependentProgId != null);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Determines whether this ServerElement is equivalent to another object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The types must match exactly, so an object of any other type is never equal, even
            // one that compares as the same string. After that check the cast cannot fail, and the
            // call goes to the private typed Equals.
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            ServerElement other = (ServerElement) obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns hash code for this ServerElement.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes only UrlString. This stays consistent with Equals because equal elements
            // always share the same UrlString; elements that differ only in, say, Vendor get the
            // same hash and are told apart by Equals.
            return UrlString.GetHashCode();
        }

        /// <summary>
        /// Returns string representation of this ServerElement.
        /// </summary>
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            // The text form is the UrlString alone, so two elements with the same URL but
            // different ProgIds print the same.
            return UrlString;
        }

        #endregion

        // Explicit ICloneable implementation that forwards to the private typed Clone: callers
        // through the interface get an object, while code inside this class gets a ServerElement.
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Retrieves encapsulated object data into a serialization object.
        /// </summary>
        /// <param name="info">Serialization info object (this parameter is required).</param>
        /// <param name="context">Serialization context.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null info is rejected before the base class writes anything.
            NoContract.RequiresNotNull(info, nameof(info));

            // Base data goes first, then every property under its nameof key; these keys must
            // match the ones the private deserialization constructor reads, or the value written
            // will not be found when the object is read back.
            base.GetObjectData(info, context);
            info.AddValue(nameof(Technology), Technology);
            info.AddValue(nameof(UrlString), UrlString);
            info.AddValue(nameof(Location), Location);
            info.AddValue(nameof(Clsid), Clsid);
            info.AddValue(nameof(ClsidString), ClsidString);
            info.AddValue(nameof(ProgId), ProgId);
            info.AddValue(nameof(Description), Description);
            info.AddValue(nameof(Vendor), Vendor);
            info.AddValue(nameof(ServerCategories), this.ServerCategories);
            info.AddValue(nameof(VersionIndependentProgId), VersionIndependentProgId);
        }

        #region _ServerElement Members

        // COM-facing display text; it goes through ToString, so it is the UrlString.
        string _ServerElement.DisplayString
        {
            get { return ToString(); }
        }

        // Unlike the public setter, a null from a COM caller becomes DefaultClsidString instead of
        // throwing; every _ServerElement string setter below follows this null-to-default rule.
        string _ServerElement.ClsidString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ClsidString;
            }
            set { ClsidString = value ?? DefaultClsidString; }
        }

        // Null maps to DefaultDescription before the public setter runs, so its null check never
        // fires from this path.
        string _ServerElement.Description
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return Description;
            }
            set { Description = value ?? DefaultDescription; }
        }

        // Null maps to DefaultLocation, which makes the server count as local.
        string _ServerElement.Location
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return Location;
            }
            set { Location = value ?? DefaultLocation; }
        }

        // Null maps to DefaultProgId, which lets ServerClass fall through to the next identifier.
        string _ServerElement.ProgId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ProgId;
            }
            set { ProgId = value ?? DefaultProgId; }
        }

        // Null maps to DefaultUrlString, so hashing and ToString then see an empty string.
        string _ServerElement.UrlString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return UrlString;
            }
            set { UrlString = value ?? DefaultUrlString; }
        }

        string _ServerElement.Vendor
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return Vendor;
            }
            set { Vendor = value ?? DefaultVendor; }
        }

        // Null maps to DefaultVersionIndependentProgId, the same empty-default pattern as the
        // other COM setters.
        string _ServerElement.VersionIndependentProgId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return VersionIndependentProgId;
            }
            set { VersionIndependentProgId = value ?? DefaultVersionIndependentProgId; }
        }

        // Exposes the runtime type to COM callers by forwarding to Object.GetType.
        Type _ServerElement.GetType()
        {
            return GetType();
        }

        #endregion

        // Reads the XML form: base content first, then each element in the fixed order and with
        // the names and defaults that WriteXmlElement uses, so reordering either method needs the
        // same change in the other.
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            NoContract.RequiresNotNull(reader, nameof(reader));

            base.ReadXmlElement(reader);
            // Each helper is given the property's default, and the result is then stored through
            // the setter, so the null rules on strings still apply.
            Technology = reader.ReadElementContentAsEnumWithDefault<OpcTechnologies>(nameof(Technology), XmlNs, DefaultTechnology);
            UrlString = reader.ReadElementContentAsStringWithDefault(nameof(UrlString), XmlNs, DefaultUrlString);
            Location = reader.ReadElementContentAsStringWithDefault(nameof(Location), XmlNs, DefaultLocation);
            Clsid = reader.ReadElementContentAsGuidWithDefault(nameof(Clsid), XmlNs, DefaultClsid);
            ClsidString = reader.ReadElementContentAsStringWithDefault(nameof(ClsidString), XmlNs, DefaultClsidString);
            ProgId = reader.ReadElementContentAsStringWithDefault(nameof(ProgId), XmlNs, DefaultProgId);
            Description = reader.ReadElementContentAsStringWithDefault(nameof(Description), XmlNs, DefaultDescription);
            Vendor = reader.ReadElementContentAsStringWithDefault(nameof(Vendor), XmlNs, DefaultVendor);
            // The categories are read as a nested serialized object, with DefaultServerCategories
            // as the fallback.
            this.ServerCategories = reader.DeserializeWithDefault<ServerCategories>(nameof(ServerCategories), XmlNs, DefaultServerCategories);
            VersionIndependentProgId = reader.ReadElementContentAsStringWithDefault(nameof(VersionIndependentProgId), XmlNs, DefaultVersionIndependentProgId);
        }

        // Writes the XML form in the order ReadXmlElement expects, passing each property's default
        // along with its value.
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            NoContract.RequiresNotNull(writer, nameof(writer));

            base.WriteXmlElement(writer);
            writer.WriteElementStringAsEnumWithDefault(nameof(Technology), XmlNs, Technology, DefaultTechnology);
            writer.WriteElementStringWithDefault(nameof(UrlString), XmlNs, UrlString, DefaultUrlString);
            writer.WriteElementStringWithDefault(nameof(Location), XmlNs, Location, DefaultLocation);
            writer.WriteElementStringAsGuidWithDefault(nameof(Clsid), XmlNs, Clsid, DefaultClsid);
            writer.WriteElementStringWithDefault(nameof(ClsidString), XmlNs, ClsidString, DefaultClsidString);
            writer.WriteElementStringWithDefault(nameof(ProgId), XmlNs, ProgId, DefaultProgId);
            writer.WriteElementStringWithDefault(nameof(Description), XmlNs, Description, DefaultDescription);
            writer.WriteElementStringWithDefault(nameof(Vendor), XmlNs, Vendor, DefaultVendor);
            // The categories object is serialized as a nested element rather than as text.
            writer.SerializeWithDefault(nameof(ServerCategories), XmlNs, this.ServerCategories, DefaultServerCategories);
            writer.WriteElementStringWithDefault(nameof(VersionIndependentProgId), XmlNs, VersionIndependentProgId, DefaultVersionIndependentProgId);
        }

        // Namespace string for every element this class reads or writes; it is looked up from this
        // instance on each access rather than cached.
        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = ObjectUtilities.DataContractStaticNamespace(this);
                return result;
            }
        }

        // Builds a new ServerElement from this instance through the constructor that takes a
        // ServerElement, so the caller always receives a separate object.
        [NotNull]
        private ServerElement Clone()
        {
            Contract.Ensures(Contract.Result<ServerElement>() != null);
            var result = new ServerElement(this);
            return result;
        }

        // Typed comparison behind Equals(object) and operator ==. All ten properties must match:
        // strings by ordinal value through string ==, the Guid by value, and the categories with
        // the == operator as resolved for ServerCategories.
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        private bool Equals([NotNull] ServerElement other)
        {
            // Null is rejected here, though both callers already screen out null before reaching
            // this point.
            Requires.NotNull(other, nameof(other));

            return other.Technology == Technology &&
                other.UrlString == UrlString &&
                other.Location == Location &&
                other.Clsid == Clsid &&
                other.ClsidString == ClsidString &&
                other.ProgId == ProgId &&
                other.VersionIndependentProgId == VersionIndependentProgId &&
                other.Description == Description &&
                other.Vendor == Vendor &&
                other.ServerCategories == this.ServerCategories;
        }

        // Follows the component model's Reset convention to restore the categories to
        // DefaultServerCategories.
        private void ResetServerCategories()
        {
            this.ServerCategories = DefaultServerCategories;
        }

        // Follows the component model's ShouldSerialize convention: designers persist the
        // categories only when they differ from DefaultServerCategories under the != operator.
        private bool ShouldSerializeServerCategories()
        {
            return this.ServerCategories != DefaultServerCategories;
        }
    }
}
