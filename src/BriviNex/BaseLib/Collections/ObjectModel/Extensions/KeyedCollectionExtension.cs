using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.ObjectModel.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="KeyedCollection{TKey,TItem}"/>.
	/// </summary>
	public static class KeyedCollectionExtension
	{
		/// <summary>
		/// Gets the item with the given key, if the collection contains one.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TItem">The type of the items.</typeparam>
		/// <param name="collection">The collection.</param>
		/// <param name="key">The key.</param>
		/// <param name="item">The item with the key, or the default value if there is none.</param>
		/// <returns><c>true</c> if the collection contains an item with the key; otherwise, <c>false</c>.</returns>
		public static bool TryGetValue<TKey, TItem>([NotNull] this KeyedCollection<TKey, TItem> collection, [NotNull] TKey key,
			out TItem item)
		{
			Contract.Requires<ArgumentNullException>(collection != null, "collection");
			Contract.Requires<ArgumentNullException>(key != null, "key");

			if (collection.Contains(key))
			{
				item = collection[key];
				return true;
			}
			item = default(TItem);
			return false;
		}
	}
}
