using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Utilities
{
    /// <summary>
    /// Helpers for URIs.
    /// </summary>
    public static class UriUtilities
    {
        /// <summary>
        /// Returns the canonical form of a URI scheme: without surrounding white space or a trailing colon, and in
        /// lower case (schemes are case-insensitive).
        /// </summary>
        /// <param name="scheme">The scheme.</param>
        /// <returns>The canonical scheme.</returns>
        [NotNull]
        public static string CanonicalizeScheme([NotNull] string scheme)
        {
            Contract.Requires<ArgumentNullException>(scheme != null, "scheme");
            string result = scheme.Trim();
            if (result.EndsWith(":", StringComparison.Ordinal))
                result = result.Substring(0, result.Length - 1);
            return result.ToLowerInvariant();
        }
    }
}
