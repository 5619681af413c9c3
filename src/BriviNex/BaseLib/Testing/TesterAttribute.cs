using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Names a tester type (assembly-qualified) that the unit test library runs against the type to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface,
		AllowMultiple = true)]
	public sealed class TesterAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="testerTypeName">Assembly-qualified name of the tester type.</param>
		public TesterAttribute([CanBeNull] string testerTypeName)
		{
			TesterTypeName = testerTypeName;
		}

		/// <summary>
		/// Assembly-qualified name of the tester type.
		/// </summary>
		[CanBeNull]
		public string TesterTypeName { get; }
	}
}
