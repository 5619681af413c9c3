using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Declares the key and element types of the COM keyed collection interface to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
	public sealed class KeyedCollectionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="keyType">The type of the keys.</param>
		/// <param name="elementType">The type of the elements.</param>
		public KeyedCollectionAttribute([CanBeNull] Type keyType, [CanBeNull] Type elementType)
		{
			KeyType = keyType;
			ElementType = elementType;
		}

		/// <summary>
		/// The type of the keys.
		/// </summary>
		[CanBeNull]
		public Type KeyType { get; }

		/// <summary>
		/// The type of the elements.
		/// </summary>
		[CanBeNull]
		public Type ElementType { get; }
	}
}
