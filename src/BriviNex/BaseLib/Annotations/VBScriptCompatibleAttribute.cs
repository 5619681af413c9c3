using System;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Tells whether the COM member to which it is applied can be used from VBScript.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class VBScriptCompatibleAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="compatible">Whether the member can be used from VBScript.</param>
		public VBScriptCompatibleAttribute(bool compatible)
		{
			Compatible = compatible;
		}

		/// <summary>
		/// Whether the member can be used from VBScript.
		/// </summary>
		public bool Compatible { get; }
	}
}
