/*
 * Describes one node of an OPC server's address space, as found when browsing it: its browse path,
 * node id, node path, display name and three classification flags (has children, branch, leaf).
 * Value equality, hashing and the string form are built from these seven properties. The class is
 * written out in two ways that must stay in step: binary serialization through GetObjectData, and
 * XML through ReadXmlElement and WriteXmlElement, which handle the same elements in the same order
 * and namespace. MakePathElements lazily turns a sequence of browse names into one element per
 * path step. The one object invariant is that the name is never null; MarkedForSerialization turns
 * that check off while serialization or the invariant check itself is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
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
    /// Contains information gathered about an OPC node (branch or leaf in OPC server's address space).
    /// </summary>
    [Serializable]
    [Description("Contains information gathered about an OPC node (branch or leaf in OPC server's address space).")]
    [ComVisible(false)]
    [Designable]
    [KnownType(typeof(BrowsePath))]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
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
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract partial class NodeElement : Info
    {
        // DefaultValue *Attribute cannot be set for reference types. Therefore, we define default values as constants.
        // C# compiler performs compile-time default value replacing.

        /// <summary>Default value for the <see cref="BrowsePath"/> property.</summary>
        public const BrowsePath DefaultBrowsePath = null;

        /// <summary>Default value for the <see cref="HasChildren"/> property.</summary>
        public const bool DefaultHasChildren = false;

        /// <summary>Default value for the <see cref="NodeId"/> property.</summary>
        public const string DefaultNodeId = null;

        /// <summary>Default value for the <see cref="IsBranch"/> property.</summary>
        public const bool DefaultIsBranch = false;

        /// <summary>Default value for the <see cref="IsLeaf"/> property.</summary>
        public const bool DefaultIsLeaf = false;

        /// <summary>Default value for the <see cref="Name"/> property.</summary>
        public const string DefaultName = "";

        /// <summary>Default value for the <see cref="NodePath"/> property.</summary>
        public const string DefaultNodePath = null;

        // May be null; a null or empty path is one of the conditions IsRoot tests, and it takes
        // part in equality and hashing.
        private BrowsePath _browsePath;

        private bool _hasChildren;

        private bool _isBranch;

        private bool _isLeaf;

        // May be null; it is also the whole text that ToString and the implicit string conversion
        // return.
        private string _nodeId;

        // May be null; it is one of the conditions IsRoot tests, along with the node id.
        private string _nodePath;

        // Must never be null. ObjectInvariant checks this.
        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        // When set, ObjectInvariant skips its check.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected bool MarkedForSerialization;

        /// <summary>
        /// Defines if 2 instances are the same by comparing the properties.
        /// </summary>
        public static bool operator ==([CanBeNull] NodeElement nodeElement1, [CanBeNull] NodeElement nodeElement2)
        {
            // Covers the case where both sides are null and the case where both are the same
            // instance, so the checks below never see two nulls.
            if (ReferenceEquals(nodeElement1, nodeElement2))
            {
                return true;
            }

            // The casts to object make these plain reference null tests; without them the
            // comparison would call this operator again and recurse.
            if ((object)nodeElement1 == null || (object)nodeElement2 == null)
            {
                return false;
            }

            // Inside the class the protected Equals(NodeElement) overload is accessible and is the
            // better match, so this binds to it. That overload compares the seven properties and
            // does not check the runtime type.
            return nodeElement1.Equals(nodeElement2);
        }

        /// <summary>
        /// Defines if 2 instances are not the same by comparing the properties.
        /// </summary>
        public static bool operator !=([CanBeNull] NodeElement nodeElement1, [CanBeNull] NodeElement nodeElement2)
            => !(nodeElement1 == nodeElement2);

        /// <summary>
        /// Conversion to a string representation.
        /// </summary>
        [CanBeNull]
        public static implicit operator string([CanBeNull] NodeElement nodeElement) => nodeElement?.ToString();

        /// <summary>
        /// Provides a method to generate <see cref="BrowsePath"/> based on a collection of browseNames.
        /// </summary>
        [NotNull]
        protected static IEnumerable<TElement> MakePathElements<TElement>([NotNull] IEnumerable<string> browseNames) where TElement : NodeElement, new()
        {
            // This is an iterator method, so the null check runs when enumeration starts, not when
            // the method is called.
            Requires.NotNull(browseNames, nameof(browseNames));
            Contract.Ensures(Contract.Result<IEnumerable<TElement>>() != null);

            // A single path grows by one browse name on each loop pass; each element gets its own
            // instance built from it.
            BrowsePath browsePath = new BrowsePath();
            foreach (string browseName in browseNames)
            {
                // The elements of the name sequence are assumed not to be null, because each one
                // becomes a Name, which rejects null.
                Contract.Assert(browseName != null);

                browsePath.AppendBrowseName(browseName);
                // Each element is given a new BrowsePath built from the running path after the
                // current name is appended. For names "A" then "B", the second element therefore
                // carries the path built after both appends, while the first keeps its own earlier
                // instance.
                TElement element = new TElement()
                {
                    BrowsePath = new BrowsePath(browsePath),
                    HasChildren = true,
                    IsLeaf = true,
                    IsBranch = true,
                    Name = browseName,
                };
                // Elements are produced one at a time as the caller enumerates; an empty name
                // sequence yields no elements. Every element is marked as branch, leaf and having
                // children, whatever node it stands for.
                yield return element;
            }
        }

        /// <summary>
        /// Identifies the node.
        /// </summary>
        [CanBeNull]
        [DataMember(EmitDefaultValue = false)]
        [DefaultValue(DefaultBrowsePath)]
        [Description("Specifies the browse path for the OPC node.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValue(null)]
        [ValidValues(typeof(BrowsePath))]
        [ValidValues("BriviNex.BaseLibFactory.Browsing.BrowsePathInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public BrowsePath BrowsePath
        {
            get
            {
                BrowsePath result = _browsePath;
                return result;
            }
            set
            {
                _browsePath = value;
            }
        }

        /// <summary>
        /// If true, the node has children and can be used for a subsequent browse.
        /// </summary>
        [Category("Classification")]
        [DefaultValue(DefaultHasChildren)]
        [Description("The element has children and can be used for a subsequent browse.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool HasChildren
        {
            get
            {
                bool result = _hasChildren;
                return result;
            }
            set
            {
                _hasChildren = value;
            }
        }

        /// <summary>
        /// true node is a branch, that is it is a "folder", it can contain other nodes.
        /// </summary>
        [Category("Classification")]
        [DefaultValue(DefaultIsBranch)]
        [Description("The node is a branch (a \"folder\" the can contain other nodes).")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool IsBranch
        {
            get
            {
                bool result = _isBranch;
                return result;
            }
            set
            {
                _isBranch = value;
            }
        }

        /// <summary>
        /// true node is a leaf.
        /// </summary>
        [Category("Classification")]
        [DefaultValue(DefaultIsLeaf)]
        [Description("The element is a leaf.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool IsLeaf
        {
            get
            {
                bool result = _isLeaf;
                return result;
            }
            set
            {
                _isLeaf = value;
            }
        }

        /// <summary>
        /// Determines whether this element describes a root of the address space.
        /// </summary>
        [Category("Classification")]
        [DefaultValue(false)]
        [Description("Determines whether this element describes a root of the address space.")]
        [XmlIgnore]
        public bool IsRoot => IsBranch && string.IsNullOrEmpty(NodeId) && string.IsNullOrEmpty(NodePath)
            && (BrowsePath == null || BrowsePath.IsEmpty);

        /// <summary>
        /// Short user friendly portion of the namespace pointing to the element.
        /// </summary>
        [DefaultValue(DefaultName)]
        [Description("Short user friendly portion of the namespace pointing to the element.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _name;
            }
            set
            {
                // Rejecting null here keeps _name non-null, which GetHashCode depends on and
                // ObjectInvariant checks.
                Contract.Requires<ArgumentNullException>(value != null, "value");
                _name = value;
            }
        }

        /// <summary>
        ///  Unique identifier for a node.
        /// </summary>
        [CanBeNull]
        [DataMember(EmitDefaultValue = false)]
        [DefaultValue(DefaultNodeId)]
        [Description("The unique identifier for this node.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValue(null)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string NodeId
        {
            get
            {
                string result = _nodeId;
                return result;
            }
            set
            {
                _nodeId = value;
            }
        }

        /// <summary>
        ///  A node path for this node. Only used with OPC XML
        /// </summary>
        [CanBeNull]
        [DataMember(EmitDefaultValue = false)]
        [DefaultValue(DefaultNodePath)]
        [Description("The node path for this node. Only used with OPC XML.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(true)]
        [ValidValue(null)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string NodePath
        {
            get
            {
                string result = _nodePath;
                return result;
            }
            set
            {
                _nodePath = value;
            }
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument is never equal, so x.Equals(null) returns false instead of throwing.
            if (obj == null)
            {
                return false;
            }

            // The runtime types must match exactly, so two elements of different derived types are
            // unequal even when all seven properties match.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            NodeElement other = (NodeElement)obj;

            // Once the type check has passed, the property comparison is done by the protected
            // overload.
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // XORs the hashes of the same seven properties that Equals compares, so equal elements
            // give equal hashes. A null reference property adds 0. A Boolean hashes to 1 when true
            // and 0 when false, so IsBranch and IsLeaf both true cancel out to the same bits as
            // both false. Such pairs differ only through Equals, not through the hash.
            int result =
                Name.GetHashCode()
                ^ (BrowsePath?.GetHashCode() ?? 0)
                ^ (NodePath?.GetHashCode() ?? 0)
                ^ (NodeId?.GetHashCode() ?? 0)
                ^ IsBranch.GetHashCode()
                ^ IsLeaf.GetHashCode()
                ^ HasChildren.GetHashCode();
            return result;
        }

        /// <summary>
        /// Returns string representation of the object.
        /// </summary>
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // A null NodeId becomes "". The implicit conversion to string therefore yields "" for
            // an element without an id, and null only for a null reference.
            string result = NodeId ?? "";
            return result;
        }

        /// <summary>
        /// Specifies the context for the target object and resets the name so that deserialization can happen more easily.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);

            // The earlier flag value is kept and restored afterwards rather than reset to false.
            // This way an outer operation that already set the flag still has it set when this
            // call returns.
            bool markedForSerializationWasSet = MarkedForSerialization;
            MarkedForSerialization = true;

            NoContract.RequiresNotNull(info, "info");

            // The base class adds its own entries first; the key strings added below must match
            // what a reader of this SerializationInfo looks up.
            base.GetObjectData(info, context);
            info.AddValue("Name", Name);
            info.AddValue("BrowsePath", BrowsePath);
            info.AddValue("NodePath", NodePath);
            info.AddValue("NodeId", NodeId);
            info.AddValue("IsBranch", IsBranch);
            info.AddValue("IsLeaf", IsLeaf);
            info.AddValue("HasChildren", HasChildren);

            // Puts the flag back so that invariant checking resumes after serialization.
            MarkedForSerialization = markedForSerializationWasSet;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected bool Equals([NotNull] NodeElement other)
        {
            // Null is rejected here instead of being treated as unequal; the public Equals(object)
            // and operator == rule out null before they call this overload.
            Requires.NotNull(other, "other");

            // BrowsePath is compared with its own == operator, and the strings are compared by
            // value.
            return other.Name == Name
                && other.BrowsePath == BrowsePath
                && other.NodePath == NodePath
                && other.NodeId == NodeId
                && other.IsBranch == IsBranch
                && other.IsLeaf == IsLeaf
                && other.HasChildren == HasChildren;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            // The base part of the element is read first, then the node properties, in the exact
            // order WriteXmlElement writes them.
            Requires.NotNull(reader, "reader");

            NoContract.RequiresNotNull(reader, "reader");
            base.ReadXmlElement(reader);
            // A missing Name element gives DefaultName "", not null, so the non-null name rule
            // still holds after reading.
            Name = reader.ReadElementContentAsStringWithDefault("Name", XmlNs, DefaultName);
            // A missing BrowsePath, NodePath or NodeId element leaves that property null, matching
            // the writer, which writes those elements only when they are not null.
            BrowsePath = reader.DeserializeIfPresent<BrowsePath>("BrowsePath", XmlNs);
            NodePath = reader.ReadElementContentAsStringIfPresent("NodePath", XmlNs);
            NodeId = reader.ReadElementContentAsStringIfPresent("NodeId", XmlNs);
            // A missing flag element falls back to the same default constant the writer passes for
            // that flag.
            IsBranch = reader.ReadElementContentAsBooleanWithDefault("IsBranch", XmlNs, DefaultIsBranch);
            IsLeaf = reader.ReadElementContentAsBooleanWithDefault("IsLeaf", XmlNs, DefaultIsLeaf);
            HasChildren = reader.ReadElementContentAsBooleanWithDefault("HasChildren", XmlNs, DefaultHasChildren);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            // Mirrors ReadXmlElement: base content first, then the seven properties in the same
            // order and the same namespace.
            Requires.NotNull(writer, "writer");

            NoContract.RequiresNotNull(writer, "writer");
            base.WriteXmlElement(writer);
            // Name and the three flags are written together with their default constants, which
            // are the same constants the reader uses as fallbacks.
            writer.WriteElementStringWithDefault("Name", XmlNs, Name, DefaultName);
            // BrowsePath, NodePath and NodeId are written only when they are not null, and a null
            // value is what the reader returns when the element is absent.
            writer.SerializeIfNotNull("BrowsePath", XmlNs, BrowsePath);
            writer.WriteElementStringIfNotNull("NodePath", XmlNs, NodePath);
            writer.WriteElementStringIfNotNull("NodeId", XmlNs, NodeId);
            writer.WriteElementStringAsBooleanWithDefault("IsBranch", XmlNs, IsBranch, DefaultIsBranch);
            writer.WriteElementStringAsBooleanWithDefault("IsLeaf", XmlNs, IsLeaf, DefaultIsLeaf);
            writer.WriteElementStringAsBooleanWithDefault("HasChildren", XmlNs, HasChildren, DefaultHasChildren);
        }

        /// <summary>
        /// XML namespace for serialization.
        /// </summary>
        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Computed from this instance on every read of the property; reading and writing
                // both use it, so the namespace a reader expects is the one the writer used.
                string result = ObjectUtilities.DataContractStaticNamespace(this);
                return result;
            }
        }

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // The check is skipped entirely while serialization is running, since GetObjectData
            // sets this flag.
            if (!MarkedForSerialization)
            {
                // The flag is raised during the check so that any invariant check set off inside
                // it is skipped instead of recursing.
                MarkedForSerialization = true;
                try
                {
                    Contract.Invariant(_name != null);
                }
                finally
                {
                    // Resetting to false restores the earlier value, because this branch runs only
                    // when the flag was false, and the finally block does this even when the check
                    // throws.
                    MarkedForSerialization = false;
                }
            }
        }
    }
}
