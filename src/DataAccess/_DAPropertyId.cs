/*
 * Declares the COM-visible dual interface for an OPC property identifier. It exposes the
 * identifier as an enumerated InternalValue, an integer NumericalValue and a StandardName string.
 * It also offers name and type lookups that take a server CLSID string. InterfaceType with
 * InterfaceIsDual makes the interface callable both through its vtable and through IDispatch.
 */
namespace BriviNex.EasyOpc.DataAccess
{
    #region

    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using JetBrains.Annotations;
    using BriviNex.BaseLib;
    using BriviNex.BaseLib.Annotations;
    using BriviNex.BaseLib.Testing;

    #endregion


    /// <summary>
    /// The identifying number assigned by the OPC server to the property.
    /// </summary>
    // 84E3053B-C20C-41FC-BDC5-676DC30453F9
    [
        CLSCompliant(false),
        Description("The identifying number assigned by the OPC server to the property."),
        ComVisible(true),
        Guid("84E3053B-C20C-41FC-BDC5-676DC30453F9"), // DataAccess._DAPropertyId
        InterfaceKind(ComInterfaceKind.DualClass),
        InterfaceType(ComInterfaceType.InterfaceIsDual),
        MembersFrom(typeof(BriviNex.BaseLib._Info))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public interface _DAPropertyId
    {
        // --- Object Type-Specific Members ---

        #region Object Type

        [CanBeNull]
        [Description("Returns a string that represents the current object.")]
        string ToString();

        /// <summary>
        /// Equals and the other System.Object members are declared again so that COM clients can
        /// reach them through this interface.
        /// </summary>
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
        /// DispId 0 makes DisplayString the default member for late-bound callers.
        /// </summary>
        [DispId(0), CanBeNull]
        string DisplayString
        {
            [Description("The display string for the current object.")]
            get;
        }

        #endregion

        #region Properties

        /// <summary>
        /// InvalidValue pairs the string unk with ArgumentException for this property. The setter
        /// accepts null while the getter is marked never to return null.
        /// </summary>
        [InvalidValue("unk", typeof(System.ArgumentException))]
        [NotNull]
        string StandardName
        {
            [Description("A symbolic name of the current DAPropertyId if it has a standard name. Empty otherwise.")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAPropertyId")]
            get;
            [CanBeNull]
            set;
        }

        /// <summary>
        /// InternalValue and NumericalValue both have setters, so the identifier can be assigned
        /// either as a DAPropertyIds member or as a plain int.
        /// </summary>
        DAPropertyIds InternalValue
        {
            [Description("The internal (enumerated) value of the property Id.")]
            get;
            set;
        }

        bool IsNull
        {
            [Description("Determines whether the property Id is null.")]
            get;
        }

        int NumericalValue
        {
            [Description("The numerical (integer) value of the property Id.")]
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// serverClsidString may be null, and the result is never null. An unknown property gives
        /// an empty string, so callers should test for empty rather than null.
        /// </summary>
        [Description("Returns a string identifier of the property, for pre-defined properties. An empty string is returned if the property is not known.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        [NotNull]
        string GetName([CanBeNull] string serverClsidString);

        /// <summary>
        /// GetPropertyType also takes a nullable CLSID string and is marked never to return null,
        /// so callers need no null check on the returned Type.
        /// </summary>
        [Description("Determines a type of this OPC property.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        [NotNull]
        System.Type GetPropertyType([CanBeNull] string serverClsidString);

        #endregion
    }
}
