using System;
using System.Globalization;
using System.Linq;
using BriviNex.BaseLib.Collections.Specialized;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// The texts that <see cref="OperationResult"/> and <see cref="OperationEventArgs"/> derive from the outcome of an
	/// operation.
	/// </summary>
	internal static class OperationOutcome
	{
		/// <summary>
		/// The first line of a message; an empty string for null.
		/// </summary>
		[NotNull]
		internal static string FirstLine([CanBeNull] string message)
		{
			if (message == null)
				return "";
			int index = message.IndexOfAny(new[] { '\r', '\n' });
			return (index < 0) ? message : message.Substring(0, index);
		}

		/// <summary>
		/// The messages of the diagnostics, one per line.
		/// </summary>
		[NotNull]
		internal static string Summary([NotNull] ExceptionCollection diagnostics)
		{
			return String.Join(Environment.NewLine, diagnostics.Select(exception => (exception == null) ? "" : exception.Message));
		}

		/// <summary>
		/// "Success", or "*** Failure" with the error code and the error message.
		/// </summary>
		[NotNull]
		internal static string ToString([CanBeNull] Exception exception, int errorCode, [CanBeNull] string errorMessage)
		{
			if (exception == null)
				return "Success";
			return String.Format(CultureInfo.CurrentCulture, "*** Failure {0} (0x{0:X8}): {1}", errorCode, errorMessage);
		}
	}
}
