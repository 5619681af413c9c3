using System;
using System.Collections;
using System.Globalization;
using System.Text;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Utilities
{
    /// <summary>
    /// Helpers for making strings.
    /// </summary>
    public static class StringUtilities
    {
        /// <summary>
        /// Formats a value for display: null as an empty string, an array as its elements in braces
        /// (e.g. "{1, 2, 3}"), and any other value by its culture-specific string form.
        /// </summary>
        /// <param name="value">The value, or null.</param>
        /// <returns>The display string.</returns>
        [NotNull]
        public static string FormatValue([CanBeNull] object value)
        {
            if (value == null)
                return "";
            if (value is string)
                return (string)value;

            var array = value as Array;
            if (array != null)
            {
                var stringBuilder = new StringBuilder("{");
                bool first = true;
                foreach (object element in (IEnumerable)array)
                {
                    if (!first)
                        stringBuilder.Append(", ");
                    stringBuilder.Append(FormatValue(element));
                    first = false;
                }
                stringBuilder.Append("}");
                return stringBuilder.ToString();
            }

            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
        }
    }
}
