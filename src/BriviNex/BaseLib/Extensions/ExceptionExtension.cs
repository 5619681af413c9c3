using System;
using System.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="Exception"/>.
	/// </summary>
	public static class ExceptionExtension
	{
		/// <summary>
		/// Makes an array of failed operation results, one for each operation arguments, all carrying the exception.
		/// </summary>
		/// <typeparam name="TResult">The type of the operation results.</typeparam>
		/// <param name="exception">The exception that made the operations fail.</param>
		/// <param name="argumentsArray">The arguments of the operations.</param>
		/// <returns>
		/// The results, in the order of the arguments; each has the <see cref="OperationArguments.State"/> of its
		/// arguments, the exception, and the error code -1.
		/// </returns>
		[NotNull]
		public static TResult[] MakeOperationResultArray<TResult>([NotNull] this Exception exception,
			[NotNull] OperationArguments[] argumentsArray)
			where TResult : OperationResult, new()
		{
			Contract.Requires<ArgumentNullException>(exception != null, "exception");
			Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
			Contract.Ensures(Contract.Result<TResult[]>() != null);
			Contract.Ensures(Contract.Result<TResult[]>().Length == argumentsArray.Length);

			var result = new TResult[argumentsArray.Length];
			for (int i = 0; i < argumentsArray.Length; i++)
				result[i] = new TResult
				{
					State = argumentsArray[i]?.State,
					Exception = exception,
					ErrorCode = -1
				};
			return result;
		}
	}
}
