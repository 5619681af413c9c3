using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Declares that the COM interface or class to which it is applied also exposes the members of another interface.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = true)]
	public sealed class MembersFromAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="type">The interface whose members are exposed.</param>
		public MembersFromAttribute([CanBeNull] Type type)
		{
			Type = type;
		}

		/// <summary>
		/// The interface whose members are exposed.
		/// </summary>
		[CanBeNull]
		public Type Type { get; }
	}
}
