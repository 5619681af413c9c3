using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Identification
{
	/// <summary>
	/// Allocates integer handles for objects, from a range that starts at a given offset, and keeps the object of each
	/// allocated handle until the handle is freed. This class is thread-safe.
	/// </summary>
	/// <typeparam name="T">The type of the objects that the handles stand for.</typeparam>
	public class HandleManager<T>
	{
		/// <summary>
		/// The number of handles in the range.
		/// </summary>
		private const int RangeSize = 0x10000000;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Dictionary<int, T> _dictionary = new Dictionary<int, T>();

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly int _handleOffset;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _next;

		/// <summary>
		/// Initializes a new instance whose handles range from <paramref name="handleOffset"/> to
		/// <paramref name="handleOffset"/> + 0x0FFFFFFF.
		/// </summary>
		/// <param name="handleOffset">The first handle of the range.</param>
		public HandleManager(int handleOffset)
		{
			_handleOffset = handleOffset;
		}

		/// <summary>
		/// Allocates a new handle for an object.
		/// </summary>
		/// <param name="value">The object that the handle stands for.</param>
		/// <returns>The handle.</returns>
		/// <exception cref="InvalidOperationException">All handles of the range are allocated.</exception>
		public int AllocateHandle([CanBeNull] T value)
		{
			lock (_dictionary)
			{
				if (_dictionary.Count >= RangeSize)
					throw new InvalidOperationException("All handles are allocated.");
				int handle;
				do
				{
					handle = unchecked(_handleOffset + _next);
					_next = (_next + 1) % RangeSize;
				}
				while (_dictionary.ContainsKey(handle));
				_dictionary.Add(handle, value);
				return handle;
			}
		}

		/// <summary>
		/// Determines whether a handle is allocated.
		/// </summary>
		/// <param name="handle">The handle.</param>
		/// <returns><c>true</c> if the handle is allocated; otherwise, <c>false</c>.</returns>
		public bool IsKnownHandle(int handle)
		{
			lock (_dictionary)
				return _dictionary.ContainsKey(handle);
		}

		/// <summary>
		/// Frees a handle.
		/// </summary>
		/// <param name="handle">The handle.</param>
		/// <returns><c>true</c> if the handle was allocated and is now freed; <c>false</c> if it was not allocated.</returns>
		public bool FreeHandle(int handle)
		{
			lock (_dictionary)
				return _dictionary.Remove(handle);
		}

		/// <summary>
		/// Frees all handles.
		/// </summary>
		public void FreeAllHandles()
		{
			lock (_dictionary)
				_dictionary.Clear();
		}
	}
}
