using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Formatting
{
    /// <summary>
    /// Formats objects of type <typeparamref name="T"/> by a format string with sections and tags.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A format consists of one or more sections separated by ";" (write "\;" for a literal semicolon). A derived
    /// class selects the section to use for a given object (<see cref="SelectSection"/>).
    /// </para>
    /// <para>
    /// In a section, the conventions of <see cref="String.Format(string, object)"/> apply, with the names of public
    /// properties of the object in place of argument numbers: e.g. "{Value:F3}, {Quality}, and
    /// {Timestamp:HH:mm:ss}". The text after ":" is the format of the property value; "{{" and "}}" stand for
    /// braces.
    /// </para>
    /// <para>
    /// A null or empty format formats the data members of the object (properties marked with
    /// <see cref="DataMemberAttribute"/>) in declaration order, separated by spaces.
    /// </para>
    /// </remarks>
    /// <typeparam name="T">The type of the objects formatted.</typeparam>
    public abstract class CommonFormatter<T>
        where T : class
    {
        /// <summary>
        /// Formats an object.
        /// </summary>
        /// <param name="format">The format, or null.</param>
        /// <param name="arg">The object to format; null gives an empty string.</param>
        /// <param name="formatProvider">The format provider, or null for the current culture.</param>
        /// <returns>The formatted string.</returns>
        [NotNull]
        public string Format([CanBeNull] string format, [CanBeNull] T arg, [CanBeNull] IFormatProvider formatProvider)
        {
            Contract.Ensures(Contract.Result<string>() != null);

            if (arg == null)
                return "";
            if (formatProvider == null)
                formatProvider = CultureInfo.CurrentCulture;
            if (String.IsNullOrEmpty(format))
                format = GetDefaultFormat();

            List<string> sections = SplitSections(format);
            int index = (sections.Count == 1) ? 0 : SelectSection(sections.Count, arg);
            if ((index < 0) || (index >= sections.Count))
                throw new InvalidOperationException("The selected format section does not exist.");
            return FormatSection(sections[index], arg, formatProvider);
        }

        /// <summary>
        /// Selects the format section to use for an object.
        /// </summary>
        /// <param name="count">The number of sections (at least 1).</param>
        /// <param name="arg">The object being formatted.</param>
        /// <returns>The index of the section, from 0 to <paramref name="count"/> - 1.</returns>
        protected abstract int SelectSection(int count, [NotNull] T arg);

        [NotNull]
        private static string GetDefaultFormat()
        {
            var stringBuilder = new StringBuilder();
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!Attribute.IsDefined(propertyInfo, typeof(DataMemberAttribute)))
                    continue;
                if (stringBuilder.Length != 0)
                    stringBuilder.Append(' ');
                stringBuilder.Append('{').Append(propertyInfo.Name).Append('}');
            }
            return stringBuilder.ToString();
        }

        [NotNull]
        private static List<string> SplitSections([NotNull] string format)
        {
            var result = new List<string>();
            var section = new StringBuilder();
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if ((c == '\\') && (i + 1 < format.Length) && (format[i + 1] == ';'))
                {
                    section.Append(';');
                    i++;
                }
                else if (c == ';')
                {
                    result.Add(section.ToString());
                    section.Length = 0;
                }
                else
                    section.Append(c);
            }
            result.Add(section.ToString());
            return result;
        }

        [NotNull]
        private static string FormatSection([NotNull] string section, [NotNull] T arg, [NotNull] IFormatProvider formatProvider)
        {
            var result = new StringBuilder();
            int i = 0;
            while (i < section.Length)
            {
                char c = section[i];
                if ((c == '{') || (c == '}'))
                {
                    if ((i + 1 < section.Length) && (section[i + 1] == c))
                    {
                        result.Append(c);
                        i += 2;
                        continue;
                    }
                    if (c == '}')
                        throw new FormatException("Unmatched \"}\" in the format.");

                    int end = section.IndexOf('}', i + 1);
                    if (end < 0)
                        throw new FormatException("Unmatched \"{\" in the format.");
                    string tag = section.Substring(i + 1, end - i - 1);
                    int colon = tag.IndexOf(':');
                    string name = ((colon < 0) ? tag : tag.Substring(0, colon)).Trim();
                    string valueFormat = (colon < 0) ? null : tag.Substring(colon + 1);
                    result.Append(FormatProperty(arg, name, valueFormat, formatProvider));
                    i = end + 1;
                    continue;
                }
                result.Append(c);
                i++;
            }
            return result.ToString();
        }

        [NotNull]
        private static string FormatProperty([NotNull] T arg, [NotNull] string name, [CanBeNull] string valueFormat,
            [NotNull] IFormatProvider formatProvider)
        {
            PropertyInfo propertyInfo = arg.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if ((propertyInfo == null) || !propertyInfo.CanRead || (propertyInfo.GetIndexParameters().Length != 0))
                throw new FormatException(String.Format(CultureInfo.CurrentCulture,
                    "The format refers to \"{0}\", which is not a property of {1}.", name, arg.GetType()));

            object value = propertyInfo.GetValue(arg, null);
            if (value == null)
                return "";
            var formattable = value as IFormattable;
            if (formattable != null)
                return formattable.ToString(valueFormat, formatProvider) ?? "";
            return value.ToString() ?? "";
        }
    }
}
