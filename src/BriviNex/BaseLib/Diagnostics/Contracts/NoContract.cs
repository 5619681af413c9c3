using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Diagnostics.Contracts
{
	/// <summary>
	/// Argument checks that hold without the code contracts rewriter: they are plain code, always compiled and always
	/// executed.
	/// </summary>
	public static class NoContract
	{
		/// <summary>
		/// Throws <see cref="ArgumentNullException"/> when the argument is a null reference.
		/// </summary>
		/// <typeparam name="T">The type of the argument.</typeparam>
		/// <param name="value">The argument value.</param>
		/// <param name="parameterName">The name of the parameter.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="value"/> is a null reference.</exception>
		[DebuggerStepThrough]
		[ContractAnnotation("value: null => halt")]
		public static void RequiresNotNull<T>([CanBeNull] [NoEnumeration] this T value, [InvokerParameterName] string parameterName)
		{
			if (value == null)
				throw new ArgumentNullException(parameterName);
		}
	}
}
