using System.Collections.Generic;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.Generic.Utilities
{
	/// <summary>
	/// Creation of sequences.
	/// </summary>
	public static class EnumerableUtilities
	{
		/// <summary>
		/// Returns a sequence of one element.
		/// </summary>
		/// <typeparam name="T">The type of the element.</typeparam>
		/// <param name="element">The element.</param>
		/// <returns>The sequence that consists of <paramref name="element"/>.</returns>
		[NotNull]
		public static IEnumerable<T> One<T>(T element)
		{
			Contract.Ensures(Contract.Result<IEnumerable<T>>() != null);

			return new[] { element };
		}
	}
}
