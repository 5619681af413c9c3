using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// COM-visible member template of <see cref="OperationException"/>.
	/// </summary>
	[ComVisible(true)]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[Description("Exceptions arising from operations.")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	public interface _OperationException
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
		/// A message that describes the current exception.
		/// </summary>
		[CanBeNull]
		string Message { [Description("Gets a message that describes the current exception.")] get; }

		/// <summary>
		/// A string representation of the immediate frames on the call stack.
		/// </summary>
		[CanBeNull]
		string StackTrace { [Description("Gets a string representation of the immediate frames on the call stack.")] get; }

		/// <summary>
		/// A link to the help file associated with this exception.
		/// </summary>
		[CanBeNull]
		string HelpLink { [Description("Gets or sets a link to the help file associated with this exception.")] get; set; }

		/// <summary>
		/// The name of the application or the object that causes the error.
		/// </summary>
		[CanBeNull]
		string Source { [Description("Gets or sets the name of the application or the object that causes the error.")] get; set; }

		/// <summary>
		/// The Exception instance that caused the current exception.
		/// </summary>
		[CanBeNull]
		Exception InnerException { [Description("Gets the Exception instance that caused the current exception.")] get; }

		/// <summary>
		/// The method that throws the current exception.
		/// </summary>
		[CanBeNull]
		MethodBase TargetSite { [Description("Gets the method that throws the current exception.")] get; }

		/// <summary>
		/// Returns the Exception that is the root cause of one or more subsequent exceptions.
		/// </summary>
		[CanBeNull]
		[Description("Returns the Exception that is the root cause of one or more subsequent exceptions.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		Exception GetBaseException();

		/// <summary>
		/// Sets the SerializationInfo with information about the exception.
		/// </summary>
		[Description("Sets the SerializationInfo with information about the exception.")]
		[SecurityCritical]
		void GetObjectData([NotNull] SerializationInfo info, StreamingContext context);

		/// <summary>
		/// The code of the error, if available.
		/// </summary>
		int ErrorCode { [Description("The code of the error, if available.")] get; }
	}
}
