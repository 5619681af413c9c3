using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Composition
{
	/// <summary>
	/// Names the compositor class for the service interface to which it is applied. The compositor derives from
	/// <see cref="InterfaceCompositorBase{T}"/> and implements the interface on top of several implementations of it;
	/// <see cref="CompositeServiceProvider"/> creates it when it composes the service.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
	public sealed class InterfaceCompositorAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="compositorType">The compositor class.</param>
		public InterfaceCompositorAttribute([NotNull] Type compositorType)
		{
			CompositorType = compositorType;
		}

		/// <summary>
		/// The compositor class.
		/// </summary>
		[NotNull]
		public Type CompositorType { get; }
	}
}
