using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Declares a value that the member to which it is applied must reject, and the exception type it rejects it with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	public sealed class InvalidValueAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="value">The invalid value.</param>
		/// <param name="exceptionType">The type of the exception expected when the value is given.</param>
		public InvalidValueAttribute([CanBeNull] object value, [CanBeNull] Type exceptionType)
		{
			Value = value;
			ExceptionType = exceptionType;
		}

		/// <summary>
		/// The invalid value.
		/// </summary>
		[CanBeNull]
		public object Value { get; }

		/// <summary>
		/// The type of the exception expected when the value is given.
		/// </summary>
		[CanBeNull]
		public Type ExceptionType { get; }
	}
}
