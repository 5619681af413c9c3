/*
 * Declares the COM-visible dual interface that exposes an OPC Data Access node descriptor to
 * automation clients. MembersFrom names _NodeDescriptor as the source of its member list.
 * _DAItemDescriptor in turn names this interface and repeats each of its members, so the two lists
 * are kept alike member by member. The fixed Guid is the identity COM clients bind to.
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

    #endregion


    /// <summary>
    /// Contains information necessary to identify an OPC Data Access node, such as its Item Id.
    /// </summary>
    // 8F645250-0B1D-4AC9-9CCF-7109F2F7A0D1
    [
        CLSCompliant(false),
        Description("Contains information necessary to identify an OPC Data Access node, such as its Item Id."),
        ComVisible(true),
        Guid("8F645250-0B1D-4AC9-9CCF-7109F2F7A0D1"), // DataAccess._DANodeDescriptor
        InterfaceKind(ComInterfaceKind.DualClass),
        MembersFrom(typeof(_NodeDescriptor))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualifiedName")]
    public interface _DANodeDescriptor
    {
        #region Object Type

        /// <summary>
        /// These System.Object members are declared again so that COM clients, which see only
        /// interface members, can reach them.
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
        /// DispId 0 makes DisplayString the default member for late-bound automation callers.
        /// </summary>
        [DispId(0), CanBeNull]
        string DisplayString
        {
            [Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// ArgumentString is marked NotNull, so even a descriptor whose IsNull is true still
        /// returns a string rather than null.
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

        /// <summary>
        /// The root is signalled by an empty identifier and an unknown node by null. Callers
        /// testing for the root should therefore use IsRoot rather than compare the identifier with
        /// null.
        /// </summary>
        bool IsRoot
        {
            [Description("Determines whether this object describes a root of the address space.")]
            get;
        }

        [CanBeNull]
        string NodeId
        {
            [Description("Contains node identifier (empty string for the root, null reference if unknown).")]
            get;
        }

        /// <summary>
        /// Unlike NodeId, NodePath has a setter on this interface.
        /// </summary>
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
        /// The parameter is typed object so late-bound clients can pass any descriptor; NotNull
        /// excludes null from the contract.
        /// </summary>
        [Description("Determines whether the node descriptor matches another node descriptor.")]
        bool Match([NotNull] object other);
        
        #endregion

        #region Type-Specific Members

        // --- Properties ---

        [CanBeNull]
        string ItemId
        {
            // ItemId follows the same empty-for-root, null-for-unknown rule as NodeId. It is
            // settable here, whereas NodeId is read-only.
            [Description("Contains OPC item identifier (empty string for the root, null reference if unknown).")]
            get;
            set;
        }


        /// <summary>
        /// Clone returns the concrete DANodeDescriptor class, so the copy can be used without a
        /// cast.
        /// </summary>
        [Description("Creates a new object that is a copy of the current instance.")]
        [NotNull]
        DANodeDescriptor Clone();

        #endregion
    }
}
