/*
 * Declares the COM-visible interface describing one event category. It holds an integer
 * CategoryId, a Description, the AEAttributeElementCollection of attributes the category's
 * notifications can carry and the AEConditionElementCollection of conditions it supports. A
 * category thus sits above two keyed collections, one keyed by attribute ID and one by condition
 * name. The standard object members are re-declared so that COM clients can call them through this
 * interface.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;

#endregion

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains information gathered about an OPC event category.")]
    [Guid("3306C0FE-3AEE-47F7-A6C3-2185787D9665")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [MembersFrom(typeof(_Info))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
    public interface _AECategoryElement
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member that COM clients get when they read
            // the object as a value.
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

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        AEAttributeElementCollection AttributeElements
        {
            // Both collection properties can be replaced whole through their setters, which the
            // suppressed CA2227 rule would otherwise flag. Null is declared invalid, paired with
            // ArgumentNullException, so a category with no entries holds an empty collection, not
            // null.
            [Description("Event attributes that the server can provide as part of an event notification within this event category.")]
            get;
            set;
        }

        int CategoryId
        {
            // CategoryId is the key under which this element is looked up in an
            // AECategoryElementCollection.
            [Description("Category ID.")]
            get;
            set;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        AEConditionElementCollection ConditionElements
        {
            [Description("Event conditions supported by this event category.")]
            get;
            set;
        }

        [NotNull]
        string Description
        {
            [Description("Text name or description for the event category.")]
            get;
            // Null may be assigned here, yet the getter is annotated never to return null, so an
            // implementation has to map a null assignment to a non-null value.
            [CanBeNull]
            set;
        }
    }
}
