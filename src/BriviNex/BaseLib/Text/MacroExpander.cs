using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Text;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Text
{
    /// <summary>
    /// Expands macro references in text.
    /// </summary>
    /// <remarks>
    /// A macro reference is written "$(Name)"; "$$" stands for a single "$". Macro names are case-sensitive.
    /// A "$" that begins neither form is kept as it is.
    /// </remarks>
    public class MacroExpander
    {
        [NotNull] private readonly Dictionary<string, string> _macros = new Dictionary<string, string>();

        /// <summary>
        /// Defines a macro, or replaces its value.
        /// </summary>
        /// <param name="name">The name of the macro.</param>
        /// <param name="value">The text that references to the macro expand to.</param>
        public void DefineMacro([NotNull] string name, [NotNull] string value)
        {
            Contract.Requires<ArgumentNullException>(name != null, "name");
            Contract.Requires<ArgumentNullException>(value != null, "value");
            _macros[name] = value;
        }

        /// <summary>
        /// Expands the macro references in a string. References to undefined macros are left as they are, and
        /// reported.
        /// </summary>
        /// <param name="input">The string to expand.</param>
        /// <param name="undefinedMacros">Receives the names of the referenced macros that are not defined, each once,
        /// in order of first reference.</param>
        /// <returns>The expanded string.</returns>
        [NotNull]
        public string ExpandString([NotNull] string input, [NotNull] out IEnumerable<string> undefinedMacros)
        {
            Contract.Requires<ArgumentNullException>(input != null, "input");

            var undefinedList = new List<string>();
            var result = new StringBuilder(input.Length);
            int index = 0;
            while (index < input.Length)
            {
                char c = input[index];
                if ((c == '$') && (index + 1 < input.Length))
                {
                    if (input[index + 1] == '$')
                    {
                        result.Append('$');
                        index += 2;
                        continue;
                    }
                    if (input[index + 1] == '(')
                    {
                        int end = input.IndexOf(')', index + 2);
                        if (end >= 0)
                        {
                            string name = input.Substring(index + 2, end - index - 2);
                            string value;
                            if (_macros.TryGetValue(name, out value))
                                result.Append(value);
                            else
                            {
                                result.Append(input, index, end - index + 1);
                                if (!undefinedList.Contains(name))
                                    undefinedList.Add(name);
                            }
                            index = end + 1;
                            continue;
                        }
                    }
                }
                result.Append(c);
                index++;
            }

            undefinedMacros = undefinedList.AsReadOnly();
            return result.ToString();
        }
    }
}
