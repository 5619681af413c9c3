namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Xml.Serialization;
    using JetBrains.Annotations;
    using BriviNex.BaseLib.Annotations;
    using BriviNex.BaseLib.Browsing;
    using BriviNex.BaseLib.Collections.Generic.Extensions;
    using BriviNex.BaseLib.Diagnostics.Contracts;
    using BriviNex.BaseLib.Testing;
    using BriviNex.EasyOpc.DataAccess.AddressSpace;

    /// <summary>
    ///   Contains information gathered about an OPC node (area or source in OPC event server's area space).
    /// </summary>
    /// <remarks>
    /// <para>
    ///   You typically get objects of this type by browsing an OPC Event Server's area space using one of
    ///   BriviNex.EasyOpc components (e.g. the ExplorerDialog), or using the
    ///   <see cref="IEasyAlarmsAndEvents.BrowseChildNodes(BriviNex.BaseLib.Browsing.BrowsePath,System.Net.Sockets.AddressFamily)">BrowseChildNodes</see>
    ///   method.
    /// </para>
    /// </remarks>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AENodeElement))]
    [ComVisible(true), Guid("2FC5F0C9-31B0-47FD-A75B-A06DF93F3327")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Description("Contains information gathered about an OPC node (area or source in OPC event server's area space).")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AENodeElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [CLSCompliant(true)]
    [Designable]
    [Instances(typeof(AENodeElement))]
    public sealed partial class AENodeElement : NodeElement, _AENodeElement, ICloneable
    {
        /// <summary>
        ///   <see cref="IsArea">IsArea</see> property's default value (<c>false</c>).
        /// </summary>
        public const bool DefaultIsArea = false;

        /// <summary>
        ///   <see cref="IsBranch">IsBranch</see> property's default value (<c>false</c>).
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new const bool DefaultIsBranch = false;

        /// <summary>
        ///   <see cref="IsLeaf">IsLeaf</see> property's default value (<c>false</c>).
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new const bool DefaultIsLeaf = false;

        /// <summary>
        ///   <see cref="IsSource">IsSource</see> property's default value (<c>false</c>).
        /// </summary>
        public const bool DefaultIsSource = false;

        /// <summary>
        ///   <see cref="NodeId">NodeId</see> property's default value (null).
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new const string DefaultNodeId = null;

        /// <summary>
        ///   <see cref="QualifiedName">QualifiedName</see> property's default value.
        /// </summary>
        public const string DefaultQualifiedName = "";

        /// <summary>
        ///   Default constructor.
        /// </summary>
        public AENodeElement()
            : this("", null, "", false, false, false)
        {
        }

        /// <summary>
        ///   Constructor used to initialize all properties at the same time.
        /// </summary>
        /// <param name="name">
        ///   Value to initialize the <see cref="Name">Name</see> property with.
        /// </param>
        /// <param name="browsePath">
        ///   Value to initialize the <see cref="BrowsePath">BrowsePath</see> property with.
        /// </param>
        /// <param name="qualifiedName">
        ///   Value to initialize the <see cref="QualifiedName">QualifiedName</see> property with.
        /// </param>
        /// <param name="isArea">
        ///   Value to initialize the <see cref="IsArea">IsArea</see> property with.
        /// </param>
        /// <param name="isSource">
        ///   Value to initialize the <see cref="IsSource">IsSource</see> property with.
        /// </param>
        /// <param name="hasChildren">
        ///   Value to initialize the <see cref="HasChildren">HasChildren</see> property with.
        /// </param>
        public AENodeElement([NotNull] string name, [CanBeNull] BrowsePath browsePath, [CanBeNull] string qualifiedName,
            bool isArea, bool isSource, bool hasChildren)
            : base(name, browsePath, null, qualifiedName, isArea, isSource, hasChildren)
        {
            // An empty name is allowed. Null is refused with ArgumentNullException, matching the
            // rule on the Name setter.
            Contract.Requires<ArgumentNullException>(name != null, "value != null");
        }

        /// <summary>
        ///   Constructor to support serialization and cloning.
        /// </summary>
        /// <param name="info">
        ///   <see cref="SerializationInfo"/> object.
        /// </param>
        /// <param name="context">
        ///   <see cref="StreamingContext"/> object.
        /// </param>
        private AENodeElement([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Used by the formatter through reflection when an instance is deserialized. The class
            // is sealed, so the constructor can stay private.
            Contract.Requires<ArgumentNullException>(info != null, "value != null");
        }

        #region Particular Instances

        /// <summary>
        ///   A <see cref="AENodeElement"/> object that always represents the root element of the object hierarchy.
        /// </summary>
        /// <value>
        /// <para>
        ///   If you use this value to browse for child nodes, these will be the top-level children, i.e. the same
        ///   as what you'd get with the
        ///   <see cref="IEasyAlarmsAndEvents.BrowseChildNodes(System.Net.Sockets.AddressFamily)">BrowseChildNodes(addressFamily)</see>
        ///   method call.
        /// </para>
        /// </value>
        [NotNull]
        public static AENodeElement Root
        {
            get
            {
                // Callers may rely on Root never returning null.
                Contract.Ensures(Contract.Result<AENodeElement>() != null);
                // A fresh instance is built on every read, so callers may change the returned node
                // without affecting later reads. Two reads are equal under == but are never the
                // same reference.
                return new AENodeElement() { QualifiedName = "", BrowsePath = BrowsePath.Root, HasChildren = true, IsArea = true };
            }
        }

        #endregion

        /// <summary>
        ///   Equality operator.
        /// </summary>
        /// <param name="nodeElement1">
        ///   The first <see cref="AENodeElement" /> to compare, or null.
        /// </param>
        /// <param name="nodeElement2">
        ///   The second <see cref="AENodeElement" /> to compare, or null.
        /// </param>
        /// <returns>
        ///   True if the two objects are equal, otherwise false.
        /// </returns>
        public static bool operator ==([CanBeNull] AENodeElement nodeElement1, [CanBeNull] AENodeElement nodeElement2)
        {
            // ReferenceEquals is used so that this operator does not call itself. Two nulls, or
            // the same instance twice, compare equal.
            if (ReferenceEquals(nodeElement1, nodeElement2))
                return true;
            // Exactly one side is null at this point. Returning false avoids calling Equals on a
            // null reference.
            if (ReferenceEquals(nodeElement1, null) || ReferenceEquals(nodeElement2, null))
                return false;
            // Inside this class the call binds to the private Equals(AENodeElement) overload. The
            // object is already known to be non-null here, and base.Equals decides the result.
            return nodeElement1.Equals(nodeElement2);
        }

        /// <summary>
        ///   Inequality operator.
        /// </summary>
        /// <param name="nodeElement1">
        ///   The first <see cref="AENodeElement" /> to compare, or null.
        /// </param>
        /// <param name="nodeElement2">
        ///   The second <see cref="AENodeElement" /> to compare, or null.
        /// </param>
        /// <returns>
        ///   True if the two objects are not equal, otherwise false.
        /// </returns>
        public static bool operator !=([CanBeNull] AENodeElement nodeElement1, [CanBeNull] AENodeElement nodeElement2)
        {
            // Defined through == so that both operators always agree, including for null operands.
            return !(nodeElement1 == nodeElement2);
        }

        /// <summary>
        ///   Create list of AENodeElements out of list of names.
        /// </summary>
        /// <param name="browseNames">
        ///   The <see cref="IEnumerable{T}">IEnumerable</see> of names to create the path from.
        /// </param>
        /// <returns>
        ///   A <see cref="IEnumerable{AENodeElement}">IEnumerable</see>containing AENodeElements which contain
        ///   information about particular nodes in the browse path.
        /// </returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [NotNull]
        public static IEnumerable<AENodeElement> MakePathElements([NotNull] IEnumerable<string> browseNames)
        {
            // Forwards to the generic helper with AENodeElement as the type argument, so every
            // element returned has this type.
            Contract.Requires<ArgumentNullException>(browseNames != null, "value != null");
            Contract.Ensures(Contract.Result<IEnumerable<AENodeElement>>() != null);
            return
                MakePathElements<AENodeElement>(browseNames);
        }

        /// <summary>
        ///   Indicates whether the node is alarm/event area or source, or it is neither.
        /// </summary>
        /// <value>
        /// <para>
        ///   This property is superseded by <see cref="NodeElement.IsBranch">IsBranch</see> and
        ///   <see cref="AENodeElement.IsLeaf">IsLeaf</see> properties, which are preferred.
        /// </para>
        /// </value>
        [Category("Classification"), XmlIgnore]
        [Description("The node is an event area (a \"folder\" the can contain other nodes).")]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(false), ValidValue(true)]
        [DefaultValue(DefaultIsArea)]
        [PropertyBehavior(hasDifferentValue: true)]
        public bool IsArea
        {
            // IsArea is only another name for IsBranch, so both always report the same flag.
            // Nothing in this class clears IsSource when IsArea is set, so the two can both be
            // true.
            get { return IsBranch; }
            set { IsBranch = value; }
        }

        /// <summary>
        ///   Indicates whether the node can have children.
        /// </summary>
        /// <value>
        /// <para>
        ///   For OPC Event Server A&amp;E area space nodes, this property is the negative of
        ///   the <see cref="IsSource">IsSource</see> property, i.e. leaf nodes cannot have children.
        /// </para>
        /// </value>
        [XmlIgnore]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(false), ValidValue(true)]
        [PropertyBehavior(hasDifferentValue: true)]
        public new bool IsBranch
        {
            get { return base.IsBranch; }
            set { base.IsBranch = value; }
        }

        /// <summary>
        ///   Indicates (informatively) whether the node is leaf, that is, it cannot have children.
        /// </summary>
        /// <value>
        /// <para>
        ///   For OPC area browsing,  this property is the negative of the <see cref="IsArea">IsArea</see>
        ///   property, i.e. nodes that belong to "area" space cannot be leaves.
        /// </para>
        /// <para>
        ///   For OPC Event Server A&amp;E area space nodes, this property is the negative of
        ///   the <see cref="IsArea">IsArea</see> property, i.e. nodes that are leaves cannot be areas.
        /// </para>
        /// <para>
        ///   This is not an authoritative determiner to determine whether a node is an item. The
        ///   information about the node can be cached, or the OPC server may not implement the
        ///   interface that support the property correctly. Thus it is recommended that you determine
        ///   whether a node is leaf by enumerating child nodes of its parent and comparing the
        ///   node of interest with nodes that are leafs.
        /// </para>
        /// </value>
        [XmlIgnore]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(false), ValidValue(true)]
        [PropertyBehavior(hasDifferentValue: true)]
        public new bool IsLeaf
        {
            get { return base.IsLeaf; }
            set { base.IsLeaf = value; }
        }

        /// <summary>
        ///   Indicates whether the node is alarm/event source.
        /// </summary>
        /// <value>
        /// <para>
        ///   This property is superseded by <see cref="NodeElement.IsBranch">IsBranch</see> and
        ///   <see cref="AENodeElement.IsLeaf">IsLeaf</see> properties, which are preferred.
        /// </para>
        /// </value>
        [Category("Classification"), XmlIgnore]
        [Description("The node is an event source that can provide OPC events.")]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(false), ValidValue(true)]
        [DefaultValue(DefaultIsSource)]
        [PropertyBehavior(hasDifferentValue: true)]
        public bool IsSource
        {
            // IsSource is only another name for IsLeaf, as IsArea is for IsBranch.
            get { return IsLeaf; }
            set { IsLeaf = value; }
        }

        /// <summary>
        ///   The short, most local portion of the name (e.g. alarm and event area name).
        /// </summary>
        /// <value>
        /// <para>
        ///   The default value is the empty string ("").
        /// </para>
        /// <para>
        ///   This property is a std type String. <c>C#</c> language offers a convenient use of strings, e.g.
        ///   direct comparisons using '=='.
        /// </para>
        /// </value>
        /// <remarks>
        ///   This is the value of the OPC A&amp;E v1.x OPCBROWSENAME property.
        /// </remarks>
        [Description("Short user friendly portion of the namespace pointing to the element.")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [DefaultValue("")]
        [NotNull]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(hasDifferentValue: true)]
        public string Name
        {
            get
            {
                // The getter promises a non-null result, which holds only because the setter and
                // the constructors refuse null names.
                Contract.Ensures(Contract.Result<String>() != null);
                return base.Name;
            }
            set
            {
                // Null is rejected; an empty string is accepted and is the default value.
                Contract.Requires<ArgumentNullException>(value != null, "value != null");
                base.Name = value;
            }
        }

        /// <summary>
        ///   String representing the full path to the node.
        /// </summary>
        /// <value>
        /// <para>
        ///   The default value is null.
        /// </para>
        /// <para>
        ///   For OPC A&amp;E servers this contains the same information as <see cref="QualifiedName">QualifiedName</see>.
        /// </para>
        /// </value>
        [Browsable(false), XmlIgnore]
        [DefaultValue(DefaultNodeId),
         DataMember(EmitDefaultValue = false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ValidValue(null)]
        [CanBeNull]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(hasDifferentValue: true)]
        public string NodeId
        {
            get { return base.NodeId; }
            set { base.NodeId = value; }
        }

        /// <summary>
        ///   String that can be used to identify (retrieve) the node using <see cref="EasyDAClient" />.
        /// </summary>
        /// <value>
        /// <para>
        ///   The default value is null.
        /// </para>
        /// <para>
        ///   The property typically contains vendor specific information that clients can use to navigate the
        ///   OPC server's namespace;.
        /// </para>
        /// <para>
        ///   This is not compatible with <see cref="QualifiedName"/>.
        /// </para>
        /// </value>

        [Browsable(false), XmlIgnore]
        [DefaultValue(null),
         DataMember(EmitDefaultValue = false)]
        [ValidValue(null)]
        [CanBeNull]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(String))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(hasDifferentValue: true)]
        public string NodePath
        {
            get { return base.NodePath; }
            set { base.NodePath = value; }
        }

        /// <summary>
        ///   Fully qualified name for this area or source.
        /// </summary>
        /// <value>
        /// <para>
        ///   The default value is the empty string ("").
        /// </para>
        /// <para>
        ///   Depending on implementation, setting this property might or might not validate
        ///   the passed value. If the client passes an invalid value, it can subsequently fail on methods
        ///   that use this element, therefore deferring the error.
        /// </para>
        /// </value>
        /// <remarks>
        ///   This is the value of the OPC A&amp;E v1.x OPCQUALIFIEDNAME property.
        /// </remarks>
        [XmlIgnore]
        [DefaultValue(DefaultQualifiedName),
         DataMember(EmitDefaultValue = false)]
        [Description("The fully qualified name for this area or source.")]
        [ValidValue(null)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(BrowsePath))]
        [ValidValues("BriviNex.BaseLibFactory.Browsing.BrowsePathInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(hasDifferentValue: true)]
        public string QualifiedName
        {
            // QualifiedName has no storage of its own and reads and writes NodeId. Setting either
            // property changes the other, and both share one serialized value. Root assigns ""
            // here, which also sets NodeId to "".
            get { return NodeId; }
            set { NodeId = value; }
        }

        /// <summary>
        ///   Test whether this object is equal to the specified object.
        /// </summary>
        /// <param name="obj">
        ///   Object to compare with; can be null.
        /// </param>
        /// <returns>
        ///   True if the object are equal; otherwise false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public override bool Equals([CanBeNull] object obj)
        {
            // An exact type match is required, so a plain NodeElement carrying the same values is
            // never equal to an AENodeElement. This keeps the comparison symmetric.
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;

            var other = (AENodeElement) obj;
            // This binds to the typed private overload, not back to this method, so there is no
            // recursion.
            return Equals(other);
        }

        /// <summary>
        ///   Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable
        ///   for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        /// <returns>
        ///   A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is delegated to the base so that it stays consistent with Equals, which
            // also defers to the base. Change the two together.
            return base.GetHashCode();
        }

        #region ICloneable Members

        /// <summary>
        ///   Create a deep copy (clone) of the current object.
        /// </summary>
        /// <returns>
        ///   The newly created object.
        /// </returns>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            // Explicit ICloneable implementation. Its result is typed object and forwards to the
            // private Clone, which returns a new, independent AENodeElement.
            return Clone();
        }

        #endregion

        #region Serialization

        /// <summary>
        ///   Populate a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the element.
        /// </summary>
        /// <param name="info">
        ///   The System.Runtime.Serialization.SerializationInfo to populate with data.
        /// </param>
        /// <param name="context">
        ///   The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.
        /// </param>
        [SecurityCritical]
        [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");
            // All serialized state is written by the base, including the NodeId value that
            // QualifiedName shares.
            base.GetObjectData(info, context);
        }

        #endregion Serialization

        #region Internal COM Interface

        /// <summary>
        /// Read-only for COM; there is no setter to keep in step with ToString.
        /// </summary>
        string _AENodeElement.DisplayString
        {
            // The COM display text is exactly what ToString produces, so any change to ToString
            // also changes what COM clients show.
            get { return ToString(); }
        }

        string _AENodeElement.Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return Name;
            }
            // COM callers may pass null. The Name setter rejects null with ArgumentNullException,
            // so null is stored as the empty string instead.
            set { Name = value ?? ""; }
        }

        #endregion

        /// <summary>
        ///   Clone the element.
        /// </summary>
        /// <returns>
        ///   The newly created object.
        /// </returns>
        [NotNull]
        private AENodeElement Clone()
        {
            Contract.Ensures(Contract.Result<AENodeElement>() != null);
            // The copy is made through a constructor, so a clone never shares its identity with
            // this instance and compares equal to it through base.Equals.
            return new AENodeElement(this);
        }

        /// <summary>
        ///   Test whether this instance is equal to the specified <see cref="AENodeElement" />.
        /// </summary>
        /// <param name="other">
        ///   Object to compare with.
        /// </param>
        /// <returns>
        ///   True if the objects are equal; otherwise false.
        /// </returns>
        private bool Equals([NotNull] AENodeElement other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "value != null");
            return base.Equals(other);
        }

        /// <summary>
        /// GetType is not virtual, so this always reports the runtime type, which is AENodeElement
        /// because the class is sealed.
        /// </summary>
        Type _AENodeElement.GetType()
        {
            return base.GetType();
        }

        #region Invariant

        /// <summary>
        /// Chains to the base invariant so that the base class's conditions are also checked for
        /// this type.
        /// </summary>
        [ContractInvariantMethod]
        // ReSharper disable once InconsistentNaming
        protected override void __n0b645b34a53a190514324bd4()
        {
            base.__n0b645b34a53a190514324bd4();
        }

        #endregion Invariant
    }

    /// <summary>
    ///   A collection of node elements (<see cref="AENodeElement">AENodeElement</see>), keyed
    ///   by their names.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AENodeElementCollection))]
    [ComVisible(true), Guid("4FF6472F-CA4F-4D87-985B-A563DB230836")]
    [Description("A collection of node elements (AENodeElement), keyed by their names.")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AENodeElementCollectionInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AENodeElement")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    [Designable]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class AENodeElementCollection : KeyedCollection<string, AENodeElement>, _AENodeElementCollection
    {
        /// <summary>
        ///   Default constructor.
        /// </summary>
        public AENodeElementCollection()
        {
        }

        /// <summary>
        ///   Copy constructor.
        /// </summary>
        /// <param name="elements">
        ///   <see cref="IEnumerable{T}">IEnumerable</see> of elements to copy from.
        /// </param>
        public AENodeElementCollection([NotNull] IEnumerable<AENodeElement> elements)
        {
            Contract.Requires<ArgumentNullException>(elements != null, "value != null");
            // Every element is copied, so this collection never shares node instances with the
            // source sequence. Two elements with the same Name make Add throw ArgumentException,
            // leaving the items already copied in place.
            elements.ForEach(element => Add(new AENodeElement(element)));
        }

        /// <summary>
        ///   Equality operator.
        /// </summary>
        /// <param name="nodeElementCollection1">
        ///   The first <see cref="AENodeElementCollection" /> to compare, or null.
        /// </param>
        /// <param name="nodeElementCollection2">
        ///   The second <see cref="AENodeElementCollection" /> to compare, or null.
        /// </param>
        /// <returns>
        ///   True if the two objects are equal, otherwise false.
        /// </returns>
        public static bool operator ==([CanBeNull] AENodeElementCollection nodeElementCollection1, [CanBeNull] AENodeElementCollection nodeElementCollection2)
        {
            // Same rule as for single nodes: the same reference or two nulls are equal, and
            // ReferenceEquals avoids calling this operator recursively.
            if (ReferenceEquals(nodeElementCollection1, nodeElementCollection2))
                return true;
            // Exactly one side is null here, so Equals is never called on a null reference.
            if (ReferenceEquals(nodeElementCollection1, null) || ReferenceEquals(nodeElementCollection2, null))
                return false;
            return nodeElementCollection1.Equals(nodeElementCollection2);
        }

        /// <summary>
        ///   Inequality operator.
        /// </summary>
        /// <param name="nodeElementCollection1">
        ///   The first <see cref="AENodeElementCollection" /> to compare, or null.
        /// </param>
        /// <param name="nodeElementCollection2">
        ///   The second <see cref="AENodeElementCollection" /> to compare, or null.
        /// </param>
        /// <returns>
        ///   True if the two objects are not equal, otherwise false.
        /// </returns>
        public static bool operator !=([CanBeNull] AENodeElementCollection nodeElementCollection1, [CanBeNull] AENodeElementCollection nodeElementCollection2)
        {
            // Defined through == so the two operators cannot disagree.
            return !(nodeElementCollection1 == nodeElementCollection2);
        }

        /// <summary>
        ///   A collection containing the condition names (the keys for the condition elements in the dictionary).
        /// </summary>
        /// <value>
        ///   Collection of keys (condition names) of the condition elements in the dictionary, or
        ///   null if the dictionary was not created yet.
        /// </value>
        [Description("A collection of condition names that are keys to the condition elements in the dictionary.")]
        [DefaultValue(null), CanBeNull]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [XmlIgnore]
        public ICollection<string> Keys
        {
            // Dictionary stays null until the first Add, because the base KeyedCollection builds
            // its lookup table lazily. So a new, never-filled collection returns null here rather
            // than an empty key collection. Once items have been added and later removed, the
            // table remains and this returns an empty collection instead, so callers must handle
            // both.
            get { return ((Dictionary != null) ? Dictionary.Keys : null); }
        }

        /// <summary>
        ///   Test whether this object is equal to the specified object.
        /// </summary>
        /// <param name="obj">
        ///   Object to compare with; can be null.
        /// </param>
        /// <returns>
        ///   True if the object are equal; otherwise false.
        /// </returns>
        public override bool Equals([CanBeNull] object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;

            var other = (AENodeElementCollection) obj;

            // C# does not have default implementation for KeyedCollection
            return this.SequenceEqual(other);
        }

        /// <summary>
        ///   Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable
        ///   for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        /// <returns>
        ///   A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return this.HashCodeOfElements();
        }

        #region Internal COM Interface

        // COM indexer by name. Unlike the typed base indexer, it accepts a null key.
        AENodeElement _AENodeElementCollection.this[string key]
        {
            get
            {
                Contract.Ensures(Contract.Result<AENodeElement>() != null);
                // Null is mapped to "" because the KeyedCollection indexer throws
                // ArgumentNullException on a null key. A name that is not present throws
                // KeyNotFoundException, so a value that does come back is never null; that is what
                // the Assume relies on.
                var element = (this[key ?? ""]);
                Contract.Assume(element != null);
                return element;
            }
        }

        // Non-generic enumerator for COM, which cannot consume IEnumerator<T>. It walks the same
        // items in the same order as the generic one.
        IEnumerator _AENodeElementCollection.GetEnumerator()
        {
            Contract.Ensures(Contract.Result<IEnumerator>() != null);
            return GetEnumerator();
        }

        // Untyped entry point for COM callers, which cannot pass the generic element type
        // directly.
        void _AENodeElementCollection.Add(object item)
        {
            Contract.Requires<ArgumentNullException>(item != null, "value != null");
            // An argument that is not an AENodeElement fails the cast with InvalidCastException. A
            // name already in the collection makes the base Add throw ArgumentException.
            base.Add((AENodeElement) item);
        }

        bool _AENodeElementCollection.Contains(string key)
        {
            // The base Contains throws ArgumentNullException on a null key, so a COM null is
            // looked up as the empty name.
            return Contains(key ?? "");
        }

        bool _AENodeElementCollection.Remove(string key)
        {
            // Null is treated as the empty name, as in Contains. The method returns false, rather
            // than throwing, when no element has that name.
            return Remove(key ?? "");
        }

        #endregion

        #region KeyedCollection overrides

        /// <summary>
        ///   Get the key of the specified element in the collection. This method is needed for
        ///   <see cref="KeyedCollection{TKey,TElement}"/>.
        /// </summary>
        /// <param name="item">
        ///   The element in question.
        /// </param>
        /// <returns>
        ///   The key of the element.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [NotNull]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override string GetKeyForItem([NotNull] AENodeElement item)
        {
            NoContract.RequiresNotNull(item, "item");
            Contract.Ensures(Contract.Result<string>() != null);
            // The key is captured when an item is added. Renaming an element while it sits in the
            // collection does not move its dictionary entry, so lookups by the new name fail and
            // lookups by the old name still find it. Name is never null, and the empty string is a
            // valid key.
            return item.Name;
        }

        #endregion
    }
}
