namespace BriviNex.EasyOpc.DataAccess
{

#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM Enum Definition

/// <summary>
/// Contains pre-defined constants of DAPropertyId internal values: the OPC property identifiers.
/// </summary>
/// <remarks>
/// <see cref="Null"/> stands for "no property Id at all" (the default of <see cref="DAPropertyId"/>), while
/// <see cref="None"/> is the property Id 0.
/// </remarks>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("Contains pre-defined constants of DAPropertyId internal values.")]
[Guid("E7BFE4F7-88A4-4D5C-9AEA-AA4A710B2E7A")]
[SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAPropertyId")]
public enum DAPropertyIds : long
{
    /// <summary>
    /// -1 sits outside every property Id named here. The enum is backed by long, hence the CA1028
    /// suppression.
    /// </summary>
    [Description("No property Id.")]
    Null = -1,

    [Description("Property Id 0, which identifies no OPC property.")]
    None = 0,

    // OPC specific properties

    [Description("Item canonical data type.")]
    DataType = 1,

    /// <summary>
    /// Ids 1 to 8 describe the item itself. The gaps 9..99, 112..299, 314..599 and above 609 have
    /// no named constant here.
    /// </summary>
    [Description("Item value.")]
    Value = 2,

    [Description("Item quality.")]
    Quality = 3,

    [Description("Item timestamp.")]
    Timestamp = 4,

    /// <summary>
    /// Ids 1 to 8 are consecutive, so the constant for Id n in this group is simply n.
    /// </summary>
    [Description("Item access rights.")]
    AccessRights = 5,

    [Description("Server scan rate.")]
    ScanRate = 6,

    [Description("Item EU type.")]
    EUType = 7,

    [Description("Item EU info.")]
    EUInfo = 8,

    // Recommended properties

    [Description("EU units.")]
    EUUnits = 100,

    /// <summary>
    /// The recommended group runs from 100 (EUUnits) to 111 (ValuePrecision) with no gaps.
    /// </summary>
    [Description("Item description.")]
    Description = 101,

    [Description("High EU.")]
    HighEU = 102,

    [Description("Low EU.")]
    LowEU = 103,

    [Description("High instrument range.")]
    HighIR = 104,

    [Description("Low instrument range.")]
    LowIR = 105,

    [Description("Contact close label.")]
    CloseLabel = 106,

    [Description("Contact open label.")]
    OpenLabel = 107,

    [Description("Item time zone.")]
    TimeZone = 108,

    [Description("Minimum value.")]
    MinimumValue = 109,

    [Description("Maximum value.")]
    MaximumValue = 110,

    [Description("Value precision.")]
    ValuePrecision = 111,

    // Properties related to Alarms and Events

    [Description("Condition status.")]
    ConditionStatus = 300,

    /// <summary>
    /// The alarms and events group runs from 300 (ConditionStatus) to 313 (SoundFile).
    /// </summary>
    [Description("Alarm quick help.")]
    AlarmQuickHelp = 301,

    [Description("Alarm area list.")]
    AlarmAreaList = 302,

    [Description("Primary alarm area.")]
    PrimaryAlarmArea = 303,

    [Description("Condition logic.")]
    ConditionLogic = 304,

    [Description("Limit exceeded.")]
    LimitExceeded = 305,

    [Description("Deadband.")]
    Deadband = 306,

    [Description("HiHi limit.")]
    HighHighLimit = 307,

    [Description("Hi limit.")]
    HighLimit = 308,

    [Description("Lo limit.")]
    LowLimit = 309,

    [Description("LoLo limit.")]
    LowLowLimit = 310,

    [Description("Rate of change limit.")]
    ChangeRateLimit = 311,

    [Description("Deviation limit.")]
    DeviationLimit = 312,

    [Description("Sound file.")]
    SoundFile = 313,

    // Properties related to complex data

    [Description("Type system Id.")]
    TypeSystemId = 600,

    /// <summary>
    /// The complex data group runs from 600 (TypeSystemId) to 609 (DataFilterValue).
    /// </summary>
    [Description("Dictionary Id.")]
    DictionaryId = 601,

    [Description("Type Id.")]
    TypeId = 602,

    [Description("Dictionary.")]
    Dictionary = 603,

    [Description("Type description.")]
    TypeDescription = 604,

    [Description("Consistency window.")]
    ConsistencyWindow = 605,

    [Description("Write behavior.")]
    WriteBehavior = 606,

    [Description("Unconverted item Id.")]
    UnconvertedItemId = 607,

    [Description("Unfiltered item Id.")]
    UnfilteredItemId = 608,

    /// <summary>
    /// Highest named Id in this enum.
    /// </summary>
    [Description("Data filter value.")]
    DataFilterValue = 609,
}

#endregion

}
