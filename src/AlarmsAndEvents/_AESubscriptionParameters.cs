/*
 * Declares the COM-visible interface that bundles everything an event subscription is set up with:
 * an Active flag, an integer NotificationRate, an AESubscriptionFilter and an
 * AEAttributeSetDictionary choosing which attributes return with notifications for each category.
 * StandardName labels a parameter combination that has a standard name. CopyTo carries these
 * values over onto another object. The filter and dictionary are nested objects declared non-null,
 * so a client reaches filter criteria through Filter, not through members of this interface.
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

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// The MembersFrom attribute links this interface to _Parameters, where the element interfaces
    /// link to _Info.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains event subscription parameters, such as the active flag, notification rate, filter, and selection of returned attributes.")]
    [Guid("F6E3AE64-C2B4-479B-ACB3-EBAB4B348874")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [MembersFrom(typeof(_Parameters))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    public interface _AESubscriptionParameters
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member returned when a COM client reads the
            // object as a value.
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
        string StandardName
        {
            [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")]
            get;
            // Null may be assigned, but the getter is annotated never to return null, so an
            // implementation has to map null to a non-null name.
            [CanBeNull]
            set;
        }

        bool Active
        {
            [Description("Denotes active or inactive subscription.")]
            get;
            set;
        }

        int NotificationRate
        {
            [Description("Notification rate of the event subscription.")]
            get;
            set;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        AESubscriptionFilter Filter
        {
            // Filter can be replaced with a whole new AESubscriptionFilter. Null is declared
            // invalid and is paired with ArgumentNullException.
            [Description("Filtering criteria for the event subscription.")]
            get;
            set;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        AEAttributeSetDictionary ReturnedAttributesByCategory
        {
            // This dictionary can be replaced whole through its setter, which the suppressed
            // CA2227 rule would otherwise flag. Null is declared invalid, paired with
            // ArgumentNullException.
            [Description("Attributes to be returned with event notifications for each event category.")]
            get;
            set;
        }

        /// <summary>
        /// CopyTo takes a plain Object as its target and is annotated non-null, so passing null
        /// breaks the declared contract.
        /// </summary>
        [Description("Copies properties of this object to the given target object.")]
        void CopyTo([NotNull] Object target);
    }
}
