/*
 * Declares the COM-visible interface holding the criteria that an event subscription uses to
 * narrow which notifications are reported. The criteria are event types, an inclusive severity
 * range, and arrays of category IDs, areas and sources. Each array can be given through its
 * object[] property setter or through a matching Set method that takes the array by reference.
 * EventTypes and the three arrays are declared non-null, with null paired with
 * ArgumentNullException, so a client leaves an array without entries by passing an empty one.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Testing;

#endregion

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /// <summary>
    /// The Guid fixes the COM identity, and the leading underscore is why the interface is flagged
    /// as not CLS-compliant. The MembersFrom attribute links it to _Info.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains the filtering criteria to be used for the event subscription.")]
    [Guid("B92E22F2-6DA2-4755-9842-3BE9F7139BF1")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [MembersFrom(typeof(_Info))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    public interface _AESubscriptionFilter
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member, returned when a COM client reads
            // the filter as a value.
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
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEEventType")]
        AEEventType EventTypes
        {
            [Description("An AEEventType value specifying which event types are of interest (essentially, a bit mask).")]
            get;
            // EventTypes is annotated non-null, and null is declared an invalid value paired with
            // ArgumentNullException.
            set;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        object[] Categories
        {
            // Categories holds category IDs but is typed object[], the same untyped array form
            // used by Areas and Sources.
            [Description("Array of event category IDs of interest.")]
            get;
            // The VB6 compatibility suppression sits on the setter only, since that is where a
            // client supplies the array.
            [SuppressMessage("BriviNex.Interoperability", "CX1424:VB6Compatibility", MessageId = "#0")]
            set;
        }

        int LowSeverity
        {
            // Both severity bounds are inclusive. Low 100 and High 500, for example, admit
            // severity 100, severity 500 and every value between them.
            [Description("Lowest severity of interest (inclusive).")]
            get;
            set;
        }

        int HighSeverity
        {
            // Nothing in this interface requires HighSeverity to be at least LowSeverity, so
            // callers have to keep the pair in order themselves.
            [Description("Highest severity of interest (inclusive).")]
            get;
            set;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        object[] Areas
        {
            // Areas is typed object[] and cannot be set to null. An empty array is the only way to
            // give no areas.
            [Description("Array of process area strings of interest - only events or conditions in these areas will be reported.")]
            get;
            [SuppressMessage("BriviNex.Interoperability", "CX1424:VB6Compatibility", MessageId = "#0")]
            set;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        object[] Sources
        {
            // Sources follows the same rules as Areas: object[], non-null, and null paired with
            // ArgumentNullException.
            [Description("Array of event sources of interest - only events from these sources will be reported.")]
            get;
            [SuppressMessage("BriviNex.Interoperability", "CX1424:VB6Compatibility", MessageId = "#0")]
            set;
        }

        /// <summary>
        /// SetCategories takes the array by ref, the by-reference form suppressed under CA1045. It
        /// pairs with the Categories setter under the same description.
        /// </summary>
        [Description("Array of event category IDs of interest.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        void SetCategories([NotNull] ref object[] categoryArray);

        /// <summary>
        /// SetAreas takes its array by ref under the same description as the Areas property, and
        /// its parameter is named nodeDescriptorArray.
        /// </summary>
        [Description("Array of process area strings of interest - only events or conditions in these areas will be reported.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        void SetAreas([NotNull] ref object[] nodeDescriptorArray);

        /// <summary>
        /// SetSources mirrors SetAreas, with a by-ref nodeDescriptorArray parameter and the same
        /// description as the Sources property.
        /// </summary>
        [Description("Array of event sources of interest - only events from these sources will be reported.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        void SetSources([NotNull] ref object[] nodeDescriptorArray);
    }
}
