using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.Security;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// Identifies an object (such as a COM server) by a URI, and holds the security settings used to connect to it.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The URL string has the form "scheme://authority/objectId?query#fragment", where the authority (user info,
    /// host and port) may be omitted ("scheme:objectId"). The object ID is a ProgID, a braced CLSID, or both joined
    /// by "/" (ProgID/{CLSID}). A string without a scheme is taken as an object ID under the initial scheme of the
    /// descriptor (<see cref="InitialScheme"/>), e.g. "Acme.Server.1" as "opcda:Acme.Server.1" for a descriptor
    /// whose initial scheme is "opcda".
    /// </para>
    /// <para>
    /// Descriptors are equal when their URL strings are equal (ignoring case, as ProgIDs, CLSIDs and machine names
    /// are case-insensitive) and their network security settings are equal.
    /// </para>
    /// </remarks>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ObjectDescriptor : Info, _ObjectDescriptor
    {
        #region Fields

        [CanBeNull] private string _scheme;
        [CanBeNull] private string _userName;
        [CanBeNull] private string _password;
        [NotNull] private string _host = "";
        private int _port = -1;
        [NotNull] private string _path = "";      // unescaped, without a leading "/"
        [CanBeNull] private string _query;
        [CanBeNull] private string _fragment;
        [NotNull] private NetworkSecurity _networkSecurity = new NetworkSecurity();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDescriptor"/> class, with the initial scheme and
        /// nothing else.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected ObjectDescriptor()
        {
            _scheme = InitialScheme;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDescriptor"/> class from a URL string.
        /// </summary>
        /// <param name="urlString">The URL string (see <see cref="ObjectDescriptor"/>).</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected ObjectDescriptor([NotNull] string urlString)
        {
            Contract.Requires<ArgumentNullException>(urlString != null, "urlString");
            SetUrlString(urlString);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDescriptor"/> class from a URL string and network
        /// security settings.
        /// </summary>
        /// <param name="urlString">The URL string (see <see cref="ObjectDescriptor"/>).</param>
        /// <param name="networkSecurity">The network security settings.</param>
        protected ObjectDescriptor([NotNull] string urlString, [NotNull] NetworkSecurity networkSecurity)
            : this(urlString)
        {
            Contract.Requires<ArgumentNullException>(networkSecurity != null, "networkSecurity");
            _networkSecurity = networkSecurity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDescriptor"/> class that is a copy of the given
        /// instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected ObjectDescriptor([NotNull] ObjectDescriptor source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _scheme = source._scheme;
            _userName = source._userName;
            _password = source._password;
            _host = source._host;
            _port = source._port;
            _path = source._path;
            _query = source._query;
            _fragment = source._fragment;
            _networkSecurity = (NetworkSecurity)source._networkSecurity.Clone();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDescriptor"/> class from binary serialization data.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The serialization context.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected ObjectDescriptor([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            SetUrlString(info.GetString("UrlString") ?? "");
            _networkSecurity = (NetworkSecurity)info.GetValue("NetworkSecurity", typeof(NetworkSecurity)) ?? new NetworkSecurity();
        }

        #endregion

        #region URI properties

        /// <summary>
        /// The scheme name of the URI.
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The scheme name of the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Scheme
        {
            get { return _scheme; }
            set { _scheme = String.IsNullOrEmpty(value) ? null : value; }
        }

        /// <summary>
        /// A scheme name followed by a colon (empty when there is no scheme).
        /// </summary>
        [NotNull]
        [Category("URI Builder")]
        [Description("A scheme name followed by a colon.")]
        public string Prefix
        {
            get { return (_scheme == null) ? "" : _scheme + ":"; }
        }

        /// <summary>
        /// The user name associated with the user that accesses the URI.
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The user name associated with the user that accesses the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string UserName
        {
            get { return _userName; }
            set { _userName = String.IsNullOrEmpty(value) ? null : value; }
        }

        /// <summary>
        /// The password associated with the user that accesses the URI.
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The password associated with the user that accesses the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Password
        {
            get { return _password; }
            set { _password = String.IsNullOrEmpty(value) ? null : value; }
        }

        /// <summary>
        /// The user name and password separated by a colon (null when there is no user name).
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("Gets the UserName and Password properties separated by a colon (:).")]
        [RefreshProperties(RefreshProperties.All)]
        public string UserInfo
        {
            get
            {
                if ((_userName == null) && (_password == null))
                    return null;
                return (_password == null) ? _userName : (_userName ?? "") + ":" + _password;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    _userName = null;
                    _password = null;
                    return;
                }
                int colon = value.IndexOf(':');
                UserName = (colon < 0) ? value : value.Substring(0, colon);
                Password = (colon < 0) ? null : value.Substring(colon + 1);
            }
        }

        /// <summary>
        /// The host name or IP address of the machine (empty when not given).
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The Domain Name System (DNS) host name or IP address of a server.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Host
        {
            get { return _host; }
            set { _host = value ?? ""; }
        }

        /// <summary>
        /// The port number of the URI (-1 when not given).
        /// </summary>
        [Category("URI Builder")]
        [DefaultValue(-1)]
        [Description("The port number of the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public int Port
        {
            get { return _port; }
            set { _port = (value < 0) ? -1 : value; }
        }

        /// <summary>
        /// The authority part of the URI: user info, host and port (empty when not given).
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("An authority part of the resource URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Authority
        {
            get
            {
                var stringBuilder = new StringBuilder();
                string userInfo = UserInfo;
                if (userInfo != null)
                    stringBuilder.Append(userInfo).Append('@');
                stringBuilder.Append(_host);
                if (_port >= 0)
                    stringBuilder.Append(':').Append(_port.ToString(CultureInfo.InvariantCulture));
                return stringBuilder.ToString();
            }
            set { SetAuthority(value ?? ""); }
        }

        /// <summary>
        /// The path of the URI (the object ID, not escaped, without a leading "/").
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The path to the resource referenced by the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Path
        {
            get { return _path; }
            set { _path = (value ?? "").TrimStart('/'); }
        }

        /// <summary>
        /// The query information included in the URI, without the "?" (null when not given).
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The query information included in the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Query
        {
            get { return _query; }
            set { _query = value; }
        }

        /// <summary>
        /// The fragment portion of the URI, without the "#" (null when not given).
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("The fragment portion of the URI.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Fragment
        {
            get { return _fragment; }
            set { _fragment = value; }
        }

        /// <summary>
        /// The path and the query, as they appear in the URL string.
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("Gets the concatenated Path and Query properties.")]
        [RefreshProperties(RefreshProperties.All)]
        public string PathAndQuery
        {
            get
            {
                string result = EscapePath(_path);
                if (_query != null)
                    result += "?" + _query;
                return result;
            }
            set
            {
                string pathAndQuery = value ?? "";
                int question = pathAndQuery.IndexOf('?');
                Path = Uri.UnescapeDataString((question < 0) ? pathAndQuery : pathAndQuery.Substring(0, question));
                _query = (question < 0) ? null : pathAndQuery.Substring(question + 1);
            }
        }

        /// <summary>
        /// The scheme and the authority, as they appear in the URL string.
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("Gets the Scheme and Authority properties separated by a colon (:) and double forward slash (//) as needed.")]
        [RefreshProperties(RefreshProperties.All)]
        public string SchemeAndAuthority
        {
            get { return Prefix + (HasAuthority ? "//" + Authority : ""); }
            set
            {
                string s = value ?? "";
                string rest = ParseScheme(s, out _scheme);
                if (rest.StartsWith("//", StringComparison.Ordinal))
                    rest = rest.Substring(2);
                SetAuthority(rest);
            }
        }

        /// <summary>
        /// The URL string of the object (see <see cref="ObjectDescriptor"/>).
        /// </summary>
        [NotNull]
        [Description("A URL string of the resource.")]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public string UrlString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var stringBuilder = new StringBuilder(Prefix);
                if (HasAuthority)
                {
                    stringBuilder.Append("//").Append(Authority);
                    if (_path.Length != 0)
                        stringBuilder.Append('/');
                }
                stringBuilder.Append(EscapePath(_path));
                if (_query != null)
                    stringBuilder.Append('?').Append(_query);
                if (_fragment != null)
                    stringBuilder.Append('#').Append(_fragment);
                return stringBuilder.ToString();
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");
                SetUrlString(value);
            }
        }

        /// <summary>
        /// The URI of the object, or null when the URL string is not a valid absolute URI. Setting null restores
        /// the URL string of a fresh descriptor.
        /// </summary>
        [CanBeNull]
        [Description("Gets or sets the Uri instance for this resource descriptor.")]
        [RefreshProperties(RefreshProperties.All)]
        public Uri Uri
        {
            get
            {
                Uri result;
                return Uri.TryCreate(UrlString, UriKind.Absolute, out result) ? result : null;
            }
            set { SetUrlString((value == null) ? InitialScheme + ":" : value.OriginalString); }
        }

        #endregion

        #region Object identification properties

        /// <summary>
        /// The object ID: a ProgID, a braced CLSID, or ProgID/{CLSID}.
        /// </summary>
        [NotNull]
        [Description("Contains the object ID, i.e. ProgID, {CLSID}, or ProgID/{CLSID}.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ObjectId
        {
            get { return _path; }
            set { _path = (value ?? "").TrimStart('/'); }
        }

        /// <summary>
        /// The ProgID of the object (empty when the object ID has none).
        /// </summary>
        [NotNull]
        [Description("Contains ProgID of the object.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ProgId
        {
            get
            {
                string progId, clsidString;
                SplitObjectId(out progId, out clsidString);
                return progId;
            }
            set { ObjectId = JoinObjectId(value ?? "", ClsidString); }
        }

        /// <summary>
        /// The braced CLSID string of the object (empty when the object ID has none).
        /// </summary>
        [NotNull]
        [Description("Contains the CLSID string of the object.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ClsidString
        {
            get
            {
                string progId, clsidString;
                SplitObjectId(out progId, out clsidString);
                return clsidString;
            }
            set
            {
                string clsidString = value ?? "";
                Guid clsid;
                if (TryParseClsid(clsidString, out clsid))
                    clsidString = clsid.ToString("B");
                ObjectId = JoinObjectId(ProgId, clsidString);
            }
        }

        /// <summary>
        /// The CLSID of the object (<see cref="Guid.Empty"/> when the object ID has none).
        /// </summary>
        [Description("Contains the CLSID of the object.")]
        [RefreshProperties(RefreshProperties.All)]
        public Guid Clsid
        {
            get
            {
                Guid clsid;
                return TryParseClsid(ClsidString, out clsid) ? clsid : Guid.Empty;
            }
            set { ClsidString = (value == Guid.Empty) ? "" : value.ToString("B"); }
        }

        /// <summary>
        /// The server class: the ProgID if the object ID has one, otherwise the braced CLSID. Setting it replaces the
        /// object ID.
        /// </summary>
        [NotNull]
        [Description("Contains ProgID or {CLSID} of the object.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ServerClass
        {
            get
            {
                string progId, clsidString;
                SplitObjectId(out progId, out clsidString);
                return (progId.Length != 0) ? progId : clsidString;
            }
            set { ObjectId = value ?? ""; }
        }

        /// <summary>
        /// The name of the machine on which the object is located (empty for the local machine).
        /// </summary>
        [NotNull]
        [Description("Name of the machine. Determines the computer on which the object is located.")]
        [RefreshProperties(RefreshProperties.All)]
        public string MachineName
        {
            get { return _host; }
            set { _host = value ?? ""; }
        }

        /// <summary>
        /// The location of the object: the host, with the port if one is given (empty for the local machine).
        /// </summary>
        [NotNull]
        [Description("The object's location.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Location
        {
            get { return (_port >= 0) ? _host + ":" + _port.ToString(CultureInfo.InvariantCulture) : _host; }
            set { SetHostAndPort(value ?? ""); }
        }

        #endregion

        #region Other properties

        /// <summary>
        /// Determines whether the descriptor is null: it has the URL string of a fresh descriptor, and default
        /// network security.
        /// </summary>
        [Browsable(false)]
        public bool IsNull
        {
            get
            {
                return String.Equals(UrlString, InitialScheme + ":", StringComparison.OrdinalIgnoreCase) &&
                    _networkSecurity.IsNull;
            }
        }

        /// <summary>
        /// Security settings used when connecting to the object.
        /// </summary>
        [NotNull]
        [Description("Security settings used when connecting to the endpoint.")]
        public NetworkSecurity NetworkSecurity
        {
            get { return _networkSecurity; }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");
                _networkSecurity = value;
            }
        }

        /// <summary>
        /// The scheme of a fresh descriptor, and of a URL string given without a scheme.
        /// </summary>
        [NotNull]
        protected abstract string InitialScheme { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified object is a descriptor of the same type with equal value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            var other = obj as ObjectDescriptor;
            if ((other == null) || (other.GetType() != GetType()))
                return false;
            return String.Equals(other.UrlString, UrlString, StringComparison.OrdinalIgnoreCase) &&
                other._networkSecurity.Equals(_networkSecurity);
        }

        /// <summary>
        /// Returns a hash code for this descriptor.
        /// </summary>
        public override int GetHashCode()
        {
            return UrlString.ToUpperInvariant().GetHashCode() ^ _networkSecurity.GetHashCode();
        }

        /// <summary>
        /// Returns the URL string.
        /// </summary>
        public override string ToString()
        {
            return UrlString;
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            base.GetObjectData(info, context);
            info.AddValue("UrlString", UrlString);
            info.AddValue("NetworkSecurity", _networkSecurity);
        }

        /// <summary>
        /// Reads the members of this object from the content of its XML element.
        /// </summary>
        /// <param name="reader">The reader, positioned at the first child node of the element.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            base.ReadXmlElement(reader);
            SetUrlString(reader.ReadElementContentAsStringWithDefault("UrlString", XmlNs, InitialScheme + ":"));
        }

        /// <summary>
        /// Writes the members of this object as the content of its XML element.
        /// </summary>
        /// <param name="writer">The writer, positioned inside the element.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            base.WriteXmlElement(writer);
            writer.WriteElementStringWithDefault("UrlString", XmlNs, UrlString, InitialScheme + ":");
        }

        #endregion

        #region Private

        [NotNull]
        private string XmlNs
        {
            get { return ObjectUtilities.DataContractStaticNamespace<ObjectDescriptor>(this); }
        }

        private bool HasAuthority
        {
            get { return (_host.Length != 0) || (_userName != null) || (_password != null) || (_port >= 0); }
        }

        private void SetUrlString([NotNull] string urlString)
        {
            string rest = ParseScheme(urlString.Trim(), out _scheme);
            if (_scheme == null)
                _scheme = InitialScheme;

            _userName = null;
            _password = null;
            _host = "";
            _port = -1;
            if (rest.StartsWith("//", StringComparison.Ordinal))
            {
                int end = rest.IndexOfAny(new[] { '/', '?', '#' }, 2);
                if (end < 0)
                    end = rest.Length;
                SetAuthority(rest.Substring(2, end - 2));
                rest = rest.Substring(end);
            }

            _fragment = null;
            int hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                _fragment = rest.Substring(hash + 1);
                rest = rest.Substring(0, hash);
            }
            PathAndQuery = rest;
        }

        /// <summary>
        /// Splits a scheme off a string. A scheme has at least two characters, so that a drive letter is not taken
        /// for one.
        /// </summary>
        [NotNull]
        private static string ParseScheme([NotNull] string s, [CanBeNull] out string scheme)
        {
            scheme = null;
            int colon = s.IndexOf(':');
            if (colon < 2 || !Char.IsLetter(s[0]))
                return s;
            for (int i = 1; i < colon; i++)
            {
                char c = s[i];
                if (!Char.IsLetterOrDigit(c) && (c != '+') && (c != '-') && (c != '.'))
                    return s;
            }
            scheme = s.Substring(0, colon);
            return s.Substring(colon + 1);
        }

        private void SetAuthority([NotNull] string authority)
        {
            int at = authority.LastIndexOf('@');
            UserInfo = (at < 0) ? null : authority.Substring(0, at);
            SetHostAndPort((at < 0) ? authority : authority.Substring(at + 1));
        }

        private void SetHostAndPort([NotNull] string hostAndPort)
        {
            int colon = hostAndPort.LastIndexOf(':');
            int port;
            if ((colon >= 0) && (hostAndPort.IndexOf(']', colon) < 0) &&
                Int32.TryParse(hostAndPort.Substring(colon + 1), NumberStyles.None, CultureInfo.InvariantCulture, out port))
            {
                _host = hostAndPort.Substring(0, colon);
                _port = port;
            }
            else
            {
                _host = hostAndPort;
                _port = -1;
            }
        }

        [NotNull]
        private static string EscapePath([NotNull] string path)
        {
            return path.Replace("%", "%25").Replace("?", "%3F").Replace("#", "%23");
        }

        private void SplitObjectId([NotNull] out string progId, [NotNull] out string clsidString)
        {
            string objectId = _path;
            Guid clsid;
            int slash = objectId.LastIndexOf('/');
            if ((slash >= 0) && TryParseClsid(objectId.Substring(slash + 1), out clsid))
            {
                progId = objectId.Substring(0, slash);
                clsidString = objectId.Substring(slash + 1);
            }
            else if (TryParseClsid(objectId, out clsid))
            {
                progId = "";
                clsidString = objectId;
            }
            else
            {
                progId = objectId;
                clsidString = "";
            }
        }

        [NotNull]
        private static string JoinObjectId([NotNull] string progId, [NotNull] string clsidString)
        {
            if (progId.Length == 0)
                return clsidString;
            if (clsidString.Length == 0)
                return progId;
            return progId + "/" + clsidString;
        }

        /// <summary>
        /// Parses a CLSID written in braces.
        /// </summary>
        private static bool TryParseClsid([NotNull] string s, out Guid clsid)
        {
            clsid = Guid.Empty;
            return s.StartsWith("{", StringComparison.Ordinal) && Guid.TryParseExact(s, "B", out clsid);
        }

        #endregion
    }
}
