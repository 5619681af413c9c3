using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.Generic.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="IEnumerable{T}"/>.
	/// </summary>
	public static class IEnumerableExtension
	{
		/// <summary>
		/// Performs an action on each element of the sequence, in order.
		/// </summary>
		/// <typeparam name="T">The type of the elements.</typeparam>
		/// <param name="source">The sequence.</param>
		/// <param name="action">The action.</param>
		public static void ForEach<T>([NotNull] this IEnumerable<T> source, [NotNull] Action<T> action)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");
			Contract.Requires<ArgumentNullException>(action != null, "action");

			foreach (T element in source)
				action(element);
		}

		/// <summary>
		/// Computes a hash code from the hash codes of the elements (a null element counts as 0). Sequences with equal
		/// elements have equal hash codes.
		/// </summary>
		/// <typeparam name="T">The type of the elements.</typeparam>
		/// <param name="source">The sequence.</param>
		/// <returns>The exclusive or of the hash codes of the elements.</returns>
		public static int HashCodeOfElements<T>([NotNull] this IEnumerable<T> source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			int result = 0;
			foreach (T element in source)
				result ^= (element == null) ? 0 : element.GetHashCode();
			return result;
		}

		/// <summary>
		/// Finds the index of the first element that matches a predicate.
		/// </summary>
		/// <typeparam name="T">The type of the elements.</typeparam>
		/// <param name="source">The sequence.</param>
		/// <param name="predicate">The predicate.</param>
		/// <returns>The index of the first matching element, or the number of elements if none matches.</returns>
		public static int FindIndexOrCount<T>([NotNull] this IEnumerable<T> source, [NotNull] Func<T, bool> predicate)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");
			Contract.Requires<ArgumentNullException>(predicate != null, "predicate");
			Contract.Ensures(Contract.Result<int>() >= 0);

			int index = 0;
			foreach (T element in source)
			{
				if (predicate(element))
					break;
				index++;
			}
			return index;
		}
	}
}
