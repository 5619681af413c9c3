using System.Diagnostics.Contracts;
using System.Threading;

namespace BriviNex.BaseLib.Threading.Utilities
{
	/// <summary>
	/// Validation of timeouts given in milliseconds.
	/// </summary>
	public static class TimeoutUtilities
	{
		/// <summary>
		/// The timeout value that stands for waiting indefinitely.
		/// </summary>
		public const int InfiniteTimeout = Timeout.Infinite;

		/// <summary>
		/// Determines whether the value is a valid timeout: <see cref="InfiniteTimeout"/>, zero, or a positive number of
		/// milliseconds.
		/// </summary>
		/// <param name="millisecondsTimeout">The timeout in milliseconds.</param>
		/// <returns><c>true</c> if the timeout is valid; otherwise, <c>false</c>.</returns>
		[Pure]
		public static bool IsValidTimeout(int millisecondsTimeout)
		{
			return millisecondsTimeout >= InfiniteTimeout;
		}

		/// <summary>
		/// Determines whether the value is a valid timeout other than zero: <see cref="InfiniteTimeout"/>, or a positive
		/// number of milliseconds.
		/// </summary>
		/// <param name="millisecondsTimeout">The timeout in milliseconds.</param>
		/// <returns><c>true</c> if the timeout is valid and nonzero; otherwise, <c>false</c>.</returns>
		[Pure]
		public static bool IsNonzeroTimeout(int millisecondsTimeout)
		{
			return (millisecondsTimeout == InfiniteTimeout) || (millisecondsTimeout > 0);
		}
	}
}
