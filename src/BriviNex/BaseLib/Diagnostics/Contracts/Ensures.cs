using System;
using System.Diagnostics;
using System.Globalization;

namespace BriviNex.BaseLib.Diagnostics.Contracts
{
	/// <summary>
	/// Postconditions checked at run time.
	/// </summary>
	public static class Ensures
	{
		/// <summary>
		/// Checks a condition on the result that a member is about to return.
		/// </summary>
		/// <typeparam name="T">The type of the result.</typeparam>
		/// <param name="condition">The condition that the result must fulfil.</param>
		/// <exception cref="InvalidOperationException">The <paramref name="condition"/> is <c>false</c>.</exception>
		[DebuggerStepThrough]
		public static void Result<T>(bool condition)
		{
			if (!condition)
				throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture,
					"Postcondition failed on a result of type {0}.", typeof(T)));
		}
	}
}
