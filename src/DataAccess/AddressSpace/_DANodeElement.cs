#region Imports

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Browsing;

#endregion

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
    /// <summary>
    /// COM dual interface describing a branch or leaf node. The class is exposed to COM only through
    /// this interface.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains information gathered about an OPC node (branch or leaf in OPC-DA server's address space).")]
    [Guid("CAC652BD-073D-42EC-8743-FC66A5B7F047")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    public interface _DANodeElement
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member, so late-bound COM clients that use
            // the object as a plain value get this string.
            [Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// The Object members are declared again here because COM clients see the class only
        /// through this interface and could not reach them otherwise.
        /// </summary>
        [CanBeNull]
        [Description("Returns a string that represents the current object.")]
        string ToString();

        [Description("Determines whether the specified object is equal to the current object.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
        bool Equals([CanBeNull] Object obj);

        [Description("Returns a hash code for the current object.")]
        int GetHashCode();

        [CanBeNull]
        [Description("Gets the Type of the current instance.")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        Type GetType();

        // Specific members

        [CanBeNull]
        BrowsePath BrowsePath
        {
            // Settable, like the node flags below, so one element can be filled in after it is
            // created.
            [Description("Specifies the browse path for the OPC node.")]
            get;
            set;
        }

        /// <summary>
        /// HasChildren is a separate flag from IsBranch; this interface does not derive one from
        /// the other.
        /// </summary>
        bool HasChildren
        {
            [Description("The element has children and can be used for a subsequent browse.")]
            get;
            set;
        }

        bool IsBranch
        {
            [Description("The node is a branch (a \"folder\" that can contain other nodes).")]
            get;
            set;
        }

        /// <summary>
        /// Read-only here; COM clients cannot set whether a leaf is a hint.
        /// </summary>
        bool IsHint
        {
            [Description("This element is a \u201chint\u201d leaf versus being a valid item.")]
            get;
        }

        /// <summary>
        /// Per its description, IsItem means a leaf that is not a hint, so IsItem and IsHint are
        /// not both meant to be true; neither has a setter.
        /// </summary>
        bool IsItem
        {
            [Description("This element is an item, i.e. it is a leaf but not a hint.")]
            get;
        }

        /// <summary>
        /// IsLeaf and IsBranch are independent settable flags; nothing in this interface keeps them
        /// from both being true or both false.
        /// </summary>
        bool IsLeaf
        {
            [Description("The node is a leaf (an item or a hint).")]
            get;
            set;
        }

        /// <summary>
        /// Read-only; no member of this interface marks an element as the root.
        /// </summary>
        bool IsRoot
        {
            [Description("Determines whether this element describes a root of the address space.")]
            get;
        }

        /// <summary>
        /// Unlike Name, ItemId may be null in both directions.
        /// </summary>
        [CanBeNull]
        string ItemId
        {
            [Description("The unique identifier for this item.")]
            get;
            set;
        }

        [NotNull]
        string Name
        {
            // The getter never returns null even though the setter accepts null.
            [Description("Short user friendly portion of the namespace pointing to the element.")]
            get;
            [CanBeNull]
            set;
        }

        /// <summary>
        /// May be null in both directions; per its description it applies only to OPC-UA or OPC
        /// XML-DA servers.
        /// </summary>
        [CanBeNull]
        string NodePath
        {
            [Description("The node path of the element (for OPC-UA or OPC XML-DA servers).")]
            get;
            set;
        }
    }
}
