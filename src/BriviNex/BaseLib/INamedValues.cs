using System.Collections.Generic;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// A table of named values: finds the name of a value, and the value of a name.
    /// </summary>
    public interface INamedValues
    {
        /// <summary>
        /// The names in the table.
        /// </summary>
        [NotNull]
        IEnumerable<string> Names { get; }

        /// <summary>
        /// Finds the name of a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="name">The name found, or null.</param>
        /// <returns><c>true</c> if the value has a name.</returns>
        bool TryGetName([CanBeNull] object value, out string name);

        /// <summary>
        /// Finds the value of a name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value found, or null.</param>
        /// <returns><c>true</c> if the name is in the table.</returns>
        bool TryGetValue([CanBeNull] string name, out object value);
    }
}
