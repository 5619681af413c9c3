using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Collections.Specialized;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// COM-visible member template of <see cref="OperationEventArgs"/>.
	/// </summary>
	[ComVisible(true)]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[Description("Provides data for an event that reports the outcome of an operation.")]
	public interface _OperationEventArgs
	{
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		string ToString();

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] object obj);

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		/// <summary>
		/// Gets the Type of the current instance.
		/// </summary>
		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		Type GetType();

		/// <summary>
		/// The display string for the current object (the default member for late-bound COM callers).
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// Diagnostics information (such as warnings) assembled during the operation; never null.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		ExceptionCollection Diagnostics { [Description("Diagnostics information (such as warnings) assembled during the operation.")] get; set; }

		/// <summary>
		/// Count of diagnostic information elements.
		/// </summary>
		int DiagnosticsCount { [Description("Count of diagnostic information elements assembled during the operation.")] get; }

		/// <summary>
		/// Textual summary of diagnostics information, one message per line.
		/// </summary>
		[NotNull]
		string DiagnosticsSummary { [Description("Textual summary of diagnostics information, one message per line.")] get; }

		/// <summary>
		/// The numerical error code of the error.
		/// </summary>
		int ErrorCode { [Description("Gets or sets the numerical error code of the error.")] get; set; }

		/// <summary>
		/// A message that describes the current exception.
		/// </summary>
		[CanBeNull]
		string ErrorMessage { [Description("Gets or sets a message that describes the current exception.")] get; set; }

		/// <summary>
		/// The first line of the error message.
		/// </summary>
		[NotNull]
		string ErrorMessageBrief { [Description("The first line of the error message.")] get; }

		/// <summary>
		/// The information about the reason of the failure; null when the operation succeeded.
		/// </summary>
		[CanBeNull]
		Exception Exception { [Description("Gets or sets the information about the reason of the failure of the operation.")] get; set; }

		/// <summary>
		/// Indication whether the operation has succeeded.
		/// </summary>
		bool Succeeded { [Description("Gets indication whether the operation has succeeded.")] get; }
	}
}
