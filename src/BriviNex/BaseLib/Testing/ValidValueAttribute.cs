using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Declares a value that the member to which it is applied must accept.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	public sealed class ValidValueAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="value">The valid value.</param>
		public ValidValueAttribute([CanBeNull] object value)
		{
			Value = value;
		}

		/// <summary>
		/// The valid value.
		/// </summary>
		[CanBeNull]
		public object Value { get; }
	}
}
