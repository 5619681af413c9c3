using System;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Tells whether the testers declared on base types apply to the type to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
	public sealed class InheritTestersAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="inheritTesters">Whether the testers of base types apply.</param>
		public InheritTestersAttribute(bool inheritTesters)
		{
			InheritTesters = inheritTesters;
		}

		/// <summary>
		/// Whether the testers of base types apply.
		/// </summary>
		public bool InheritTesters { get; }
	}
}
