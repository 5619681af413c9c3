using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;

namespace BriviNex.BaseLib.Identification
{
	/// <summary>
	/// Issues cookies (identifying numbers) from the range <see cref="Offset"/> to <see cref="Offset"/> +
	/// <see cref="Mask"/>. Successive cookies differ; after the whole range has been issued, the numbering wraps around.
	/// This class is thread-safe.
	/// </summary>
	public class CookieManager
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly object _synchronize = new object();

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _counter;

		/// <summary>
		/// Initializes a new instance that issues cookies from 1 up to <see cref="Int32.MaxValue"/>.
		/// </summary>
		public CookieManager()
			: this(0, Int32.MaxValue)
		{
		}

		/// <summary>
		/// Initializes a new instance that issues cookies from the given range.
		/// </summary>
		/// <param name="offset">The lowest cookie value.</param>
		/// <param name="mask">The mask applied to the running number; the highest cookie value is <paramref name="offset"/> +
		/// <paramref name="mask"/>.</param>
		public CookieManager(long offset, long mask)
		{
			Contract.Requires<ArgumentOutOfRangeException>(mask > 0, "mask");

			Offset = offset;
			Mask = mask;
		}

		/// <summary>
		/// The lowest cookie value.
		/// </summary>
		public long Offset { get; }

		/// <summary>
		/// The mask applied to the running number of the cookie.
		/// </summary>
		public long Mask { get; }

		/// <summary>
		/// Issues the next cookie as an integer.
		/// </summary>
		/// <returns>The cookie.</returns>
		/// <exception cref="OverflowException">The cookie does not fit in an integer.</exception>
		public int NextCookieValue()
		{
			return checked((int)NextLongCookieValue());
		}

		/// <summary>
		/// Issues the next cookie.
		/// </summary>
		/// <returns>The cookie.</returns>
		public long NextLongCookieValue()
		{
			lock (_synchronize)
			{
				_counter = (_counter + 1) & Mask;
				return unchecked(Offset + _counter);
			}
		}
	}
}
