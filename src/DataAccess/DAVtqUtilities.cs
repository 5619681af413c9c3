using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Utilities
{
	/// <summary>
	/// Provides functions related to <see cref="DAVtq"/>.
	/// </summary>
	[ComVisible(false)]
	public static class DAVtqUtilities
	{
		/// <summary>
		/// Determines whether the given <see cref="DAVtq"/> can be represented as a <see cref="BriviNex.EasyOpc.DataAccess.Generic.DAVtq{T}"/>,
		/// i.e. whether its value is either a null reference or of type <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="vtq">The value, timestamp and quality to check.</param>
		/// <returns><c>true</c> if the value is a null reference or a <typeparamref name="T"/>; otherwise, <c>false</c>.</returns>
		public static bool IsValid<T>([NotNull] DAVtq vtq)
		{
			Contract.Requires<ArgumentNullException>(vtq != null, "vtq");

			object value = vtq.Value;
			return (value == null) || (value is T);
		}
	}
}
