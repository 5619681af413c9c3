#define CODE_ANALYSIS

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using JetBrains.Annotations;
    using BriviNex.BaseLib.Annotations;
    using BriviNex.BaseLib.Browsing;
    using BriviNex.BaseLib.Testing;
    using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;

    #endregion

    #region Type AENodeDescriptor

    /// <summary>
    /// Contains information necessary to identify an OPC Alarms&amp;Events node (area or source), such as its
    /// QualifiedName.
    /// </summary>
    [ComDefaultInterface(typeof(_AENodeDescriptor))]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard",
        MessageId = "CheckSpelling_QualifiedName")]
    [Description(
        "Contains information necessary to identify an OPC Alarms&Events node (area or source), such as its " +
        "QualifiedName.")]
    [Designable]
// ReSharper disable once UseNameofExpression
    [Editor("BriviNex.EasyOpc.Design.AlarmsAndEvents.AENodeDescriptorEditor, BriviNex.EasyOpcClassicDesign, " +
        "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
// ReSharper disable once UseNameofExpression
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AENodeDescriptorInstances, " +
        "BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(AENodeDescriptor))]
    [MembersFrom(typeof(_NodeDescriptor))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    [Guid("D52FD6BE-64C8-4F81-802C-18F1AE4E3EB7")]
    [CLSCompliant(true)]
    [ComVisible(true)]
    public partial class AENodeDescriptor :
        NodeDescriptor,
        _AENodeDescriptor,
        ICloneable
    {
        #region Public Class Constants

        /// <summary>
        /// Default value for the QualifiedName property.
        /// </summary>
        public const string DefaultQualifiedName = default(string);

        /// <summary>
        /// Special value for the QualifiedName property that specifies the root of the address space.
        /// </summary>
        public const string RootQualifiedName = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public AENodeDescriptor()
        {
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public AENodeDescriptor([NotNull] AENodeDescriptor nodeDescriptor)
            : base(nodeDescriptor)
        {
            // A null source throws ArgumentNullException naming the parameter.
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, nameof(nodeDescriptor));
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public AENodeDescriptor([NotNull] string qualifiedName)
            : base(qualifiedName)
        {
            // A null name throws ArgumentNullException. Use the two-argument constructor when the
            // name is unknown.
            Contract.Requires<ArgumentNullException>(qualifiedName != null, nameof(qualifiedName));
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <remarks>
        /// If the specified <paramref name="qualifiedName"/> is not available and the <paramref name="browsePath"/> is
        /// available, the connected server will be asked for the qualified name of the node. This makes it possible to
        /// identify nodes on some servers that do not support the qualified names as the node identifiers.
        /// </remarks>
        public AENodeDescriptor([CanBeNull] string qualifiedName, [CanBeNull] BrowsePath browsePath)
            : base(qualifiedName, browsePath)
        {
        }

        /// <summary>
        /// This constructor is used by the formatter when a [Serializable] instance is
        /// deserialized. The context is passed on to the base unused here.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        // ReSharper disable once UnusedParameter.Local
        protected AENodeDescriptor([NotNull] System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // A null info throws ArgumentNullException naming the parameter.
            Contract.Requires<ArgumentNullException>(info != null, nameof(info));
        }

        #endregion

        #region Public Class Properties

        /// <summary>
        /// Returns an object representing the root of the address space.
        /// </summary>
        [NotNull]
        public static AENodeDescriptor Root
        {
            get
            {
                Contract.Ensures(Contract.Result<AENodeDescriptor>() != null);
                // Each call builds a new instance, so a caller that changes the returned
                // descriptor does not affect later callers. The root pairs the empty qualified
                // name with the root browse path.
                return new AENodeDescriptor { QualifiedName = RootQualifiedName, BrowsePath = BrowsePath.Root };
            }
        }

        #endregion

        #region Public Class Methods

        /// <summary>
        ///   Two values are equal if their string representations are equal, or if they are both
        ///   null references. 
        /// </summary>
        public static bool operator ==([CanBeNull] AENodeDescriptor left, [CanBeNull] AENodeDescriptor right)
        {
            // This resolves to the static object.Equals. Two nulls give true, one null gives
            // false, and otherwise left.Equals(object) decides. Using == here would call this
            // operator again and never end.
            return Equals(left, right);
        }

        /// <summary>
        ///   Two values are unequal if their string representations are unequal, or if one of them is
        ///   a null reference and the other one is not.
        /// </summary>
        public static bool operator !=([CanBeNull] AENodeDescriptor left, [CanBeNull] AENodeDescriptor right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Creates a descriptor based on the specified node element.
        /// </summary>
        /// <param name="nodeElement">Node element to create the descriptor from.</param>
        [CanBeNull]
        public static implicit operator AENodeDescriptor([CanBeNull] AENodeElement nodeElement)
        {
            // Implicit, so an AENodeElement can be passed wherever a descriptor is expected. A
            // null element converts to null.
            return FromAENodeElement(nodeElement);
        }

        /// <summary>
        /// Creates a descriptor based on the specified qualified name.
        /// </summary>
        /// <param name="qualifiedName">Qualified name.</param>
        [CanBeNull]
        public static implicit operator AENodeDescriptor([CanBeNull] string qualifiedName)
        {
            // Implicit, so a plain string can be passed as a descriptor. Null stays null.
            return FromString(qualifiedName);
        }

        /// <summary>
        /// Creates a descriptor based on the specified node element.
        /// </summary>
        /// <param name="nodeElement">Node element to create the descriptor from.</param>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static AENodeDescriptor FromAENodeElement([CanBeNull] AENodeElement nodeElement)
        {
            // Null gives null, so converting a null element yields no descriptor rather than one
            // with an unknown name.
            if (nodeElement != null)
                return new AENodeDescriptor(nodeElement);
            else
                return null;
        }

        /// <summary>
        /// Creates a descriptor based on the specified qualified name.
        /// </summary>
        /// <param name="qualifiedName">Qualified name.</param>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static AENodeDescriptor FromString([CanBeNull] string qualifiedName)
        {
            // Null gives null. An empty string gives a descriptor with the root qualified name,
            // but no browse path is set here, unlike Root.
            if (qualifiedName != null)
                return new AENodeDescriptor(qualifiedName);
            else
                return null;
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// Qualified, platform-independent, hierarchical branch name, delimited by a separator character.
        /// </summary>
        [DefaultValue(DefaultQualifiedName)]
        [PropertyBehavior(true)]
        [Description("Contains OPC qualified name (empty string for the root, null reference if unknown).")]
        [RefreshProperties(RefreshProperties.All)]
        public string QualifiedName
        {
            // QualifiedName is only another name for the inherited NodeId. Null means unknown, and
            // the empty string (RootQualifiedName) means the root.
            get { return NodeId; }
            set { NodeId = value; }
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Answers the question of whether the current instance is equal to the specified
        /// <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The object to compare with the current instance.</param>
        /// <returns>
        /// <b>true</b> if the specified <paramref name="obj"/> is equal to the current instance;
        /// otherwise <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An exact runtime type match is required, so an instance of a derived type never
            // equals an AENodeDescriptor with the same data. This keeps Equals symmetric between
            // the two types.
            if (obj.GetType() != GetType())
                return false;
            // The cast makes overload resolution pick the protected Equals(AENodeDescriptor), so
            // this does not call itself again.
            return Equals((AENodeDescriptor)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>Hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            // Equality is delegated wholly to the base, so hashing must be too. Equal descriptors
            // then always hash alike.
            return base.GetHashCode();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Both clone routes, ICloneable and the COM interface, go through the private Clone, so
        /// they produce the same kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            object result = Clone();
            return result;
        }

        #endregion

        #region _AENodeDescriptor Members

        /// <summary>
        /// This is the COM-facing clone. It is typed as AENodeDescriptor so COM clients need no
        /// cast.
        /// </summary>
        [NotNull]
        AENodeDescriptor _AENodeDescriptor.Clone()
        {
            Contract.Ensures(Contract.Result<AENodeDescriptor>() != null);
            AENodeDescriptor result = Clone();
            return result;
        }        

        /// <summary>
        /// String that is suitable for displaying the descriptor to the user.
        /// </summary>
        [NotNull]
        [Description("String that is suitable for displaying the descriptor to the user.")]
        string _AENodeDescriptor.DisplayString
        {
            get
            {
                // This is never null, so COM clients can show the result without checking it.
                Contract.Ensures(Contract.Result<string>() != null);
                string result = ToString();
                return result;
            }
        }

        bool _AENodeDescriptor.Match([NotNull] object other)
        {
            Contract.Requires<ArgumentNullException>(other != null, nameof(other));
            // The cast throws InvalidCastException when other is not an AENodeDescriptor or a
            // derived type.
            bool result = Match((AENodeDescriptor)other);
            return result;
        }

        #endregion

        #region Protected Instance Methods

        /// <summary>
        /// Answers the question whether the current instance is equal to the argument passed into the
        /// <paramref name="other"/> parameter.
        /// </summary>
        /// <param name="other">AENodeDescriptor object to compare with the current instance.</param>
        /// <returns>
        /// <b>true</b> if the current instance is equal to the <paramref name="other"/> parameter;
        /// <b>false</b> otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected bool Equals([NotNull] AENodeDescriptor other)
        {
            Contract.Requires<ArgumentNullException>(other != null, nameof(other));
            // Whether two descriptors are equal is decided entirely by the base class.
            bool result = base.Equals(other);
            return result;
        }

        [NotNull]
        protected override string GetNodeIdArgumentName()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Gives the name under which this class exposes NodeId, "QualifiedName".
            string result = nameof(QualifiedName);
            return result;
        }

        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        [Description("Creates a new object that is a copy of the current instance.")]
        [NotNull]
        private AENodeDescriptor Clone()
        {
            Contract.Ensures(Contract.Result<AENodeDescriptor>() != null);
            // The copy is made through the copy constructor, so it is always a distinct instance
            // of exactly this type.
            AENodeDescriptor result = new AENodeDescriptor(this);
            return result;
        }
        #endregion

        #region IReflect Members

        /// <summary>
        /// The COM interface declares its own GetType. This returns the runtime type, the same as
        /// Object.GetType.
        /// </summary>
        Type _AENodeDescriptor.GetType()
        {
            return base.GetType();
        }

        #endregion
    }

    #endregion

}
