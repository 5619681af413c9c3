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

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
    /// <summary>
    /// COM dual interface describing one OPC property found by browsing. The class is exposed to COM
    /// only through this interface.
    /// </summary>
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Description("Contains information gathered about an OPC property.")]
    [Guid("A27BFAD3-0A18-4D6C-9D8D-A385C0F5D703")]
    [InterfaceKind(ComInterfaceKind.CDual)]
    [MembersFrom(typeof(_Info))]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    public interface _DAPropertyElement
    {
        // Standard members

        [DispId(0)]
        [CanBeNull]
        string DisplayString
        {
            // DispId 0 makes DisplayString the default member for late-bound COM clients.
            [Description("The display string for the current object.")]
            get;
        }

        /// <summary>
        /// The Object members are declared again because COM clients reach the class only through
        /// this interface.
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

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        VarType DataType
        {
            // Never null: per the InvalidValue attribute, setting null raises
            // ArgumentNullException rather than being replaced with a default.
            [Description("Data type of the property value (a VARTYPE).")]
            get;
            set;
        }

        [NotNull]
        string Description
        {
            // The getter never returns null even though the setter accepts null.
            [Description("Text description of the property.")]
            get;
            [CanBeNull]
            set;
        }

        [NotNull]
        string ItemId
        {
            // The getter is NotNull while the setter takes null, like Description; the class
            // invariant requires the backing field to be non-null.
            [Description("Contains the ItemId for the property, if the property can be accessed as an OPC item.")]
            get;
            [CanBeNull]
            set;
        }

        [NotNull]
        string ItemPath
        {
            // Same null rule as ItemId; the invariant also requires this backing field to be
            // non-null.
            [Description("Contains the ItemPath for the property, if the property can be accessed as an OPC item.")]
            get;
            [CanBeNull]
            set;
        }

        [NotNull]
        string Name
        {
            // No setter; per its description the name follows PropertyId, so change PropertyId
            // instead.
            [Description("The name of the property, derived from its property Id.")]
            get;
        }

        [NotNull]
        [InvalidValue(null, typeof(ArgumentNullException))]
        DAPropertyId PropertyId
        {
            // Like DataType, a null value is rejected with ArgumentNullException.
            [Description("The Property Id that applies to this data element.")]
            get;
            set;
        }

        [NotNull]
        string QualifiedNameString
        {
            // The setter takes null but the getter never returns it; the invariant requires the
            // qualified-name field to be non-null.
            [Description("The qualified name of the property, in string form.")]
            get;
            [CanBeNull]
            set;
        }
    }
}
