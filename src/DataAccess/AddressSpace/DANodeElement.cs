#define CONTRACTS_FULL
#define CODE_ANALYSIS

using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Serialization;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Browsing;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
    /// <summary>
    /// Contains information gathered about an OPC node (branch or leaf in OPC-DA server's address space).
    /// </summary>
    [Serializable]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComVisible(true), Guid("AA433535-AA46-4B83-86FB-AD8848EA262A"), ComDefaultInterface(typeof(_DANodeElement))]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [Description("Contains information gathered about an OPC node (branch or leaf in OPC-DA server's address " +
        "space).")]
    [Designable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.AddressSpace.DANodeElementInstances, "+
        "BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=" +
        "6faddca41dacb409")]
    [Instances(typeof(DANodeElement))]
    public sealed partial class DANodeElement : NodeElement, _DANodeElement, ICloneable
    {

        /// <summary>
        /// Name of a node identifier not specified (empty).
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string DefaultNodeId = null;

        /// <summary>
        /// Name of an item identifier not specified (empty).
        /// </summary>
        public const string DefaultItemId = null;

        #region Construction and Destruction

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public DANodeElement()
        {
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public DANodeElement([NotNull] string name, [CanBeNull] BrowsePath browsePath,
            [CanBeNull] string nodePath, [CanBeNull] string itemId, bool isBranch, bool isLeaf, bool hasChildren)
            : base(name, browsePath, nodePath, itemId, isBranch, isLeaf, hasChildren)
        {
            // A null name throws ArgumentNullException, so Name is non-null from construction on.
            Contract.Requires<ArgumentNullException>(name != null, "name");
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public DANodeElement([NotNull] DANodeElement nodeElement)
            : base(nodeElement.Name, nodeElement.BrowsePath, nodeElement.NodePath, nodeElement.NodeId,
                nodeElement.IsBranch, nodeElement.IsLeaf, nodeElement.HasChildren)
        {
            Contract.Requires<ArgumentNullException>(nodeElement != null, "nodeElement");
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        private DANodeElement([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Private because only the serialization formatter calls it, through reflection. The
            // base constructor reads the stored values.
            Contract.Requires<ArgumentNullException>(info != null, "info");
        }

        #endregion

        #region Public Class Properties

        /// <summary>
        /// An element representing the root in the OPC-DA server. It is <c>NodePath</c> null, <c>ItemId</c>
        /// empty, and <c>IsBranch</c> <c>true</c>.
        /// </summary>
        [NotNull]
        public static DANodeElement Root
        {
            get
            {
                Contract.Ensures(Contract.Result<DANodeElement>() != null);
                // A new instance is built on every read, so a caller that changes the returned
                // Root never affects another caller. ItemId is the empty string, not null. IsLeaf
                // stays false, so the root is neither a hint nor an item.
                return new DANodeElement
                {
                    NodePath = null,
                    ItemId = "",
                    BrowsePath = BrowsePath.Root,
                    HasChildren = true,
                    IsBranch = true,
                };
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Indicates whether the specified instances are equal.
        /// </summary>
        public static bool operator ==([CanBeNull] DANodeElement nodeElement1, [CanBeNull] DANodeElement nodeElement2)
        {
            // Also covers the case where both are null, so two nulls compare equal.
            if (ReferenceEquals(nodeElement1, nodeElement2))
                return true;
            // Casting to object keeps these null tests from calling this operator again and
            // recursing.
            if ((object) nodeElement1 == null || (object) nodeElement2 == null)
                return false;
            return nodeElement1.Equals(nodeElement2);
        }

        /// <summary>
        /// Indicates whether the specified instances are different.
        /// </summary>
        public static bool operator !=([CanBeNull] DANodeElement nodeElement1, [CanBeNull] DANodeElement nodeElement2)
        {
            // Defined through == so the two operators can never disagree.
            return !(nodeElement1 == nodeElement2);
        }

        /// <summary>
        /// Creates a sequence of path elements for the specified sequence of browse names.
        /// </summary>
        /// <param name="browseNames">The browse names from which the elements are created.</param>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static IEnumerable<DANodeElement> MakePathElements([NotNull] IEnumerable<string> browseNames)
        {
            Contract.Requires<ArgumentNullException>(browseNames != null, "browseNames");
            Contract.Ensures(Contract.Result<IEnumerable<DANodeElement>>() != null);
            // Delegates to the generic helper with this type as the element type, so every element
            // produced is a DANodeElement.
            return MakePathElements<DANodeElement>(browseNames);
        }

        #endregion

        /// <summary>
        /// The unique identifier for this item.
        /// </summary>
        [DefaultValue(DefaultItemId)]
        [Description("The unique identifier for this item.")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(hasValidValue: true)]
        [XmlIgnore]
        [DataMember(EmitDefaultValue=false)]
        [ValidValue(DefaultItemId)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, " +
            "Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string ItemId
        {
            get
            {
                // ItemId has no storage of its own. It reads and writes NodeId, so setting either
                // one changes both.
                return NodeId;
            }
            set
            {
                NodeId = value;
            }
        }

        /// <summary>
        /// This element is a &#x201c;hint&#x201d; leaf versus being a valid item.
        /// </summary>
        [DefaultValue(false)]
        [Category("Classification")]
        [Description("This element is a \u201chint\u201d leaf versus being a valid item.")]
        [XmlIgnore]
        public bool IsHint
        {
            get
            {
                // A hint is a leaf whose NodePath and ItemId both pass IsNonNullAndEmpty. IsLeaf
                // is tested first, so branches are never hints.
                return
                    IsLeaf &&
                    NodePath.IsNonNullAndEmpty() &&
                    ItemId.IsNonNullAndEmpty();
            }
        }

        /// <summary>
        /// This element is an item, i.e. it is a leaf but not a hint.
        /// </summary>
        [DefaultValue(false)]
        [Category("Classification")]
        [Description("This element is an item, i.e. it is a leaf but not a hint.")]
        [XmlIgnore]
        public bool IsItem
        {
            get
            {
                // Branches and the root are never items. For a leaf, IsItem is the negation of
                // IsHint, so exactly one of the two is true.
                if (!IsLeaf)
                    return false;
                return !IsHint;
            }
        }

        /// <summary>
        /// Short user friendly portion of the namespace pointing to the element.
        /// </summary>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Short user friendly portion of the namespace pointing to the element.")]
        [PropertyBehavior(hasValidValue: true)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, " +
            "Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return base.Name;
            }
            set
            {
                // Null is refused so that the getter's non-null promise holds. COM callers go
                // through the interface setter, which turns null into the empty string.
                Contract.Requires<ArgumentNullException>(value != null, "value");
                base.Name = value;
            }
        }

        /// <summary>
        /// Unique identifier of the node (node identifier).
        /// </summary>
        [Browsable(false)]
        [CanBeNull]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [PropertyBehavior(hasValidValue: true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(DefaultNodeId)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, " +
            "Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [XmlIgnore]
        [DataMember(EmitDefaultValue=false)]
        public string NodeId
        {
            get
            {
                return base.NodeId;
            }
            set
            {
                base.NodeId = value;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact runtime types must match, so a plain NodeElement holding the same values
            // never equals a DANodeElement.
            if (obj == null || GetType() != obj.GetType())
                return false;
            var other = (DANodeElement) obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Left to the base type so it stays consistent with the base comparison that Equals
            // uses.
            return base.GetHashCode();
        }

        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            // Returns the strongly typed copy, which is always a new instance and never this one.
            return Clone();
        }

        /// <summary>
        /// When implemented in a derived class, populates a <see cref="SerializationInfo" /> with the data
        /// needed to serialize the target object.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");
            // Adds nothing of its own; all serialized values come from the base type.
            base.GetObjectData(info, context);
        }

        string _DANodeElement.DisplayString
        {
            // COM clients see the same text as ToString.
            get { return ToString(); }
        }

        string _DANodeElement.Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return Name;
            }
            set
            {
                // COM may pass null, which the Name setter refuses. Null is stored as the empty
                // string instead.
                Name = value ?? "";
            }
        }

        [NotNull]
        private DANodeElement Clone()
        {
            Contract.Ensures(Contract.Result<DANodeElement>() != null);
            // Copies through the constructor that takes an existing instance.
            return new DANodeElement(this);
        }

        private bool Equals([NotNull] DANodeElement other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");
            // Equality is decided entirely by the base type's comparison.
            return base.Equals(other);
        }

        Type _DANodeElement.GetType()
        {
            // Gives COM clients the runtime type through the default interface.
            return GetType();
        }
    }
}
