using System;

namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// Declares the COM flavour of the interface to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class InterfaceKindAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="kind">The flavour of the interface.</param>
		public InterfaceKindAttribute(ComInterfaceKind kind)
		{
			Kind = kind;
		}

		/// <summary>
		/// The flavour of the interface.
		/// </summary>
		public ComInterfaceKind Kind { get; }

		/// <summary>
		/// Whether callers may pass arguments of wider types than declared.
		/// </summary>
		public bool AllowWiderInputs { get; set; }
	}
}
