/*
 * Declares the COM-visible interface for one event condition: its display Name and the names of
 * its subconditions. Subcondition names can be supplied through the object[] SubconditionNames
 * property, or through SetSubconditionNames, which takes a string array by reference. Both carry
 * the same description. Name is also the key by which AEConditionElementCollection finds this
 * element.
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
    /// <summary>
    /// The Guid fixes this interface's COM identity, and the leading underscore in its name is why
    /// it is flagged as not CLS-compliant.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains information gathered about an OPC event condition.")]
    [Guid("9C6200EA-AA60-4135-B5AE-28ECD4A9C630")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [MembersFrom(typeof(_Info))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
    public interface _AEConditionElement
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
        string Name
        {
            [Description("Condition name. This is the string to be used for display purposes.")]
            get;
            // The setter accepts null while the getter is annotated never to return null, so an
            // implementation has to turn null into a non-null name.
            [CanBeNull]
            set;
        }

        /// <summary>
        /// SubconditionNames is typed object[], not string[], and carries a VB6 compatibility
        /// suppression. Null is declared an invalid value, paired with ArgumentNullException.
        /// </summary>
        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [SuppressMessage("BriviNex.Interoperability", "CX1424:VB6Compatibility", MessageId = "#0")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        object[] SubconditionNames
        {
            [Description("An array of subcondition names.")]
            get;
            set;
        }

        /// <summary>
        /// This takes a string array by ref, the form that the suppressed VBScript compatibility
        /// rule concerns. It stands beside the object[] setter under the same description.
        /// </summary>
        [Description("An array of subcondition names.")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        [SuppressMessage("BriviNex.Interoperability", "CX1421:VBScriptCompatibility", MessageId = "#0")]
        void SetSubconditionNames([NotNull] ref string[] value);
    }
}
