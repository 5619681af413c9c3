/*
 * Declares the COM-visible dual interface for a value, timestamp and quality triple, the shape in
 * which item reads are returned. One timestamp is exposed twice, as UTC and as local time. The
 * value can be read, assigned through Value or SetValue, and inspected through HasValue, ValueType
 * and DisplayValue.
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
    /// Holds data value, timestamp and quality, abbreviated sometimes as VTQ. This is a common combination in OPC, e.g. returned when an OPC item is read.!
    /// </summary>
    // 53B4DCE5-41BE-4C9D-A55D-04BE52415A81
    [
        CLSCompliant(false),
        Description("Holds data value, timestamp and quality, abbreviated sometimes as VTQ. This is a common combination in OPC, e.g. returned when an OPC item is read.!"),
        ComVisible(true),
        Guid("53B4DCE5-41BE-4C9D-A55D-04BE52415A81"), // DataAccess._DAVtq
        InterfaceKind(ComInterfaceKind.DualClass),
        InterfaceType(ComInterfaceType.InterfaceIsDual),
        MembersFrom(typeof(BriviNex.BaseLib._Info))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public interface _DAVtq
    {
        // --- Object Type-Specific Members ---

        #region Object Type

        [CanBeNull]
        [Description("Returns a string that represents the current object.")]
        string ToString();

        /// <summary>
        /// The System.Object members are declared again so that COM clients can call them through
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

        bool HasValue
        {
            [Description("Returns whether the Value contains valid data.")]
            get;
        }

        /// <summary>
        /// Quality is marked NotNull and InvalidValue pairs null with ArgumentNullException, so
        /// clients should always assign a DAQuality object.
        /// </summary>
        [InvalidValue(null, typeof(System.ArgumentNullException))]
        [NotNull]
        DAQuality Quality
        {
            [Description("Gets or sets the quality.")]
            get;
            set;
        }

        /// <summary>
        /// Timestamp and TimestampLocal are both writable views of one time, so setting either
        /// changes what the other returns. For example, in a UTC+2 zone, 10:00 UTC reads as 12:00
        /// local.
        /// </summary>
        System.DateTime Timestamp
        {
            [Description("Gets or sets the timestamp. In UTC.")]
            get;
            set;
        }

        System.DateTime TimestampLocal
        {
            [Description("Gets or sets the timestamp. In local time.")]
            get;
            set;
        }

        /// <summary>
        /// Value may be null, in which case ValueType is null as well. HasValue reports separately
        /// whether the content is valid data.
        /// </summary>
        [CanBeNull]
        object Value
        {
            [Description("Gets or sets the data value.")]
            get;
            set;
        }

        [CanBeNull]
        System.Type ValueType
        {
            [Description("Returns the type of the Value, or null if there is no value.")]
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// DisplayValue is marked never to return null, so it yields a string even when Value is
        /// null.
        /// </summary>
        [Description("Formats the data value for display.")]
        [NotNull]
        string DisplayValue();

        /// <summary>
        /// SetValue takes a nullable object, as the Value setter does.
        /// </summary>
        [Description("Sets the data value.")]
        void SetValue([CanBeNull] object value);
        #endregion
    }
}
