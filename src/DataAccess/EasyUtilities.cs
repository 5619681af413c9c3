using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
	/// <summary>
	/// Helper functions used by the fluent-style client extension methods.
	/// </summary>
	[ComVisible(false)]
	public static class EasyUtilities
	{
		/// <summary>
		/// Throws the exception carried by the given operation result, if the operation has failed.
		/// </summary>
		/// <param name="operationResult">The result of an operation.</param>
		/// <remarks>
		/// A result with no exception is a success, and the method then returns without effect.
		/// </remarks>
		public static void CheckSuccess([NotNull] OperationResult operationResult)
		{
			Contract.Requires<ArgumentNullException>(operationResult != null, "operationResult");

			Exception exception = operationResult.Exception;
			if (exception != null)
			{
				throw exception;
			}
		}
	}
}
