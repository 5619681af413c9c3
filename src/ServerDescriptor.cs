using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Microsoft.Win32;
using BriviNex.BaseLib;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc
{
    /// <summary>
    ///     Contains information necessary to identify and connect to an OPC server, such as the server's ProgID.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_ServerDescriptor))]
    [ComVisible(true)]
    [Description("Contains information necessary to identify and connect to an OPC server, such as the server's ProgID.")]
    [BriviNex.BaseLib.Annotations.Designable]
    [GuidAttribute("A3764B1C-E3A6-4046-A3EE-892F3D54B746")]
    [Editor("BriviNex.EasyOpc.Design.ServerDescriptorEditor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
        typeof(UITypeEditor))]
    [Instances("BriviNex.EasyOpcClassicFactory.ServerDescriptorInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(ServerDescriptor))]
    [BriviNex.BaseLib.Annotations.MembersFrom(typeof(_ObjectDescriptor))]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
    [TypeConverter(typeof(ServerDescriptorConverter))]
    public partial class ServerDescriptor : ObjectDescriptor, _ServerDescriptor, ICloneable
    {
        /// <summary>
        ///     The URI scheme for the default technology/protocol.
        /// </summary>
        public const string DefaultScheme = "opcda";

        /// <summary>
        ///     A URL string of the default resource.
        /// </summary>
        public const string DefaultUrlString = "opcda:";

        /// <summary>
        ///     The URI scheme for OPC&nbsp;Alarms&amp;Events&nbsp;Specification based on COM/DCOM technology.
        /// </summary>
        public const string OpcAEScheme = "opcae";

        /// <summary>
        ///     The URI scheme for OPC&nbsp;Batch&nbsp;Specification based on COM/DCOM technology.
        /// </summary>
        public const string OpcBatchScheme = "batch";

        /// <summary>
        ///     The URI scheme for OPC&nbsp;Data&nbsp;Access&nbsp;Specification based on COM/DCOM technology.
        /// </summary>
        public const string OpcDAScheme = "opcda";

        /// <summary>
        ///     The URI scheme for OPC&nbsp;Historical&nbsp;Data&nbsp;Specification based on COM/DCOM technology.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Hda")]
        public const string OpcHdaScheme = "opchda";

        /// <summary>
        ///     The URI scheme for OPC&nbsp;Data&nbsp;Exchange&nbsp;Specification based on COM/DCOM technology.
        /// </summary>
        public const string OpcDXScheme = "opcdx";

        /// <summary>
        ///     The URI scheme for OPC&nbsp;XML-DA&nbsp;Specification.
        /// </summary>
        public const string OpcXmlDAScheme = "opc.xmlda";

        /// <summary>
        ///     The default technology.
        /// </summary>
        public const OpcTechnologies DefaultTechnology = OpcTechnologies.Com;

        /// <summary>
        ///     The default URI.
        /// </summary>
        [NotNull]
        public static Uri DefaultUri
        {
            get
            {
                Contract.Ensures(Contract.Result<Uri>() != null);
                // Built anew from DefaultUrlString on every access. "opcda:" parses as an absolute
                // URI that has a scheme and nothing else.
                var _result = new Uri(DefaultUrlString);
                return _result;
            }
        }

        /// <summary>
        ///     An object casted to the <see cref="ServerDescriptor">ServerDescriptor</see> class.
        /// </summary>
        /// <returns>
        ///     A <see cref="ServerDescriptor">ServerDescriptor</see> object with default properties.
        /// </returns>
        [NotNull]
        public static ServerDescriptor Null
        {
            get
            {
                Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
                // A fresh instance is returned on each access, so a reference comparison with Null
                // is never true. Compare with == or Equals instead, which compare by value.
                var _result = new ServerDescriptor();
                return _result;
            }
        }

        /// <summary>
        ///     Determines whether two <see cref="ServerDescriptor">ServerDescriptor</see> instances are equal.
        /// </summary>
        /// <param name="left">
        ///     The first <see cref="ServerDescriptor">ServerDescriptor</see> instance.
        /// </param>
        /// <param name="right">
        ///     The second <see cref="ServerDescriptor">ServerDescriptor</see> instance.
        /// </param>
        /// <returns>
        ///     True if the two endpoint descriptors are equal, otherwise false.
        /// </returns>
        public static bool operator ==([CanBeNull] ServerDescriptor left,
            [CanBeNull] ServerDescriptor right)
        {
            // The reference check makes two nulls equal and short-circuits an instance compared
            // with itself.
            if (Object.ReferenceEquals(left, right))
                return true;
            // The object casts keep the null test from calling this operator again.
            if ((object) left == null || (object) right == null)
                return false;
            return left.Equals(right);
        }

        /// <summary>
        ///     Determines whether two <see cref="ServerDescriptor">ServerDescriptor</see> instances are not equal.
        /// </summary>
        /// <param name="left">
        ///     The first <see cref="ServerDescriptor">ServerDescriptor</see> instance.
        /// </param>
        /// <param name="right">
        ///     The second <see cref="ServerDescriptor">ServerDescriptor</see> instance.
        /// </param>
        /// <returns>
        ///     True if the two endpoint descriptors are not equal, otherwise false.
        /// </returns>
        public static bool operator !=([CanBeNull] ServerDescriptor left, [CanBeNull] ServerDescriptor right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }

        /// <summary>
        ///     Converts a specified <b>ComClassRegistration</b> instance to the <see cref="ServerDescriptor">ServerDescriptor</see>
        ///     type.
        /// </summary>
        [CanBeNull]
        public static implicit operator ServerDescriptor([CanBeNull] ComClassRegistration comClassRegistration)
        {
            // A null registration converts to null, not to an empty descriptor. Code that relies
            // on the implicit conversion must handle null.
            return FromComClassRegistration(comClassRegistration);
        }

        /// <summary>
        ///     Converts a specified <b>GUID</b> instance to the <see cref="ServerDescriptor">ServerDescriptor</see> type.
        /// </summary>
        [NotNull]
        public static implicit operator ServerDescriptor(Guid clsid)
        {
            // A Guid is a value type, so this conversion always yields an instance.
            Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
            var _result = FromGuid(clsid);
            return _result;
        }

        /// <summary>
        ///     Converts a specified <b>ServerElement</b> instance to the <see cref="ServerDescriptor">ServerDescriptor</see> type.
        /// </summary>
        [CanBeNull]
        public static implicit operator ServerDescriptor([CanBeNull] ServerElement serverElement)
        {
            return FromServerElement(serverElement);
        }

        /// <summary>
        ///     Converts a specified string to the <see cref="ServerDescriptor">ServerDescriptor</see> type.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        public static implicit operator ServerDescriptor([CanBeNull] string descriptorString)
        {
            return FromString(descriptorString);
        }

        /// <summary>
        ///     Creates new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class.
        /// </summary>
        /// <param name="comClassRegistration">
        ///     The <see cref="ComClassRegistration" /> instance to convert to the <see cref="ServerDescriptor">ServerDescriptor</see>
        ///     type.
        /// </param>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static ServerDescriptor FromComClassRegistration([CanBeNull] ComClassRegistration comClassRegistration)
        {
            if (comClassRegistration != null)
                return new ServerDescriptor(comClassRegistration);
            else
                return null;
        }

        /// <summary>
        ///     Creates new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class.
        /// </summary>
        /// <param name="clsid">
        ///     The CLSID of the server.
        /// </param>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static ServerDescriptor FromGuid(Guid clsid)
        {
            Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
            var _result = new ServerDescriptor(clsid);
            return _result;
        }

        /// <summary>
        ///     Creates new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class.
        /// </summary>
        /// <param name="serverElement">
        ///     The {ServerElement} instance to convert to the <see cref="ServerDescriptor">ServerDescriptor</see> type.
        /// </param>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static ServerDescriptor FromServerElement([CanBeNull] ServerElement serverElement)
        {
            if (serverElement != null)
                return new ServerDescriptor(serverElement);
            else
                return null;
        }

        /// <summary>
        ///     Creates new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class.
        /// </summary>
        /// <param name="descriptorString">
        ///     The string to convert to the <see cref="ServerDescriptor">ServerDescriptor</see> type.
        /// </param>
        [CanBeNull]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static ServerDescriptor FromString([CanBeNull] string descriptorString)
        {
            if (descriptorString != null)
                return new ServerDescriptor(descriptorString);
            else
                return null;
        }

        #region Public Properties

        /// <summary>
        ///     A string or GUID used, together with location (i.e. <see cref="EndpointDescriptor.Location">Location</see>), to identify
        ///     the destination server.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         Versions of this class up to 3.3 (i.e. before introduction of the new URI syntax) contained a ProgID
        ///         in this property. Starting with 4.0 style of addressing the server, this property contains the server class.
        ///         Also, the individual parts are now stored in the URI object.
        ///     </para>
        /// </remarks>
        /// <seealso cref="EndpointDescriptor.Location" />
        [DefaultValue("")]
        [Description("Contains ProgID or {CLSID} of the OPC server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor("BriviNex.EasyOpc.Design.ServerClassEditor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
            typeof(UITypeEditor))]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", MessageId = "0#")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
        public new string ServerClass
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The cast reaches the base member hidden by this `new` property. Reading
                // this.ServerClass here would call this getter again and recurse.
                var _result = ((ObjectDescriptor) this).ServerClass;
                return _result;
            }
            set
            {
                // The public setter rejects null. The COM setter below maps null to "" before it
                // gets here.
                Contract.Requires<ArgumentNullException>(value != null);
                base.ServerClass = value;
            }
        }

        /// <summary>
        ///     Determines the OPC technology used.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         The default value is <see cref="OpcTechnologies.Com">Com</see>.
        ///         </para>
        /// </remarks>
        [DefaultValue(OpcTechnologies.Com)]
        [Description("Determines the OPC technology used.")]
        public OpcTechnologies Technology
        {
            get
            {
                Contract.Ensures(Contract.Result<OpcTechnologies>() != OpcTechnologies.None);
                // A missing scheme maps to Unknown, because the contract forbids returning None.
                if (this.Scheme == null)
                    return OpcTechnologies.Unknown;
                // The scheme is canonicalized before matching, so only the canonical spellings
                // need listing below.
                switch (UriUtilities.CanonicalizeScheme(this.Scheme))
                {
                    case "dcom":
                    case OpcAEScheme:
                    case OpcBatchScheme:
                    case "opcda":
                    case OpcDXScheme:
                    case OpcHdaScheme:
                        return OpcTechnologies.Com;
                    // Plain http and https are treated as XML transports, the same as the XML-DA
                    // scheme.
                    case "http":
                    case "https":
                    case OpcXmlDAScheme:
                        return OpcTechnologies.Xml;
                    // Any other scheme yields Unknown rather than throwing, even when the URI
                    // itself is valid.
                    default:
                        return OpcTechnologies.Unknown;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the Uri instance for this resource descriptor.
        /// </summary>
        [CanBeNull]
        [Category("URI Builder")]
        [Description("Gets or sets the Uri instance for this resource descriptor.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [IgnoreDataMember]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework",
            MessageId = "System.Runtime.Serialization.IgnoreDataMemberAttribute")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [XmlIgnore]
        public new Uri Uri
        {
            // Only forwards to base. The redeclaration exists to carry the serialization and
            // designer attributes above.
            get => base.Uri;
            set
            {
                base.Uri = value;
            }
        }

        /// <summary>
        ///     A URL string of the resource.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         The default value is "opcda:".
        ///     </para>
        /// </remarks>
        [DefaultValue(DefaultUrlString)]
        [Description("A URL string of the resource.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", MessageId = "0#")]
        public new string UrlString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _result = base.UrlString;
                // Restates the base guarantee so the Ensures above holds when checked.
                Contract.Assert(_result != null);
                return _result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null);
                base.UrlString = value;
            }
        }


        #endregion // Public Properties

        /// <summary>
        ///     Determines whether the specified object is equal to the current instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Exact type comparison means a derived instance never equals a ServerDescriptor, even
            // with equal base data. This keeps Equals symmetric.
            if (obj.GetType() != this.GetType())
                return false;
            return Equals((ServerDescriptor) obj);
        }

        /// <summary>
        ///     Returns a hash code for the current instance.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Must stay in step with Equals, which also compares only base state. Equal
                // descriptors then give equal hash codes.
                var _result = base.GetHashCode();
                return _result;
            }
        }

        /// <summary>
        ///     Creates new instance of this class with the same property values as this instance.
        /// </summary>
        object System.ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            var _result = Clone();
            return _result;
        }

        /// <summary>
        ///     Populates the specified <see cref="SerializationInfo">SerializationInfo</see> instance with the data of this
        ///     instance.
        ///     This method is used by serialization; the target object must have a suitable constructor that takes
        ///     a <b>SerializationInfo</b> instance as parameter.
        /// </summary>
        /// <param name="info">
        ///     SerializationInfo instance.
        /// </param>
        /// <param name="context">
        ///     StreamingContext instance.
        /// </param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Contract.Requires without an exception type is enforced only by the contract
            // rewriter. The call below repeats the null requirement so it holds without the
            // rewriter as well.
            Contract.Requires(info != null);

            #region Contract

            NoContract.RequiresNotNull(info, "info");

            #endregion // Contract

            // All serialized data comes from the base. This class adds nothing of its own to the
            // stream.
            base.GetObjectData(info, context);
        }

        #region Private Properties

        #region _ServerDescriptor Members

        string _ServerDescriptor.DisplayString
        {
            get
            {
                // COM clients get the same text as ToString.
                var _result = this.ToString();
                return _result;
            }
        }

        #endregion // _ServerDescriptor Members

        string _ServerDescriptor.UrlString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return UrlString;
            }
            // COM clients can pass null strings. Each setter in this block maps null to "" so the
            // non-null requirement of the underlying setters is always met.
            set { UrlString = value ?? ""; }
        }

        string _ServerDescriptor.ClsidString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _result = base.ClsidString;
                return _result;
            }
            set { base.ClsidString = value ?? ""; }
        }

        string _ServerDescriptor.Location
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _result = base.Location;
                return _result;
            }
            set { base.Location = value ?? ""; }
        }

        string _ServerDescriptor.MachineName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _result = base.MachineName;
                return _result;
            }
            set { base.MachineName = value ?? ""; }
        }

        string _ServerDescriptor.ObjectId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _result = base.ObjectId;
                return _result;
            }
            set { base.ObjectId = value ?? ""; }
        }

        string _ServerDescriptor.ProgId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                var _result = base.ProgId;
                return _result;
            }
            set { base.ProgId = value ?? ""; }
        }

        string _ServerDescriptor.ServerClass
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Goes through this class's ServerClass, so the same getter contract and setter
                // check apply as for .NET callers.
                var _result = this.ServerClass;
                return _result;
            }
            set { this.ServerClass = value ?? ""; }
        }

        #endregion // Private Properties

        #region Protected Overridable Properties

        protected override string InitialScheme
        {
            get
            {
                // Gives the base the scheme for a fresh descriptor. It matches DefaultUrlString,
                // so a new instance reports "opcda:" and Technology Com.
                return DefaultScheme;
            }
        }

        #endregion // Protected Overridable Properties

        #region Protected Methods

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] ServerDescriptor other)
        {
            // Compares only base state, since this class holds no fields of its own. Adding a
            // field means extending this method and GetHashCode together.
            Contract.Requires<ArgumentNullException>(other != null);

            return base.Equals(other);
        }

        /// <summary>
        /// Named by the ResetX convention so the designer can find it by reflection for the Uri
        /// property. It restores "opcda:".
        /// </summary>
        protected void ResetUri()
        {
            this.Uri = DefaultUri;
        }

        protected bool ShouldSerializeUri()
        {
            // A null Uri is not serialized.
            if (this.Uri == null)
                return false;
            // Comparing string forms means a Uri equal to "opcda:" counts as the default and is
            // skipped.
            return this.Uri.ToString() != DefaultUri.ToString();
        }

        #endregion // Protected Methods

        #region Private Methods

        [NotNull]
        private ServerDescriptor Clone()
        {
            Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
            // Both clone paths, including ICloneable.Clone, go through the copy constructor.
            var _result = new ServerDescriptor(this);
            return _result;
        }

        #endregion // Private Methods

        #region .NET Reflection Mirroring

        System.Type _ServerDescriptor.GetType()
        {
            // Resolves to Object.GetType, not to this explicit interface member, so it does not
            // recurse.
            var _result = GetType();
            return _result;
        }

        #endregion // .NET Reflection Mirroring

        #region Contracts

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // No invariants are added beyond the base ones.
            base.ObjectInvariant();
        }

        #endregion // Contracts
    }
}
