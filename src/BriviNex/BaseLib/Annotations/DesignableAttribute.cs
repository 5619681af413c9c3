using System;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Tells whether the type to which it is applied is offered to designers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
	public sealed class DesignableAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute, marking the type as designable.
		/// </summary>
		public DesignableAttribute() : this(true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="designable">Whether the type is designable.</param>
		public DesignableAttribute(bool designable)
		{
			Designable = designable;
		}

		/// <summary>
		/// Whether the type is designable.
		/// </summary>
		public bool Designable { get; }
	}
}
