using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Extensions
{
	/// <summary>
	/// Extension methods for <see cref="IServiceProvider"/>.
	/// </summary>
	public static class IServiceProviderExtension
	{
		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		/// <typeparam name="T">The type of the service object.</typeparam>
		/// <param name="serviceProvider">The service provider.</param>
		/// <returns>The service object, or <c>null</c> if the service provider does not offer the service.</returns>
		[CanBeNull]
		public static T GetService<T>([NotNull] this IServiceProvider serviceProvider) where T : class
		{
			Contract.Requires<ArgumentNullException>(serviceProvider != null, "serviceProvider");

			return serviceProvider.GetService(typeof(T)) as T;
		}
	}
}
