using System.Runtime.InteropServices;
namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
///   Provides functions related to <see cref="DAQualities" />.
/// </summary>
[ComVisible(false)]
public static class DAQualitiesUtilities
{
    /// <summary>
    ///   Converts the specified integer value to a <see cref="DAQualities" /> value.
    ///   No validation is performed.
    /// </summary>
    /// <param name="value">
    ///   An integer value to convert.
    /// </param>
    /// <returns>
    ///   A <see cref="DAQualities" /> value.
    /// </returns>
    [global::System.Diagnostics.Contracts.ContractVerificationAttribute(false)]
    public static DAQualities FromInt32(int value)
    {
        // An unchecked cast: any int, including one that matches no named member, comes back as a
        // DAQualities value with the same number.
        return (DAQualities) value;
    }
}

/// <summary>
///   Provides functions related to <see cref="DAQualityChoice" />.
/// </summary>
[ComVisible(false)]
public static class DAQualityChoiceUtilities
{
    /// <summary>
    ///   Converts the specified integer value to a <see cref="DAQualityChoice" /> value.
    ///   No validation is performed.
    /// </summary>
    /// <param name="value">
    ///   An integer value to convert.
    /// </param>
    /// <returns>
    ///   A <see cref="DAQualityChoice" /> value.
    /// </returns>
    [global::System.Diagnostics.Contracts.ContractVerificationAttribute(false)]
    public static DAQualityChoice FromInt32(int value)
    {
        // Out-of-range input is not rejected; the result keeps the raw number, so callers that
        // need a defined choice must check it themselves.
        return (DAQualityChoice) value;
    }
}

/// <summary>
///   Provides functions related to <see cref="DAStatusChoice" />.
/// </summary>
[ComVisible(false)]
public static class DAStatusChoiceUtilities
{
    /// <summary>
    ///   Converts the specified integer value to a <see cref="DAStatusChoice" /> value.
    ///   No validation is performed.
    /// </summary>
    /// <param name="value">
    ///   An integer value to convert.
    /// </param>
    /// <returns>
    ///   A <see cref="DAStatusChoice" /> value.
    /// </returns>
    [global::System.Diagnostics.Contracts.ContractVerificationAttribute(false)]
    public static DAStatusChoice FromInt32(int value)
    {
        // Contract verification is turned off here, and the cast never throws for any int.
        return (DAStatusChoice) value;
    }
}

}
