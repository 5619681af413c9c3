using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.Generic.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="ICollection{T}"/>.
	/// </summary>
	public static class ICollectionExtension
	{
		/// <summary>
		/// Adds the elements of a sequence to the collection, in the order of the sequence.
		/// </summary>
		/// <typeparam name="T">The type of the elements.</typeparam>
		/// <param name="collection">The collection.</param>
		/// <param name="elements">The elements to add.</param>
		public static void AddRange<T>([NotNull] this ICollection<T> collection, [NotNull] IEnumerable<T> elements)
		{
			Contract.Requires<ArgumentNullException>(collection != null, "collection");
			Contract.Requires<ArgumentNullException>(elements != null, "elements");

			foreach (T element in elements)
				collection.Add(element);
		}
	}
}
