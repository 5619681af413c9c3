namespace BriviNex.BaseLib.Data
{
    /// <summary>
    /// Coarse status of a value or of the result of an operation.
    /// </summary>
    /// <remarks>
    /// There are four distinct statuses: <see cref="Unknown"/>, <see cref="Normal"/>, <see cref="Warning"/> and
    /// <see cref="Error"/>. The other members name the same statuses in the words of data quality
    /// (<see cref="Good"/>, <see cref="Uncertain"/>, <see cref="Bad"/>) and of operation outcome
    /// (<see cref="Succeeded"/>, <see cref="Failed"/>).
    /// </remarks>
    public enum StatusInfo
    {
        /// <summary>
        /// The status is not known.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The status is normal.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// The status calls for attention.
        /// </summary>
        Warning = 2,

        /// <summary>
        /// The status is an error.
        /// </summary>
        Error = 3,

        /// <summary>
        /// Good quality; the same as <see cref="Normal"/>.
        /// </summary>
        Good = Normal,

        /// <summary>
        /// Uncertain quality; the same as <see cref="Warning"/>.
        /// </summary>
        Uncertain = Warning,

        /// <summary>
        /// Bad quality; the same as <see cref="Error"/>.
        /// </summary>
        Bad = Error,

        /// <summary>
        /// The operation succeeded; the same as <see cref="Normal"/>.
        /// </summary>
        Succeeded = Normal,

        /// <summary>
        /// The operation failed; the same as <see cref="Error"/>.
        /// </summary>
        Failed = Error,
    }
}
