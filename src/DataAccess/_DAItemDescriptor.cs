/*
 * Declares the COM-visible dual interface through which automation clients reach an OPC item
 * descriptor. It repeats each member of _DANodeDescriptor, which MembersFrom names as the source
 * of its member list. It adds an access path and a requested data type, and its Clone yields
 * DAItemDescriptor. The fixed Guid is the identity COM clients bind to, so changing it breaks
 * clients built against it.
 */
namespace BriviNex.EasyOpc.DataAccess
{
    #region

    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using JetBrains.Annotations;
    using BriviNex.BaseLib.Annotations;
    using BriviNex.BaseLib.Browsing;
    using BriviNex.BaseLib.ComInterop;
    using BriviNex.BaseLib.Testing;

    #endregion


    /// <summary>
    /// Contains information necessary to identify an OPC item, such as its Item Id.
    /// </summary>
    // 734BE223-4ED7-4CAB-A443-015B0C521A44
    [
        CLSCompliant(false),
        Description("Contains information necessary to identify an OPC item, such as its Item Id."),
        ComVisible(true),
        Guid("734BE223-4ED7-4CAB-A443-015B0C521A44"), // DataAccess._DAItemDescriptor
        InterfaceKind(ComInterfaceKind.DualClass),
        MembersFrom(typeof(BriviNex.EasyOpc.DataAccess._DANodeDescriptor))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("BriviNex.Design", "CX1004:MembersFromMustBePresent", MessageId = "BriviNex.EasyOpc.DataAccess._DANodeDescriptor.Clone")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualifiedName")]
    public interface _DAItemDescriptor
    {
        #region Object Type

        /// <summary>
        /// The System.Object members are declared again so that COM clients, which see only
        /// interface members, can call them through this interface; CanBeNull tells analyzers the
        /// result may be null.
        /// </summary>
        [CanBeNull]
        [Description("Returns a string that represents the current object.")]
        string ToString();

        [Description("Determines whether the specified object is equal to the current object.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
        bool Equals([CanBeNull] object obj);

        [Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [CanBeNull]
        [Description("Gets the Type of the current instance.")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        System.Type GetType();

        #endregion

        #region Object Properties

        /// <summary>
        /// DispId 0 is the automation default member, so a late-bound client that reads the object
        /// without naming a member gets DisplayString.
        /// </summary>
        [DispId(0), CanBeNull]
        string DisplayString
        {
            [Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// NotNull is a contract for analysis, so callers may use the string without a null check.
        /// </summary>
        [NotNull]
        string ArgumentString
        {
            [Description("The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons.")]
            get;
        }

        #endregion

        #region Properties

        [CanBeNull]
        BrowsePath BrowsePath
        {
            [Description("Specifies the browse path for the OPC node.")]
            get;
            set;
        }

        bool IsNull
        {
            [Description("Determines whether the node descriptor is null, i.e. specifies neither node ID nor a browse path.")]
            get;
        }

        bool IsRoot
        {
            [Description("Determines whether this object describes a root of the address space.")]
            get;
        }

        /// <summary>
        /// NodeId has only a getter here, unlike ItemId, so COM clients cannot assign it through
        /// this interface. Empty and null carry different meanings, root versus unknown, so checks
        /// must tell them apart rather than treat both as missing.
        /// </summary>
        [CanBeNull]
        string NodeId
        {
            [Description("Contains node identifier (empty string for the root, null reference if unknown).")]
            get;
        }

        [CanBeNull]
        string NodePath
        {
            [Description("Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML.")]
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The parameter is typed object so automation clients can pass any descriptor; NotNull
        /// puts null outside the contract.
        /// </summary>
        [Description("Determines whether the node descriptor matches another node descriptor.")]
        bool Match([NotNull] object other);

        #endregion

        #region Type-Specific Members

        [CanBeNull]
        string ItemId
        {
            [Description("Contains OPC item identifier (empty string for the root, null reference if unknown).")]
            get;
            set;
        }

        /// <summary>
        /// The setter accepts null while the getter is marked never to return null, so a value read
        /// back after assigning null is not null.
        /// </summary>
        [NotNull]
        string AccessPath
        {
            [Description("Specifies the access path for the OPC item (rarely used).")]
            get;
            [CanBeNull]
            set;
        }

        /// <summary>
        /// InvalidValue pairs null with ArgumentNullException for this property, in line with the
        /// NotNull mark, so clients should not assign null.
        /// </summary>
        [InvalidValue(null, typeof(System.ArgumentNullException))]
        [NotNull]
        VarType RequestedDataType
        {
            [Description("Specifies the data type requested (use Empty for server's canonical data type).")]
            get;
            set;
        }

        /// <summary>
        /// Clone returns the concrete DAItemDescriptor class. That is why the suppression on the
        /// interface names _DANodeDescriptor.Clone, whose counterpart returns DANodeDescriptor
        /// instead.
        /// </summary>
        [Description("Creates a new object that is a copy of the current instance.")]
        [NotNull]
        DAItemDescriptor Clone();

        #endregion
    }
}
