/*
 * Declares the COM-visible dual interface for OPC read parameters, exposing the data source and
 * requested value age together with a standard name for a known combination. MembersFrom names
 * BriviNex.BaseLib._Parameters as the source of its member list. CopyTo lets a client transfer
 * these settings onto another object.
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

    #endregion


    /// <summary>
    /// Contains parameters for OPC read operations, such as the data source or value age.
    /// </summary>
    // 9678F21F-C8DF-4EF1-A3ED-375D35836D6F
    [
        CLSCompliant(false),
        Description("Contains parameters for OPC read operations, such as the data source or value age."),
        ComVisible(true),
        Guid("9678F21F-C8DF-4EF1-A3ED-375D35836D6F"), // DataAccess._DAReadParameters
        InterfaceKind(ComInterfaceKind.DualClass),
        MembersFrom(typeof(BriviNex.BaseLib._Parameters))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public interface _DAReadParameters
    {
        // --- Object Type-Specific Members ---

        #region Object Type

        [CanBeNull]
        [Description("Returns a string that represents the current object.")]
        string ToString();

        /// <summary>
        /// The System.Object members are declared again so that COM clients can reach them through
        /// this interface.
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
        /// The setter accepts null while the getter is marked never to return null; a combination
        /// without a standard name reads as empty.
        /// </summary>
        [NotNull]
        string StandardName
        {
            [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")]
            get;
            [CanBeNull]
            set;
        }

        DADataSource DataSource
        {
            [Description("The data source for OPC reads (from device, from OPC cache, or dynamically determined).")]
            get;
            set;
        }

        /// <summary>
        /// ValueAge is a plain int in milliseconds, so its largest value is Int32.MaxValue,
        /// 2147483647 ms, about 24.8 days.
        /// </summary>
        int ValueAge
        {
            [Description("Determines the age of value you would like to obtain (in milliseconds).")]
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// target is typed object so late-bound clients can pass any object; NotNull excludes null
        /// from the contract.
        /// </summary>
        [Description("Copies properties of this object to the given target object.")]
        void CopyTo([NotNull] object target);

        #endregion
    }
}
