using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Declares the element type of the COM collection interface to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
	public sealed class CollectionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="elementType">The type of the elements.</param>
		public CollectionAttribute([CanBeNull] Type elementType)
		{
			ElementType = elementType;
		}

		/// <summary>
		/// The type of the elements.
		/// </summary>
		[CanBeNull]
		public Type ElementType { get; }
	}
}
