using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.Generic.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="IDictionary{TKey,TValue}"/>.
	/// </summary>
	public static class IDictionaryExtension
	{
		/// <summary>
		/// Determines whether the dictionary contains the key; same as <see cref="IDictionary{TKey,TValue}.ContainsKey"/>,
		/// usable in contracts.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key.</param>
		/// <returns><c>true</c> if the dictionary contains the key; otherwise, <c>false</c>.</returns>
		public static bool ContainsKeyWithContract<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");

			return dictionary.ContainsKey(key);
		}

		/// <summary>
		/// Adds an element whose key is not yet in the dictionary.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key, which must not be in the dictionary.</param>
		/// <param name="value">The value.</param>
		public static void AddNew<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
		{
			Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");
			Contract.Requires<ArgumentException>(!dictionary.ContainsKey(key), "The key is already in the dictionary.");

			dictionary.Add(key, value);
		}

		/// <summary>
		/// Adds the elements of a sequence of key/value pairs to the dictionary.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="elements">The key/value pairs, whose keys must not be in the dictionary.</param>
		public static void AddRange<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary,
			[NotNull] IEnumerable<KeyValuePair<TKey, TValue>> elements)
		{
			Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");
			Contract.Requires<ArgumentNullException>(elements != null, "elements");

			foreach (KeyValuePair<TKey, TValue> element in elements)
				dictionary.Add(element.Key, element.Value);
		}

		/// <summary>
		/// Removes an element whose key is in the dictionary.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="key">The key, which must be in the dictionary.</param>
		public static void RemoveExisting<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");
			Contract.Requires<ArgumentException>(dictionary.ContainsKey(key), "The key is not in the dictionary.");

			dictionary.Remove(key);
		}

		/// <summary>
		/// Removes the elements whose keys are in a sequence; the keys must be in the dictionary.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="keys">The keys, each of which must be in the dictionary.</param>
		public static void RemoveExistingRange<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary,
			[NotNull] IEnumerable<TKey> keys)
		{
			Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");
			Contract.Requires<ArgumentNullException>(keys != null, "keys");

			foreach (TKey key in keys)
				dictionary.RemoveExisting(key);
		}

		/// <summary>
		/// Removes the elements whose keys are in a sequence; keys that are not in the dictionary are skipped.
		/// </summary>
		/// <typeparam name="TKey">The type of the keys.</typeparam>
		/// <typeparam name="TValue">The type of the values.</typeparam>
		/// <param name="dictionary">The dictionary.</param>
		/// <param name="keys">The keys.</param>
		public static void RemoveRange<TKey, TValue>([NotNull] this IDictionary<TKey, TValue> dictionary,
			[NotNull] IEnumerable<TKey> keys)
		{
			Contract.Requires<ArgumentNullException>(dictionary != null, "dictionary");
			Contract.Requires<ArgumentNullException>(keys != null, "keys");

			foreach (TKey key in keys)
				dictionary.Remove(key);
		}
	}
}
