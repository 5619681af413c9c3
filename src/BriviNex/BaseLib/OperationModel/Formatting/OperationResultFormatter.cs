using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Formatting;

namespace BriviNex.BaseLib.OperationModel.Formatting
{
	/// <summary>
	/// General-purpose formatter of <see cref="OperationResult"/> instances. A pattern with two sections formats a
	/// succeeded result with the first section and a failed result with the second.
	/// </summary>
	[ComVisible(false)]
	[CLSCompliant(true)]
	public class OperationResultFormatter : CommonFormatter<OperationResult>
	{
		/// <summary>
		/// Selects the section of the pattern to use for the result.
		/// </summary>
		/// <param name="count">Number of sections.</param>
		/// <param name="arg">The result to be formatted.</param>
		/// <returns>The last section for a failed result, the one before it for a succeeded result (clamped to 0).</returns>
		protected override int SelectSection(int count, OperationResult arg)
		{
			Contract.Requires<ArgumentOutOfRangeException>(count >= 1);
			Contract.Requires<ArgumentNullException>(arg != null, "arg");
			Contract.Ensures((0 <= Contract.Result<int>()) && (Contract.Result<int>() < count));

			var predicates = new Predicate<OperationResult>[]
			{
				result => !result.Succeeded,
			};

			int index = predicates.FindIndexOrCount(predicate => predicate(arg));
			int result = Math.Max(0, count - index - 1);
			return result;
		}
	}
}
