namespace BriviNex.EasyOpc.DataAccess
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using JetBrains.Annotations;
    using BriviNex.BaseLib.Annotations;
    using BriviNex.BaseLib.Browsing;
    using BriviNex.BaseLib.Testing;
    using BriviNex.EasyOpc.DataAccess.AddressSpace;

    /// <summary>
    /// Contains information necessary to identify an OPC Data Access node, such as its Item Id.
    /// </summary>
    [PublicAPI]
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_DANodeDescriptor))]
    [ComVisible(true)]
    [Description("Contains information necessary to identify an OPC Data Access node, such as its Item Id.")]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible",
        Justification = "Used only with the platform target of x86 (for COM interop).")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [TypeConverter(typeof(DANodeDescriptorConverter))]
    [MembersFrom(typeof(_NodeDescriptor))]
    [Instances(typeof(DANodeDescriptor))]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DANodeDescriptorInstances, BriviNex.EasyOpcClassicFactory, " +
        "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [DesignableAttribute]
    [Editor("BriviNex.EasyOpc.Design.DataAccess.DANodeDescriptorEditor, BriviNex.EasyOpcClassicDesign, " +
        "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
        typeof(System.Drawing.Design.UITypeEditor))]
    [Guid("79B0BBE8-7B89-43D0-8549-2C75FB978EB6")]
    public class DANodeDescriptor: NodeDescriptor, _DANodeDescriptor, ICloneable
    {
        #region Public Constants

        /// <summary>
        /// ItemId to be used by default when the ItemId is not explicitly specified; a null reference.
        /// </summary>
        public const string DefaultItemId = null;

        /// <summary>
        /// The value of the ItemId property for the root node; an empty string.
        /// </summary>
        public const string RootItemId = "";

        /// <summary>
        /// The value of the NodePath property for the root node; a null reference.
        /// </summary>
        public const string RootNodePath = null;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor (to enable serialization, possibly other uses).
        /// </summary>
        public DANodeDescriptor()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public DANodeDescriptor([NotNull] DANodeDescriptor nodeDescriptor)
            : base(nodeDescriptor)
        {
            // The base constructor runs before this check, so a null argument may already fail in
            // the base; this contract documents and enforces the precondition for this overload.
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor");
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public DANodeDescriptor([NotNull] string itemId)
            : base(itemId)
        {
            Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public DANodeDescriptor([CanBeNull] string itemId, [CanBeNull] BrowsePath browsePath)
            : this(null, itemId, browsePath)
        {
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <remarks>
        /// If the browsePath parameter is a non-null value, the nodePath parameter is ignored.
        /// </remarks>
        public DANodeDescriptor([CanBeNull] string nodePath, [CanBeNull] string itemId, [CanBeNull] BrowsePath browsePath)
            : base(nodePath, itemId, browsePath)
        {
        }

        /// <summary>
        /// Initializes a new instance describing the node of the given node element.
        /// </summary>
        public DANodeDescriptor([NotNull] DANodeElement nodeElement)
            : base(nodeElement.NodePath, nodeElement.ItemId, nodeElement.BrowsePath)
        {
            Contract.Requires<ArgumentNullException>(nodeElement != null, "nodeElement");
        }

        /// <summary>
        /// Constructor for use in deserialization.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected DANodeDescriptor([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only the null check is added; all state is restored by the base constructor from the
            // same info.
            Contract.Requires<ArgumentNullException>(info != null, "info");
        }

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Gets a new node descriptor with no identifying information.
        /// </summary>
        [NotNull]
        public static DANodeDescriptor Null
        {
            get
            {
                Contract.Ensures(Contract.Result<DANodeDescriptor>() != null);
                // No item id, node path or browse path is set, so this descriptor carries the
                // default null values throughout.
                return new DANodeDescriptor();
            }
        }

        /// <summary>
        /// Gets a new node descriptor for the root node.
        /// </summary>
        [NotNull]
        public static DANodeDescriptor Root
        {
            get
            {
                Contract.Ensures(Contract.Result<DANodeDescriptor>() != null);
                // Each call builds a fresh instance, so callers may modify the result without
                // affecting other users of Root; the same holds for Null.
                return new DANodeDescriptor { NodePath = RootNodePath, ItemId = RootItemId, BrowsePath = BrowsePath.Root };
            }
        }

        #endregion

        #region Public Static Operators

        /// <summary>
        /// Determines whether the specified values are equal.
        /// </summary>
        public static bool operator ==([CanBeNull] DANodeDescriptor left, [CanBeNull] DANodeDescriptor right)
        {
            // object.Equals handles null on either side before calling the virtual Equals, so two
            // null descriptors compare equal and null never equals an instance.
            return object.Equals(left, right);
        }

        /// <summary>
        /// Determines whether the specified values are not equal.
        /// </summary>
        public static bool operator !=([CanBeNull] DANodeDescriptor left, [CanBeNull] DANodeDescriptor right)
        {
            return !object.Equals(left, right);
        }

        /// <summary>
        /// Implicit conversion from a DANodeElement. To allow automatic conversion from a DANodeElement to DANodeDescriptor.
        /// </summary>
        [CanBeNull]
        public static implicit operator DANodeDescriptor([CanBeNull] DANodeElement nodeElement)
        {
            return FromDANodeElement(nodeElement);
        }

        /// <summary>
        /// Implicit conversion from a string. To allow automatic conversion from a string to DANodeDescriptor.
        /// </summary>
        [CanBeNull]
        public static implicit operator DANodeDescriptor([CanBeNull] string itemId)
        {
            // A null string converts to a null descriptor rather than to Null, so callers can tell
            // that no item id was given at all apart from an empty descriptor.
            Contract.Ensures((itemId == null) || (Contract.Result<DANodeDescriptor>() != null));
            Contract.Ensures((itemId != null) || (Contract.Result<DANodeDescriptor>() == null));
            return FromString(itemId);
        }

        #endregion

        #region Public Static Conversions

        /// <summary>
        /// Converts the specified DANodeElement to DANodeDescriptor.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DANodeDescriptor FromDANodeElement([CanBeNull] DANodeElement nodeElement)
        {
            // A null element maps to null rather than throwing, which lets the implicit conversion
            // accept null elements.
            return (nodeElement != null) ? new DANodeDescriptor(nodeElement) : null;
        }

        /// <summary>
        /// Converts the specified string to DANodeDescriptor.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DANodeDescriptor FromString([CanBeNull] string itemId)
        {
            Contract.Ensures((itemId == null) || (Contract.Result<DANodeDescriptor>() != null));
            Contract.Ensures((itemId != null) || (Contract.Result<DANodeDescriptor>() == null));
            // An empty string is not null, so it yields a descriptor whose ItemId is RootItemId,
            // which identifies the root by item id alone, without the root browse path.
            return (itemId != null) ? new DANodeDescriptor(itemId) : null;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Contains OPC item identifier (an empty string for the root, null reference if unknown).
        /// </summary>
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultItemId)]
        [Description("Contains OPC item identifier (empty string for the root, null reference if unknown).")]
        public string ItemId
        {
            get { return NodeId; }
            set
            {
                // The old value is read back through the getter after assignment, so a
                // notification fires only when NodeId actually changed, not on every set of an
                // equal value.
                string originalItemId = ItemId;
                // ItemId has no storage of its own; it is the base NodeId under a DA-specific
                // name, so setting either one changes both.
                NodeId = value;
                if (ItemId != originalItemId)
                    OnPropertyChanged("ItemId");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requiring the exact runtime type keeps equality symmetric: a subclass instance never
            // equals a DANodeDescriptor, even when the base fields match, because the subclass's
            // own Equals would reject the reverse comparison the same way.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            // The cast cannot fail because the type check above guarantees obj is exactly this
            // type; it selects the protected typed overload rather than recursing into this
            // method.
            return Equals((DANodeDescriptor)obj);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// A hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Equals defers to base.Equals with no extra fields, so the base hash stays consistent
            // with it; any field added to this class's equality must also be mixed in here.
            return base.GetHashCode();
        }

        #endregion

        #region Explicit Interface Members

        DANodeDescriptor _DANodeDescriptor.Clone()
        {
            Contract.Ensures(Contract.Result<DANodeDescriptor>() != null);
            return Clone();
        }

        string _DANodeDescriptor.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // COM clients cannot call ToString directly through the interface, so this
                // property exposes the same text.
                return ToString();
            }
        }

        bool _DANodeDescriptor.Match(object other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");
            // A non-null argument of any type other than DANodeDescriptor or a subclass throws
            // InvalidCastException on this cast, so COM callers must pass a descriptor.
            return Match((DANodeDescriptor)other);
        }

        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected bool Equals([NotNull] DANodeDescriptor other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");
            return base.Equals(other);
        }

        /// <summary>
        /// Gets the node identifier argument name ("NodeId", or a specialized name).
        /// </summary>
        protected override string GetNodeIdArgumentName()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Naming the argument "ItemId" makes validation messages from the base class refer to
            // the property name that DA callers actually use.
            return "ItemId";
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>
        /// A clone.
        /// </returns>
        [NotNull]
        private DANodeDescriptor Clone()
        {
            Contract.Ensures(Contract.Result<DANodeDescriptor>() != null);
            // The copy constructor is used so the clone carries every field handled by the base
            // copy, and the result has the same value as this instance under Equals.
            return new DANodeDescriptor(this);
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <returns>
        /// Type of current instance.
        /// </returns>
        Type _DANodeDescriptor.GetType()
        {
            // This routes through the interface so COM clients can obtain the runtime type; it
            // returns the object's actual type, which may be a subclass.
            return GetType();
        }

        #endregion
    }
}
