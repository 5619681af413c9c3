/*
 * Declares the COM-visible dual interface for an OPC Data Access quality, the state attached to an
 * item's value. The quality is reachable as a whole through InternalValue, NumericalValue and
 * StandardName. It is also reachable in parts through the QualityChoice, Status and Limit bit
 * fields and the Good, Bad and Uncertain tests on the quality choice. QualityChoiceBitField has no
 * setter here, so clients change it through other writable members such as SetQualityAndSubStatus.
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
    /// Represents the quality state for an item's data value.
    /// </summary>
    // E26981AB-A692-4CBB-8B3D-604DCB78875F
    [
        CLSCompliant(false),
        Description("Represents the quality state for an item's data value."),
        ComVisible(true),
        Guid("E26981AB-A692-4CBB-8B3D-604DCB78875F"), // DataAccess._DAQuality
        InterfaceKind(ComInterfaceKind.DualClass),
        InterfaceType(ComInterfaceType.InterfaceIsDual),
        MembersFrom(typeof(BriviNex.BaseLib._Info))
    ]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    public interface _DAQuality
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
        /// DispId 0 makes DisplayString the default member for late-bound automation callers.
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
        /// InvalidValue pairs unk with ArgumentException for StandardName. The setter takes null,
        /// although the getter is marked never to return null.
        /// </summary>
        [InvalidValue("unk", typeof(System.ArgumentException))]
        [NotNull]
        string StandardName
        {
            [Description("A symbolic name of the current DAQuality if it has a standard name. Empty otherwise.")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAQuality")]
            get;
            [CanBeNull]
            set;
        }

        /// <summary>
        /// CarriesValue is a read-only test kept apart from IsGood, IsBad and IsUncertain, so it is
        /// checked on its own.
        /// </summary>
        bool CarriesValue
        {
            [Description("Determines whether a valid data value is carried with this quality.")]
            get;
        }

        /// <summary>
        /// InternalValue and NumericalValue are both writable, so the whole quality can be replaced
        /// either as a DAQualities member or as an int.
        /// </summary>
        DAQualities InternalValue
        {
            [Description("The numerical (integer) value of the quality.")]
            get;
            set;
        }

        /// <summary>
        /// IsBad, IsGood and IsUncertain have getters only; each reports on the QualityChoice
        /// field, so their results follow any change to it.
        /// </summary>
        bool IsBad
        {
            [Description("Determines whether the Quality (QualityChoice) is Bad.")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
            get;
        }

        bool IsGood
        {
            [Description("Determines whether the Quality (QualityChoice) is Good.")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
            get;
        }

        bool IsUncertain
        {
            [Description("Determines whether the Quality (QualityChoice) is Uncertain.")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
            get;
        }

        /// <summary>
        /// The Limit bit field is writable on its own, apart from the QualityChoice and Status
        /// fields.
        /// </summary>
        DALimitChoice LimitBitField
        {
            [Description("Gets the Limit bit field.")]
            get;
            set;
        }

        int NumericalValue
        {
            [Description("The numerical (integer) value of the quality.")]
            get;
            set;
        }

        DAQualityChoice QualityChoiceBitField
        {
            [Description("Gets the QualityChoice bit field.")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
            get;
        }

        /// <summary>
        /// By its description, the Status bit field covers both the quality choice and the
        /// substatus. Setting it can therefore also change QualityChoiceBitField and the IsGood,
        /// IsBad and IsUncertain results.
        /// </summary>
        DAStatusChoice StatusBitField
        {
            [Description("Gets the Status bit field (Quality and Substatus).")]
            [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_Substatus")]
            get;
            set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The quality choice and substatus are passed together in one call, with subStatus typed
        /// as short.
        /// </summary>
        [Description("Modifies the QualityChoice and Substatus bit fields.")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_Substatus")]
        void SetQualityAndSubStatus(DAQualityChoice qualityChoice, short subStatus);

        #endregion
    }
}
