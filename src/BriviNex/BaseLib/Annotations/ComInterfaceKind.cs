namespace BriviNex.BaseLib.Annotations
{
	/// <summary>
	/// The flavour of a COM interface, as declared by <see cref="InterfaceKindAttribute"/>.
	/// </summary>
	public enum ComInterfaceKind
	{
		/// <summary>Implemented only implicitly by its class.</summary>
		PureImplicit,

		/// <summary>Dual interface.</summary>
		DualInterface,

		/// <summary>Passes its data as safe arrays.</summary>
		SafeArray,

		/// <summary>Dual (IUnknown and IDispatch) interface.</summary>
		Dual,

		/// <summary>Dual interface of a class.</summary>
		CDual,

		/// <summary>Dispatch-only interface.</summary>
		Dispatch,

		/// <summary>Dual interface generated automatically for a class.</summary>
		AutoDual,

		/// <summary>Interface exposed as IDispatch only.</summary>
		InterfaceIsIDispatch,

		/// <summary>Class interface.</summary>
		Class,

		/// <summary>Interface used in both directions.</summary>
		Duplex,

		/// <summary>Dual interface that is the class interface.</summary>
		DualClass,

		/// <summary>Dual interface bridging to another interface.</summary>
		DualInterfaceBridging,

		/// <summary>Primary interface.</summary>
		Primary,
	}
}
