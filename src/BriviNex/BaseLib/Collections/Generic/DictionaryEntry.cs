using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.Generic
{
	/// <summary>
	/// A key and a value, as a class with settable members, so that serializers can handle it (unlike
	/// <see cref="KeyValuePair{TKey,TValue}"/>).
	/// </summary>
	/// <typeparam name="TKey">The type of the key.</typeparam>
	/// <typeparam name="TValue">The type of the value.</typeparam>
	[Serializable]
	public class DictionaryEntry<TKey, TValue>
	{
		/// <summary>
		/// Initializes a new instance with the default key and value.
		/// </summary>
		public DictionaryEntry()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given key and value.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		public DictionaryEntry(TKey key, TValue value)
		{
			Key = key;
			Value = value;
		}

		/// <summary>
		/// The key.
		/// </summary>
		public TKey Key { get; set; }

		/// <summary>
		/// The value.
		/// </summary>
		public TValue Value { get; set; }

		/// <summary>
		/// Converts a key/value pair to an entry.
		/// </summary>
		/// <param name="pair">The key/value pair.</param>
		/// <returns>A new entry with the key and value of the pair.</returns>
		[NotNull]
		public static explicit operator DictionaryEntry<TKey, TValue>(KeyValuePair<TKey, TValue> pair)
		{
			return new DictionaryEntry<TKey, TValue>(pair.Key, pair.Value);
		}
	}
}
