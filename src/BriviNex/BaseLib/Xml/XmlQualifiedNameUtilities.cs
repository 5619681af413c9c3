using System;
using System.Diagnostics.Contracts;
using System.Xml;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Xml
{
    /// <summary>
    /// Helpers for <see cref="XmlQualifiedName"/>.
    /// </summary>
    public static class XmlQualifiedNameUtilities
    {
        /// <summary>
        /// Parses a string made by <see cref="XmlQualifiedName.ToString()"/> ("namespace:name", or just "name").
        /// </summary>
        /// <param name="s">The string to parse.</param>
        /// <param name="defaultNamespace">The namespace of a name written without one.</param>
        /// <returns>The qualified name.</returns>
        [NotNull]
        public static XmlQualifiedName Parse([NotNull] string s, [NotNull] string defaultNamespace)
        {
            Contract.Requires<ArgumentNullException>(s != null, "s");
            Contract.Requires<ArgumentNullException>(defaultNamespace != null, "defaultNamespace");

            // A local name cannot contain a colon, so the last colon separates the namespace (which may contain
            // colons itself, e.g. a URI) from the name.
            int index = s.LastIndexOf(':');
            if (index < 0)
                return new XmlQualifiedName(s, defaultNamespace);
            return new XmlQualifiedName(s.Substring(index + 1), s.Substring(0, index));
        }
    }
}
