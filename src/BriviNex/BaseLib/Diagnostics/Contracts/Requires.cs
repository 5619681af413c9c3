using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Diagnostics.Contracts
{
	/// <summary>
	/// Preconditions checked at run time.
	/// </summary>
	public static class Requires
	{
		/// <summary>
		/// Throws <see cref="ArgumentNullException"/> when the argument is a null reference.
		/// </summary>
		/// <param name="value">The argument value.</param>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="value"/> is a null reference.</exception>
		[DebuggerStepThrough]
		[ContractAnnotation("value: null => halt")]
		public static void NotNull([CanBeNull] [NoEnumeration] object value, [InvokerParameterName] string parameterName)
		{
			if (value == null)
				throw new ArgumentNullException(parameterName);
		}
	}
}
