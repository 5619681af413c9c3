using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Sets a named option of the testers for the type to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
	public sealed class TestOptionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="name">The name of the option.</param>
		/// <param name="value">The value of the option.</param>
		public TestOptionAttribute([CanBeNull] string name, bool value)
		{
			Name = name;
			Value = value;
		}

		/// <summary>
		/// The name of the option.
		/// </summary>
		[CanBeNull]
		public string Name { get; }

		/// <summary>
		/// The value of the option.
		/// </summary>
		public bool Value { get; }
	}
}
