/*
 * Declares the COM-visible dual interface for an OPC property descriptor, giving automation
 * clients its Property ID, a qualified name string and a copy operation. MembersFrom points at
 * BriviNex.BaseLib._Info rather than at a node descriptor. Unlike the node and item descriptors,
 * this interface has no ArgumentString, BrowsePath or Match members.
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
    using BriviNex.BaseLib.Testing;

    #endregion


    /// <summary>
    /// Contains information necessary to identify an OPC property, such as its Property Id.
    /// </summary>
    // 4087B12A-1625-41A7-A591-177422948084
    [
        CLSCompliant(false),
        Description("Contains information necessary to identify an OPC property, such as its Property Id."),
        ComVisible(true),
        Guid("4087B12A-1625-41A7-A591-177422948084"), // DataAccess._DAPropertyDescriptor
        InterfaceKind(ComInterfaceKind.DualClass),
        MembersFrom(typeof(BriviNex.BaseLib._Info))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualifiedName")]
    public interface _DAPropertyDescriptor
    {
        #region Object Type

        /// <summary>
        /// The System.Object members are repeated so that COM clients can call them through this
        /// interface.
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
        /// DispId 0 marks DisplayString as the default member for late-bound callers.
        /// </summary>
        [DispId(0), CanBeNull]
        string DisplayString
        {
            [Description("The display string for the current object.")]
            get;
        }

        #endregion

        #region Properties

        bool IsNull
        {
            [Description("Determines whether the property descriptor is null, i.e. specifies neither property ID.")]
            get;
        }

        /// <summary>
        /// PropertyId must not be null: the NotNull mark and the InvalidValue pairing of null with
        /// ArgumentNullException both say so.
        /// </summary>
        [InvalidValue(null, typeof(System.ArgumentNullException))]
        [NotNull]
        DAPropertyId PropertyId
        {
            [Description("The Property ID of the OPC property.")]
            get;
            set;
        }

        /// <summary>
        /// The setter takes null while the getter is marked never to return null, so reading back
        /// after assigning null does not give null.
        /// </summary>
        [NotNull]
        string QualifiedNameString
        {
            [Description("The string form of the qualified name for this property (used with OPC XML-DA).")]
            get;
            [CanBeNull]
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clone returns the concrete DAPropertyDescriptor type, so callers get a copy with
        /// settable members without casting.
        /// </summary>
        [Description("Creates a new object that is a copy of the current instance.")]
        [NotNull]
        DAPropertyDescriptor Clone();
        #endregion
}
}
