using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Threading;
using BriviNex.BaseLib.Threading.Utilities;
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

		/// <summary>
		/// Pulls from the given implementations, in turn, until one gives a result or the timeout elapses. A single
		/// implementation is asked once, with the whole timeout.
		/// </summary>
		/// <param name="interfaces">The implementations to pull from.</param>
		/// <param name="millisecondsTimeout">The timeout, in milliseconds.</param>
		/// <param name="pull">Pulls from one implementation with a timeout.</param>
		/// <returns>The first result, or <c>null</c> when none came within the timeout.</returns>
		[CanBeNull]
		protected static TResult PullInTurn<TResult>([NotNull] T[] interfaces, int millisecondsTimeout,
			[NotNull] Func<T, int, TResult> pull) where TResult : class
		{
			if (interfaces.Length == 1)
				return pull(interfaces[0], millisecondsTimeout);

			int startTick = Environment.TickCount;
			do
			{
				foreach (T item in interfaces)
				{
					TResult result = pull(item, 0);
					if (result != null)
						return result;
				}
				if (millisecondsTimeout != 0)
					Thread.Sleep(10);
			}
			while (!TimePlus.IsIntervalOver(startTick, millisecondsTimeout));
			return null;
		}
	}
}
