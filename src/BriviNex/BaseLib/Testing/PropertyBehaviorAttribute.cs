using System;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Tells the property behavior tester how the property to which it is applied behaves.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class PropertyBehaviorAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="roundTrips">Whether a value that is set is read back unchanged.</param>
		/// <param name="hasDefaultValue">Whether the property has a default value.</param>
		/// <param name="hasValidValue">Whether the property has a valid value to set.</param>
		/// <param name="hasDifferentValue">Whether the property has a value different from its current one to set.</param>
		public PropertyBehaviorAttribute(bool roundTrips = true, bool hasDefaultValue = false, bool hasValidValue = false,
			bool hasDifferentValue = false)
		{
			RoundTrips = roundTrips;
			HasDefaultValue = hasDefaultValue;
			HasValidValue = hasValidValue;
			HasDifferentValue = hasDifferentValue;
		}

		/// <summary>
		/// Whether a value that is set is read back unchanged.
		/// </summary>
		public bool RoundTrips { get; }

		/// <summary>
		/// Whether the property has a default value.
		/// </summary>
		public bool HasDefaultValue { get; }

		/// <summary>
		/// Whether the property has a valid value to set.
		/// </summary>
		public bool HasValidValue { get; }

		/// <summary>
		/// Whether the property has a value different from its current one to set.
		/// </summary>
		public bool HasDifferentValue { get; }
	}
}
