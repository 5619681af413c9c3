using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Declares the key and value types of the COM dictionary interface to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
	public sealed class DictionaryAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="keyType">The type of the keys.</param>
		/// <param name="valueType">The type of the values.</param>
		public DictionaryAttribute([CanBeNull] Type keyType, [CanBeNull] Type valueType)
		{
			KeyType = keyType;
			ValueType = valueType;
		}

		/// <summary>
		/// The type of the keys.
		/// </summary>
		[CanBeNull]
		public Type KeyType { get; }

		/// <summary>
		/// The type of the values.
		/// </summary>
		[CanBeNull]
		public Type ValueType { get; }
	}
}
