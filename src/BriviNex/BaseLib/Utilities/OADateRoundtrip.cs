using System;

namespace BriviNex.BaseLib.Utilities
{
    /// <summary>
    /// Passes <see cref="DateTime"/> values to and from COM (OLE Automation DATE) so that a value read through COM
    /// and written back arrives unchanged.
    /// </summary>
    /// <remarks>
    /// COM has no date-time kind, and the DATE form of <see cref="DateTime.MinValue"/> is 0, which comes back as
    /// 30 December 1899.
    /// </remarks>
    public static class OADateRoundtrip
    {
        /// <summary>
        /// The <see cref="DateTime"/> that a DATE of 0 converts to.
        /// </summary>
        private static readonly DateTime OADateZero = new DateTime(1899, 12, 30);

        /// <summary>
        /// Prepares a value for being given to COM.
        /// </summary>
        /// <param name="value">The .NET value.</param>
        /// <returns>The value for COM.</returns>
        public static DateTime Give(DateTime value)
        {
            // DateTime.MinValue is marshaled as DATE 0; Take maps that back.
            if (value == DateTime.MinValue)
                return OADateZero;
            return value;
        }

        /// <summary>
        /// Takes a value that comes from COM, and gives it the kind expected by the .NET side.
        /// </summary>
        /// <param name="value">The value from COM.</param>
        /// <param name="kind">The kind that the .NET side expects.</param>
        /// <returns>The .NET value.</returns>
        public static DateTime Take(DateTime value, DateTimeKind kind)
        {
            if (value == OADateZero)
                return DateTime.SpecifyKind(DateTime.MinValue, kind);
            return DateTime.SpecifyKind(value, kind);
        }
    }
}
