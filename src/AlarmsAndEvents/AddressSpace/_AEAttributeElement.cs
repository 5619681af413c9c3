/*
 * Declares the COM-visible interface for reading and writing one event attribute's details: an
 * integer AttributeId, a Description text and a VarType DataType. The first group of members
 * re-declares DisplayString, ToString, Equals, GetHashCode and GetType. A COM client sees only
 * interface members, so this is how it reaches them. The second group holds the attribute data
 * itself.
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

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    /// <summary>
    /// The Guid fixes the COM identity of this interface, and changing it breaks clients built
    /// against the current one. A leading underscore in a public name falls outside CLS rules, so
    /// the type is flagged as not CLS-compliant.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains information gathered about an OPC event attribute.")]
    [Guid("E7A357CA-667F-4D1F-8A25-D0D148567E29")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [MembersFrom(typeof(_Info))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
    public interface _AEAttributeElement
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member, so a COM client that uses the
            // object where a plain value is expected gets this string.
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

        int AttributeId
        {
            [Description("Attribute ID.")]
            get;
            set;
        }

        [NotNull]
        string Description
        {
            [Description("Text name or description for the event attribute.")]
            get;
            // The setter accepts null, but the getter is annotated never to return null, so an
            // implementation has to turn a null assignment into a non-null result.
            [CanBeNull]
            set;
        }

        /// <summary>
        /// Null is declared an invalid DataType and is paired with ArgumentNullException.
        /// </summary>
        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        VarType DataType
        {
            [Description("Data type of the event attribute (a VARTYPE).")]
            get;
            set;
        }
    }
}
