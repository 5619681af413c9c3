using System;
using System.Diagnostics.Contracts;

namespace BriviNex.BaseLib.Threading.Utilities
{
	/// <summary>
	/// Arithmetic on millisecond ticks as given by <see cref="Environment.TickCount"/>. The tick count wraps around, so
	/// differences are computed unchecked.
	/// </summary>
	public static class TimePlus
	{
		/// <summary>
		/// Computes the time that is left of a timeout that started at a given tick.
		/// </summary>
		/// <param name="startTick">The tick at which the timeout started.</param>
		/// <param name="millisecondsTimeout">The timeout in milliseconds, or <see cref="TimeoutUtilities.InfiniteTimeout"/>.</param>
		/// <param name="nowTick">The current tick.</param>
		/// <returns>
		/// The remaining milliseconds, zero if the timeout is over, or <see cref="Int32.MaxValue"/> for an infinite timeout
		/// (so that the result can be compared with other remaining times).
		/// </returns>
		public static int TimeoutSince(int startTick, int millisecondsTimeout, int nowTick)
		{
			Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
			Contract.Ensures(Contract.Result<int>() >= 0);

			if (millisecondsTimeout == TimeoutUtilities.InfiniteTimeout)
				return Int32.MaxValue;
			int elapsed = unchecked(nowTick - startTick);
			if (elapsed < 0)
				elapsed = 0;
			return (elapsed >= millisecondsTimeout) ? 0 : millisecondsTimeout - elapsed;
		}

		/// <summary>
		/// Determines whether an interval that started at a given tick is over.
		/// </summary>
		/// <param name="startTick">The tick at which the interval started.</param>
		/// <param name="millisecondsInterval">The interval in milliseconds, or <see cref="TimeoutUtilities.InfiniteTimeout"/>.</param>
		/// <returns><c>true</c> if the interval is over; <c>false</c> otherwise (always for an infinite interval).</returns>
		public static bool IsIntervalOver(int startTick, int millisecondsInterval)
		{
			Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsInterval));

			if (millisecondsInterval == TimeoutUtilities.InfiniteTimeout)
				return false;
			int elapsed = unchecked(Environment.TickCount - startTick);
			return elapsed >= millisecondsInterval;
		}
	}
}
