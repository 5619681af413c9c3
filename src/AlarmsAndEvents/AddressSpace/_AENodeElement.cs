/*
 * Declares the COM-visible interface for one node in an event server's area space, which is either
 * an area or a source. It holds naming data in Name, QualifiedName and BrowsePath, and flags in
 * HasChildren, IsArea, IsSource and IsRoot that a browsing client reads before browsing further.
 * IsRoot is the only one of these flags without a setter. Unlike the attribute, category and
 * condition element interfaces, it has no MembersFrom attribute.
 */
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

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    /// <summary>
    /// The Guid fixes the COM identity, and the leading underscore in the name is why the interface
    /// is flagged as not CLS-compliant.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains information gathered about an OPC node (area or source in OPC event server's area space).")]
    [Guid("E0E7FA5B-2DAE-47B1-8053-08E2D2544EE1")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
    public interface _AENodeElement
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member, the value a COM client gets when it
            // reads the object as a value.
            [Description("The display string for the current object.")]
            get;
        }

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
            // BrowsePath and QualifiedName may be null per their annotations, while Name is
            // annotated never to be null.
            [Description("Specifies the browse path for the OPC node.")]
            get;
            set;
        }

        bool HasChildren
        {
            // HasChildren tells a client whether browsing below this node is worthwhile, as the
            // existing description states.
            [Description("The element has children and can be used for a subsequent browse.")]
            get;
            set;
        }

        bool IsArea
        {
            [Description("The node is an event area (a \"folder\" the can contain other nodes).")]
            get;
            // IsArea and IsSource are separate settable flags, and nothing in this interface ties
            // them together, so a caller that sets one has to keep the other consistent.
            set;
        }

        bool IsRoot
        {
            // IsRoot can only be read, so a COM client cannot mark a node as the root through this
            // interface.
            [Description("Determines whether this element describes a root of the address space.")]
            get;
        }

        bool IsSource
        {
            [Description("The node is an event source that can provide OPC events.")]
            get;
            set;
        }

        [NotNull]
        string Name
        {
            [Description("Short user friendly portion of the namespace pointing to the element.")]
            get;
            // Null may be assigned, but the getter is annotated never to return null, so an
            // implementation has to map null to a non-null name.
            [CanBeNull]
            set;
        }

        [CanBeNull]
        string QualifiedName
        {
            [Description("The fully qualified name for this area or source.")]
            get;
            set;
        }
    }
}
