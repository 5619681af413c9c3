using JetBrains.Annotations;

namespace BriviNex.BaseLib.Utilities
{
    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Determines whether a string is not null and not empty.
        /// </summary>
        /// <param name="value">The string, or null.</param>
        /// <returns><c>true</c> if the string has at least one character.</returns>
        [ContractAnnotation("null => false")]
        public static bool IsNonNullAndEmpty([CanBeNull] this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
