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
/// The Status bit field (Quality and Substatus) of OPC quality.
/// </summary>
/// <remarks>
/// Each value is the six-bit field made of bits 2..7 of the quality word: the QualityChoice in its
/// upper two bits and the substatus in its lower four bits.
/// </remarks>
[CLSCompliant(true)]
[ComVisible(true)]
[Designable]
[Description("The Status bit field (Quality and Substatus) of OPC quality.")]
[Guid("B4EE3B25-3EEA-427C-94BF-BCE878AD9E21")]
public enum DAStatusChoice
{
    /// <summary>
    /// Each value is the matching DAQualities value shifted right by 2. For example, LastKnown 0x14
    /// &gt;&gt; 2 = 0x05.
    /// </summary>
    [Description("Bad, non-specific. The value is not useful for reasons not known.")]
    BadNonspecific = 0x00,

    [Description("Bad, configuration error. There is some server specific problem with the configuration.")]
    ConfigurationError = 0x01,

    [Description("Bad, not connected. The input is required to be logically connected to something but is not.")]
    NotConnected = 0x02,

    [Description("Bad, device failure. A device failure has been detected.")]
    DeviceFailure = 0x03,

    [Description("Bad, sensor failure. A sensor failure has been detected.")]
    SensorFailure = 0x04,

    [Description("Bad, last known value. Communications have failed, the last known value is available.")]
    LastKnown = 0x05,

    [Description("Bad, communication failure. Communications have failed and there is no last known value.")]
    CommunicationFailure = 0x06,

    [Description("Bad, out of service. The block is off scan or otherwise locked.")]
    OutOfService = 0x07,

    [Description("Bad, waiting for initial data. The server has not yet received an initial value.")]
    WaitingForInitialData = 0x08,

    /// <summary>
    /// 0x10 is QualityChoice 1 (Uncertain) &lt;&lt; 4, with substatus 0.
    /// </summary>
    [Description("Uncertain, non-specific. There is no specific reason why the value is uncertain.")]
    UncertainNonspecific = 0x10,

    [Description("Uncertain, last usable value. Whatever was writing this value has stopped doing so.")]
    LastUsable = 0x11,

    /// <summary>
    /// 0x14 = 0x10 | 4. Substatus 2 and 3 of Uncertain have no constant here.
    /// </summary>
    [Description("Uncertain, sensor not accurate. The value is at a sensor limit or the sensor is out of calibration.")]
    SensorNotAccurate = 0x14,

    [Description("Uncertain, engineering units exceeded. The value is outside of the range defined for it.")]
    EUExceeded = 0x15,

    [Description("Uncertain, sub-normal. The value is derived from multiple sources with fewer than required good sources.")]
    SubNormal = 0x16,

    /// <summary>
    /// 0x30 is QualityChoice 3 (Good) &lt;&lt; 4; shifting right by 4 gives the DAQualityChoice
    /// value.
    /// </summary>
    [Description("Good, non-specific. The value is good.")]
    GoodNonspecific = 0x30,

    /// <summary>
    /// 0x36 = 0x30 | 6; shifted left by 2 it becomes DAQualities 0xD8.
    /// </summary>
    [Description("Good, local override. The value has been overridden.")]
    LocalOverride = 0x36,
}

#endregion

}
