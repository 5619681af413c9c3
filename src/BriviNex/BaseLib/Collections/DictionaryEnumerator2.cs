using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections
{
	/// <summary>
	/// An enumerator over the entries of a dictionary that COM clients can use: each entry is given as an array of two
	/// elements, the key and the value, instead of a <see cref="DictionaryEntry"/> structure.
	/// </summary>
	public class DictionaryEnumerator2 : IEnumerator
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly IDictionaryEnumerator _dictionaryEnumerator;

		/// <summary>
		/// Initializes a new instance that wraps a dictionary enumerator.
		/// </summary>
		/// <param name="dictionaryEnumerator">The dictionary enumerator.</param>
		public DictionaryEnumerator2([NotNull] IDictionaryEnumerator dictionaryEnumerator)
		{
			Contract.Requires<ArgumentNullException>(dictionaryEnumerator != null, "dictionaryEnumerator");

			_dictionaryEnumerator = dictionaryEnumerator;
		}

		/// <summary>
		/// Gets the current entry, as an array of two elements: the key and the value.
		/// </summary>
		public object Current
		{
			get
			{
				DictionaryEntry entry = _dictionaryEnumerator.Entry;
				return new[] { entry.Key, entry.Value };
			}
		}

		/// <summary>
		/// Advances to the next entry.
		/// </summary>
		/// <returns><c>true</c> if there is a next entry; <c>false</c> at the end of the dictionary.</returns>
		public bool MoveNext()
		{
			return _dictionaryEnumerator.MoveNext();
		}

		/// <summary>
		/// Sets the enumerator to its initial position, before the first entry.
		/// </summary>
		public void Reset()
		{
			_dictionaryEnumerator.Reset();
		}
	}
}
