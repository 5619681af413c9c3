using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="string"/>.
	/// </summary>
	public static class StringExtension
	{
		/// <summary>
		/// Determines whether the string is empty.
		/// </summary>
		/// <param name="value">The string.</param>
		/// <returns><c>true</c> if the string has no characters; otherwise, <c>false</c>.</returns>
		public static bool IsEmpty([NotNull] this string value)
		{
			Contract.Requires<ArgumentNullException>(value != null, "value");

			return value.Length == 0;
		}
	}
}
