using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Extensions
{
	/// <summary>
	/// Extension methods for arrays.
	/// </summary>
	public static class ArrayExtension
	{
		/// <summary>
		/// Converts an array of one type to an array of another type, like <see cref="Array.ConvertAll{TInput,TOutput}"/>,
		/// with the array and the converter required to be non-null.
		/// </summary>
		/// <typeparam name="TInput">The type of the elements of the source array.</typeparam>
		/// <typeparam name="TOutput">The type of the elements of the target array.</typeparam>
		/// <param name="array">The source array.</param>
		/// <param name="converter">Converts each element.</param>
		/// <returns>The target array, of the same length as the source array.</returns>
		[NotNull]
		public static TOutput[] ConvertAllWithContract<TInput, TOutput>([NotNull] this TInput[] array,
			[NotNull] Converter<TInput, TOutput> converter)
		{
			Contract.Requires<ArgumentNullException>(array != null, "array");
			Contract.Requires<ArgumentNullException>(converter != null, "converter");
			Contract.Ensures(Contract.Result<TOutput[]>() != null);
			Contract.Ensures(Contract.Result<TOutput[]>().Length == array.Length);

			return Array.ConvertAll(array, converter);
		}
	}
}
