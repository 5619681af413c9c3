namespace BriviNex.EasyOpc.DataAccess
{

#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM Enum Definition

/// <summary>
/// Contains pre-defined constants of DAQuality internal values: the standard OPC quality words.
/// </summary>
/// <remarks>
/// Each value is the whole OPC quality word: the QualityChoice field in bits 6..7, the substatus in
/// bits 2..5 and the Limit field in bits 0..1 (zero here, i.e. LimitOk).
/// </remarks>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("Contains pre-defined constants of DAQuality internal values.")]
[Guid("E360A7F3-9241-485A-B11F-89DF3428B260")]
public enum DAQualities
{
    /// <summary>
    /// Zero is also the default of the enum, so an unset DAQualities reads as BadNonspecific.
    /// </summary>
    [Description("Bad, non-specific. The value is not useful for reasons not known.")]
    BadNonspecific = 0x00,

    /// <summary>
    /// 0x04 is substatus 1 shifted left by 2 (1 &lt;&lt; 2), with QualityChoice 0 (Bad) in bits
    /// 6..7.
    /// </summary>
    [Description("Bad, configuration error. There is some server specific problem with the configuration.")]
    ConfigurationError = 0x04,

    [Description("Bad, not connected. The input is required to be logically connected to something but is not.")]
    NotConnected = 0x08,

    [Description("Bad, device failure. A device failure has been detected.")]
    DeviceFailure = 0x0C,

    [Description("Bad, sensor failure. A sensor failure has been detected.")]
    SensorFailure = 0x10,

    [Description("Bad, last known value. Communications have failed, the last known value is available.")]
    LastKnown = 0x14,

    [Description("Bad, communication failure. Communications have failed and there is no last known value.")]
    CommunicationFailure = 0x18,

    [Description("Bad, out of service. The block is off scan or otherwise locked.")]
    OutOfService = 0x1C,

    /// <summary>
    /// 0x20 is substatus 8 &lt;&lt; 2, the highest Bad substatus named here.
    /// </summary>
    [Description("Bad, waiting for initial data. The server has not yet received an initial value.")]
    WaitingForInitialData = 0x20,

    /// <summary>
    /// 0x40 is QualityChoice 1 (Uncertain) &lt;&lt; 6, with substatus 0.
    /// </summary>
    [Description("Uncertain, non-specific. There is no specific reason why the value is uncertain.")]
    UncertainNonspecific = 0x40,

    [Description("Uncertain, last usable value. Whatever was writing this value has stopped doing so.")]
    LastUsable = 0x44,

    /// <summary>
    /// 0x50 = 0x40 | (4 &lt;&lt; 2); no constants exist here for Uncertain substatus 2 and 3 (0x48,
    /// 0x4C).
    /// </summary>
    [Description("Uncertain, sensor not accurate. The value is at a sensor limit or the sensor is out of calibration.")]
    SensorNotAccurate = 0x50,

    [Description("Uncertain, engineering units exceeded. The value is outside of the range defined for it.")]
    EUExceeded = 0x54,

    [Description("Uncertain, sub-normal. The value is derived from multiple sources with fewer than required good sources.")]
    SubNormal = 0x58,

    /// <summary>
    /// 0xC0 is QualityChoice 3 (Good) &lt;&lt; 6. Each value here equals the matching
    /// DAStatusChoice value shifted left by 2.
    /// </summary>
    [Description("Good, non-specific. The value is good.")]
    GoodNonspecific = 0xC0,

    /// <summary>
    /// 0xD8 = 0xC0 | (6 &lt;&lt; 2), i.e. DAStatusChoice 0x36 &lt;&lt; 2.
    /// </summary>
    [Description("Good, local override. The value has been overridden.")]
    LocalOverride = 0xD8,
}

#endregion

}
