using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Threading;
using BriviNex.BaseLib.Threading.Utilities;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Algorithms
{
	/// <summary>
	/// A queue that producers push items into, and consumers pull items from, waiting for them with a timeout. The
	/// capacity of the queue is obtained from a callback on each push; a capacity of 0 means unlimited. Items pushed
	/// while the queue is full are dropped. This class is thread-safe.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	public class Enqueuer<T> where T : class
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly Queue<T> _queue = new Queue<T>();

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly Func<int> _getCapacity;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _overflowed;

		/// <summary>
		/// Initializes a new instance of the queue.
		/// </summary>
		/// <param name="getCapacity">Returns the capacity of the queue: the maximum number of items it holds, or 0 for
		/// unlimited.</param>
		public Enqueuer([NotNull] Func<int> getCapacity)
		{
			Contract.Requires<ArgumentNullException>(getCapacity != null, "getCapacity");

			_getCapacity = getCapacity;
		}

		/// <summary>
		/// Raised (outside of the lock) when an item is pushed into a full queue and dropped, for the first item dropped
		/// after the queue has had room.
		/// </summary>
		public event EventHandler Overflow;

		/// <summary>
		/// Raised (outside of the lock) when an item is accepted again after items have been dropped.
		/// </summary>
		public event EventHandler OverflowClearing;

		/// <summary>
		/// Pushes an item into the queue, or drops it when the queue is full.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns><c>true</c> if the item was queued; <c>false</c> if it was dropped.</returns>
		public bool Push([NotNull] T item)
		{
			Contract.Requires<ArgumentNullException>(item != null, "item");

			int capacity = _getCapacity();
			bool accepted;
			bool overflowStarted = false;
			bool overflowCleared = false;
			lock (_queue)
			{
				accepted = (capacity <= 0) || (_queue.Count < capacity);
				if (accepted)
				{
					_queue.Enqueue(item);
					overflowCleared = _overflowed;
					_overflowed = false;
					Monitor.PulseAll(_queue);
				}
				else
				{
					overflowStarted = !_overflowed;
					_overflowed = true;
				}
			}

			if (overflowStarted)
				Overflow?.Invoke(this, EventArgs.Empty);
			if (overflowCleared)
				OverflowClearing?.Invoke(this, EventArgs.Empty);
			return accepted;
		}

		/// <summary>
		/// Pulls one item, waiting for it if the queue is empty.
		/// </summary>
		/// <param name="millisecondsTimeout">The maximum time to wait in milliseconds, or
		/// <see cref="TimeoutUtilities.InfiniteTimeout"/>.</param>
		/// <returns>The item, or <c>null</c> if the timeout has elapsed with the queue empty.</returns>
		[CanBeNull]
		public T Pull(int millisecondsTimeout)
		{
			Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

			lock (_queue)
			{
				if (!WaitForItems(millisecondsTimeout))
					return null;
				return _queue.Dequeue();
			}
		}

		/// <summary>
		/// Pulls all items in the queue, waiting for at least one if the queue is empty.
		/// </summary>
		/// <param name="millisecondsTimeout">The maximum time to wait in milliseconds, or
		/// <see cref="TimeoutUtilities.InfiniteTimeout"/>.</param>
		/// <returns>The items (at least one), or <c>null</c> if the timeout has elapsed with the queue empty.</returns>
		[CanBeNull]
		public T[] PullMultiple(int millisecondsTimeout)
		{
			Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

			lock (_queue)
			{
				if (!WaitForItems(millisecondsTimeout))
					return null;
				T[] result = _queue.ToArray();
				_queue.Clear();
				return result;
			}
		}

		/// <summary>
		/// Waits, with the lock held, until the queue has an item or the timeout elapses.
		/// </summary>
		private bool WaitForItems(int millisecondsTimeout)
		{
			int startTick = Environment.TickCount;
			while (_queue.Count == 0)
			{
				int remaining = (millisecondsTimeout == TimeoutUtilities.InfiniteTimeout)
					? Timeout.Infinite
					: TimePlus.TimeoutSince(startTick, millisecondsTimeout, Environment.TickCount);
				if (remaining == 0)
					return false;
				Monitor.Wait(_queue, remaining);
			}
			return true;
		}
	}
}
