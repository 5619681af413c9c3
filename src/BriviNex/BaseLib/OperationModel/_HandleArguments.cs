using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// COM-visible member template of <see cref="HandleArguments"/>.
	/// </summary>
	[ComVisible(true)]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[Description("Holds an integer handle as arguments to an operation.")]
	public interface _HandleArguments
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
		/// An arbitrary object associated with the operation.
		/// </summary>
		[CanBeNull]
		object State { [Description("Gets or sets the arbitrary object associated with the operation.")] get; set; }

		/// <summary>
		/// The integer handle that is an argument to the operation.
		/// </summary>
		int Handle { [Description("Gets or sets the integer handle that is an argument to the operation.")] get; set; }
	}
}
