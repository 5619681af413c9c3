/*
 * Describes one node of an OPC address space by three optional parts: a node path, a node ID and a
 * browse path. The same three values feed equality, hashing, the loose Match test, the
 * argument-string and ToString rendering, binary serialization (GetObjectData and the matching
 * constructor) and XML reading and writing. Derived descriptor types get all of this and can
 * change the key used for the node ID through GetNodeIdArgumentName. Only a change to BrowsePath
 * raises PropertyChanged; NodeId and NodePath are plain properties that notify nobody.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Browsing;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc
{
    /// <summary>
    /// Contains information necessary to identify a node in OPC address space.
    /// (This description is repeated in all specific node descriptor types, so please make a change here only.)
    /// </summary>

    [Description(
        "Contains information necessary to identify a node in OPC address space."
        ), Serializable, CLSCompliant(true), ComVisible(false), Designable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [KnownType(typeof(BrowsePath))]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    public abstract partial class NodeDescriptor : Info, _NodeDescriptor, INotifyPropertyChanged
    {
        // DefaultAsString is what ArgumentString yields when all three parts are null, because
        // String.Join over an empty list gives an empty string.
        public const string DefaultAsString = "";
        public const BrowsePath DefaultBrowsePath = null;
        public const string DefaultNodePath = null;
        protected const string DefaultNodeId = null;
        protected const string RootNodeId = "";

        #region Private fields

        // Backing store for BrowsePath, so the setter can compare old and new values before
        // raising PropertyChanged.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] [CanBeNull] private BrowsePath _browsePath;

        #endregion

        #region Construction and destruction

        // Chains to the three-argument constructor with all nulls, so the new descriptor is both
        // IsNull and IsRoot.
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected NodeDescriptor()
            : this(null, null, null)
        {
        }

        // Reads the three values under the same names that GetObjectData writes, after the base
        // class has restored its own state; renaming a key on one side breaks the other.
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected NodeDescriptor([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            BrowsePath = (BrowsePath) info.GetString("BrowsePath");
            NodeId = info.GetString("NodeId");
            NodePath = info.GetString("NodePath");
        }
        // Requires a non-null node ID, unlike the two-argument overload, which accepts null; the
        // check follows the chained constructor call.
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected NodeDescriptor([NotNull] string nodeId)
            : this(null, nodeId, null)
        {
            Contract.Requires<ArgumentNullException>(nodeId != null, "nodeId");
        }

        // Leaves NodePath null, since node paths are only set directly or through the
        // three-argument constructor.
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected NodeDescriptor([CanBeNull] string nodeId, [CanBeNull] BrowsePath browsePath)
            : this(null, nodeId, browsePath)
        {
        }

        // Every other constructor ends here; values go through the property setters, and no
        // handler can be attached yet, so setting BrowsePath raises no event that anyone sees.
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected NodeDescriptor([CanBeNull] string nodePath, [CanBeNull] string nodeId, [CanBeNull] BrowsePath browsePath)
        {
            NodePath = nodePath;
            NodeId = nodeId;
            BrowsePath = browsePath;
        }

        #endregion
        #region Public methods

        // Two nulls compare equal, one null compares unequal, and otherwise the virtual
        // Equals(object) decides, so descriptors of different runtime types are never equal.
        public static bool operator ==([CanBeNull] NodeDescriptor left, [CanBeNull] NodeDescriptor right)
        {
            // Fast way for two null references or two same references.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            // if one is null, but not both, return false
            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            // Call virtual Equals method on left
            return left.Equals((object)right);
        }

        // Defined as the exact negation of ==, so the two operators cannot disagree.
        public static bool operator !=([CanBeNull] NodeDescriptor left, [CanBeNull] NodeDescriptor right)
        {
            return !(left == right);
        }

        #endregion

        #region Public properties

        // The full form of MakeArgumentString: every non-null part is included, even an empty one,
        // each written as key=value.
        [Browsable(false)]
        [DefaultValue(DefaultAsString)]
        [Description(
            "The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons."
            )]
        [XmlIgnore]
        public string ArgumentString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                return MakeArgumentString(false);
            }
        }

        /// <summary>
        /// Browse path for the OPC node.
        /// </summary>

        [DataMember]
        [DefaultValue((string)null)]
        [Description(
            "Specifies the browse path for the OPC node."
            )]
        [PropertyBehavior(true)]
        [ValidValue(null)]
        [ValidValues("BriviNex.BaseLibFactory.Browsing.BrowsePathInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(BrowsePath))]
        [RefreshProperties(RefreshProperties.All)]
        public BrowsePath BrowsePath
        {
            get
            {
                return _browsePath;
            }
            // Raises PropertyChanged only when the != comparison of BrowsePath reports a change,
            // so assigning an equal path notifies no one.
            set
            {
                BrowsePath oldValue = _browsePath;
                _browsePath = value;
                if (_browsePath != oldValue)
                {
                    OnPropertyChanged("BrowsePath");
                }
            }
        }

        // An empty string counts as set here, so a descriptor whose NodeId is "" is not null, even
        // though IsRoot may still report it as the root.
        [Category("Classification")]
        [DefaultValue(true)]
        [Description(
            "Determines whether the node descriptor is null, i.e. specifies neither node ID nor a browse path."
            )]
        [XmlIgnore]
        public bool IsNull
        {
            get
            {
                return (NodePath == null) && (NodeId == null) && (BrowsePath == null);
            }
        }

        // Looser than IsNull: empty strings and an empty browse path also count as root, so a null
        // descriptor is a root as well.
        [Category("Classification")]
        [DefaultValue(true)]
        [Description(
            "Determines whether this object describes a root of the address space."
            )]
        [XmlIgnore]
        public bool IsRoot
        {
            get
            {
                // Node path is used with OPC XML's GetStatus

                if (!String.IsNullOrEmpty(NodePath))
                {
                    return false;
                }

                // At least OPC UA uses node ID's

                if (!String.IsNullOrEmpty(NodeId))
                {
                    return false;
                }

                // Standard way: BrowsePath

                BrowsePath browsePath = BrowsePath;
                // Reached only when both NodePath and NodeId are null or empty; the browse path
                // then decides on its own.
                return (browsePath == null) || browsePath.IsEmpty;
            }
        }

        // Only this type and its derived types can set the ID after construction, apart from
        // binary and XML deserialization.
        [DataMember]
        [DefaultValue(DefaultNodeId)]
        [Description(
            "Contains node identifier (empty string for the root, null reference if unknown)."
            )]
        [XmlIgnore]
        public string NodeId { get; protected set; }

        // Public setter, but unlike BrowsePath a change here raises no PropertyChanged.
        [DataMember]
        [DefaultValue(DefaultNodePath)]
        [Description(
            "Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML."
            )]
        [PropertyBehavior(true)]
        [ValidValue(null)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string NodePath { get; set; }

        #endregion
        #region Overridden methods

        #region Public overridden methods
        // Requires the exact same runtime type, not just a shared base, before the part-by-part
        // comparison in the protected Equals.
        public override bool Equals(object obj)
        {
            // If it has failed the simple sanity test, then it cannot be the same as this one
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }
            return Equals((NodeDescriptor) obj);
        }

        // XORs the hashes of the three parts, with 0 for a null part; equal descriptors therefore
        // get equal hashes, but swapping the same string between NodePath and NodeId gives the
        // same hash too.
        public override int GetHashCode()
        {
            return (
                ((NodePath == null) ? 0 : NodePath.GetHashCode()) ^
                ((NodeId == null) ? 0 : NodeId.GetHashCode()) ^
                ((BrowsePath == null) ? 0 : BrowsePath.GetHashCode()) ^
                0
                );
        }

        // Builds a comma-joined list in the fixed order NodePath, NodeId, BrowsePath. With
        // informativeOnly false, any non-null part is written as key=value. With it true, empty
        // strings are skipped, and the browse path is added, without its key, only when nothing
        // else was. Example: NodeId "X" plus a browse path gives "NodeId=X,BrowsePath=<path>" in
        // full form and "NodeId=X" in informative form.
        [NotNull]
        public virtual string MakeArgumentString(bool informativeOnly)
        {
            Contract.Ensures(Contract.Result<string>() != null);

            List<string> result = new List<string>();

            const string nodePathName = "NodePath";
            if (NodePath != null)
            {
                // In full form an empty node path is kept as "NodePath=", so the argument string
                // can tell an empty value apart from a missing one.
                if (!informativeOnly || (!String.IsNullOrEmpty(NodePath)))
                {
                    result.Add(String.Format(CultureInfo.InvariantCulture, "{0}={1}", nodePathName, NodePath));
                }
            }

            if (NodeId != null)
            {
                if (!informativeOnly || (!String.IsNullOrEmpty(NodeId)))
                {
                    result.Add(
                        String.Format(CultureInfo.InvariantCulture, "{0}={1}",
                        GetNodeIdArgumentName(), NodeId)
                        );
                }
            }

            const string browsePathName = "BrowsePath";
            // The browse path is optional detail in informative form once a node path or node ID
            // has been written, so it is left out then.
            if ((result.Count == 0) || (!informativeOnly))
            {
                BrowsePath browsePath = BrowsePath;
                if (browsePath != null)
                {
                    // Informative output uses the browse path's own ToString alone, with no key in
                    // front.
                    result.Add(
                        informativeOnly ? browsePath.ToString() : String.Format(CultureInfo.InvariantCulture, "{0}={1}",
                        browsePathName, browsePath)
                        );
                }
            }

            // Joined with commas; an empty list yields an empty string, which satisfies the
            // non-null result contract.
            string resultAsString = String.Join(",", result);

            // Done
            return resultAsString;
        }

        // Unlike Equals, a part only counts when it is set on both sides, so null works as a
        // wildcard. Example: this has NodeId "A" and a browse path P, and other has a null NodeId
        // and path P, so they match; if other's NodeId were "B", they would not. Two null
        // descriptors match anything.
        [Description("Determines whether the node descriptor matches another node descriptor.")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public bool Match([NotNull] NodeDescriptor other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            if (other.NodePath != null)
            {
                if (NodePath != null)
                {
                    if (other.NodePath != NodePath)
                    {
                        return false;
                    }
                }
            }
            if (other.NodeId != null)
            {
                if (NodeId != null)
                {
                    if (other.NodeId != NodeId)
                    {
                        return false;
                    }
                }
            }
            // Same wildcard rule for browse paths; when both are present they are compared with !=
            // rather than Equals.
            BrowsePath otherBrowsePath = other.BrowsePath;
            if ((otherBrowsePath != null) && (BrowsePath != null))
            {
                if (otherBrowsePath != BrowsePath)
                {
                    return false;
                }
            }
            return true;
        }
        

        // A null descriptor prints as an empty string; otherwise the informative argument string
        // goes in braces, e.g. "{NodeId=X}". A descriptor holding only empty strings prints "{}",
        // because the informative form skips them.
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            string result;
            if (IsNull)
            {
                result = String.Empty;
            }
            else
            {
                result = String.Format(CultureInfo.InvariantCulture, "{{{0}}}", MakeArgumentString(true));
            }

            return result;
        }

        #endregion
        #region Explicit implementation

        // Kept out of serialization, so subscribers are not carried into a deserialized copy.
        [field: NonSerialized]
        [Browsable(false)]
        public event PropertyChangedEventHandler PropertyChanged;

        // Same text as ToString.
        string _NodeDescriptor.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                string result = ToString();
                return result;
            }
        }

        // The cast throws InvalidCastException when the argument is not a NodeDescriptor.
        bool _NodeDescriptor.Match(object other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            bool returnValue = Match((NodeDescriptor) other);
            return returnValue;
        }
        
        // Both the contract and the NoContract call check info for null before anything is
        // written.
        [System.Security.SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);

            NoContract.RequiresNotNull(info, "info");

            // Base state is written first, mirroring the base(info, context) call that runs first
            // on deserialization.
            base.GetObjectData(info, context);
            info.AddValue("BrowsePath", BrowsePath);
            info.AddValue("NodeId", NodeId);
            info.AddValue("NodePath", NodePath);
        }

        // Returns the runtime type of the instance, so the interface member reports the derived
        // descriptor type.
        Type _NodeDescriptor.GetType()
        {
            return base.GetType();
        }

        #endregion
        #endregion

        #region Protected methods

        // Key used for the node ID in argument strings; derived types override it to use a
        // different name.
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        protected virtual string GetNodeIdArgumentName()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return "NodeId";
        }

        // Exact comparison of all three parts; a null part equals only null, so a null node ID and
        // an empty one differ here, whereas Match would accept them.
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        protected bool Equals([NotNull] NodeDescriptor nodeDescriptor)
        {
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor");
            
            // Node path is used with OPC XML's GetStatus
            if (nodeDescriptor.NodePath != NodePath)
            {
                return false;
            }

            // Node ID is used with OPC UA
            if (nodeDescriptor.NodeId != NodeId)
            {
                return false;
            }

            // Compared with == on BrowsePath, the same operator the setter uses to detect a
            // change.
            return (nodeDescriptor.BrowsePath == BrowsePath);
        }

        // Nothing happens when no handler is attached.
        protected void OnPropertyChanged([NotNull] string propertyName)
        {
            Contract.Requires<ArgumentNullException>(propertyName != null, "propertyName");
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Overridable methods
        #region Reading and writing methods
        // Reads the elements in the order WriteXmlElement writes them (NodePath, NodeId,
        // BrowsePath), after the base class elements; the two methods must change together.
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");

            base.ReadXmlElement(reader);

            // The values are assigned through the properties, so reading a browse path can raise
            // PropertyChanged.
            NodePath = reader.ReadElementContentAsStringIfPresent("NodePath", XmlNs);
            NodeId = reader.ReadElementContentAsStringIfPresent("NodeId", XmlNs);
            BrowsePath = reader.DeserializeIfPresent<BrowsePath>("BrowsePath", XmlNs);
        }

        // Null parts are not written at all, which keeps null apart from an empty string that is
        // written as an empty element.
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");

            base.WriteXmlElement(writer);

            // Same namespace that the reader expects, taken from XmlNs.
            writer.WriteElementStringIfNotNull("NodePath", XmlNs, NodePath);
            writer.WriteElementStringIfNotNull("NodeId", XmlNs, NodeId);
            writer.SerializeIfNotNull("BrowsePath", XmlNs, BrowsePath);
        }

        // Worked out anew on each access from this instance, so reading and writing a given
        // instance use the same namespace.
        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                string returnValue = ObjectUtilities.DataContractStaticNamespace(this);
                return returnValue;
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
