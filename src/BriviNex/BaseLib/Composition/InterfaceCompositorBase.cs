using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Composition
{
	/// <summary>
	/// Base of compositors: classes that implement an interface <typeparamref name="T"/> on top of several
	/// implementations of it, which are added with <see cref="Add"/> and are available in <see cref="Interfaces"/>.
	/// </summary>
	/// <typeparam name="T">The composed interface.</typeparam>
	public abstract class InterfaceCompositorBase<T> where T : class
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly List<T> _interfaces = new List<T>();

		/// <summary>
		/// Initializes a new instance with no interfaces.
		/// </summary>
		protected InterfaceCompositorBase()
		{
			Interfaces = new ReadOnlyCollection<T>(_interfaces);
		}

		/// <summary>
		/// The composed implementations, in the order in which they were added.
		/// </summary>
		[NotNull]
		public ReadOnlyCollection<T> Interfaces { get; }

		/// <summary>
		/// Adds an implementation of the interface to the composition.
		/// </summary>
		/// <param name="item">The implementation.</param>
		public virtual void Add([NotNull] T item)
		{
			Contract.Requires<ArgumentNullException>(item != null, "item");

			_interfaces.Add(item);
		}
	}
}
