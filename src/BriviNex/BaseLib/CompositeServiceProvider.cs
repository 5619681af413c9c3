using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Reflection;
using System.Runtime.ExceptionServices;
using BriviNex.BaseLib.Composition;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
	/// <summary>
	/// A service provider composed of the service providers in <see cref="ServiceProviders"/>. A service whose interface
	/// carries <see cref="InterfaceCompositorAttribute"/> is composed: its compositor is created, and the service of each
	/// provider that offers it is added to it, in the order of the providers. Any other service comes from the first
	/// provider that offers it.
	/// </summary>
	public class CompositeServiceProvider : IServiceProvider
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly object _synchronize = new object();

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly ObservableCollection<IServiceProvider> _serviceProviders = new ObservableCollection<IServiceProvider>();

		/// <summary>
		/// The composed services, by their interface, for the current service providers.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private readonly Dictionary<Type, object> _composedServices = new Dictionary<Type, object>();

		/// <summary>
		/// Initializes a new instance with no service providers.
		/// </summary>
		public CompositeServiceProvider()
		{
			_serviceProviders.CollectionChanged += ServiceProvidersOnCollectionChanged;
		}

		/// <summary>
		/// The service providers that this provider is composed of. Any change of the collection calls
		/// <see cref="OnServiceProvidersChanged"/>.
		/// </summary>
		[NotNull]
		public Collection<IServiceProvider> ServiceProviders
		{
			get { return _serviceProviders; }
		}

		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		/// <param name="serviceType">The type of the service object.</param>
		/// <returns>
		/// The composed service if the type carries <see cref="InterfaceCompositorAttribute"/> and some provider offers it;
		/// otherwise, the service of the first provider that offers it; or <c>null</c> if no provider offers it.
		/// </returns>
		public virtual object GetService([NotNull] Type serviceType)
		{
			Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

			InterfaceCompositorAttribute attribute = GetCompositorAttribute(serviceType);
			lock (_synchronize)
			{
				if (attribute == null)
				{
					foreach (IServiceProvider serviceProvider in _serviceProviders)
					{
						object service = serviceProvider?.GetService(serviceType);
						if (service != null)
							return service;
					}
					return null;
				}

				if (GetServices(serviceType).Length == 0)
					return null;
				return Compose(serviceType, attribute);
			}
		}

		/// <summary>
		/// Gets the composed service of the given interface, created by the compositor that the interface names in its
		/// <see cref="InterfaceCompositorAttribute"/>. The compositor holds the services of all providers that offer it,
		/// and is kept until the service providers change.
		/// </summary>
		/// <typeparam name="T">The service interface.</typeparam>
		/// <returns>The composed service.</returns>
		/// <exception cref="InvalidOperationException">The interface does not carry <see cref="InterfaceCompositorAttribute"/>.</exception>
		[NotNull]
		protected T GetComposedService<T>() where T : class
		{
			Contract.Ensures(Contract.Result<T>() != null);

			InterfaceCompositorAttribute attribute = GetCompositorAttribute(typeof(T));
			if (attribute == null)
				throw new InvalidOperationException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
					"The interface {0} does not name a compositor.", typeof(T)));
			lock (_synchronize)
				return (T)Compose(typeof(T), attribute);
		}

		/// <summary>
		/// Called after the <see cref="ServiceProviders"/> collection has changed. The base drops the composed services,
		/// so that they are composed again from the current providers.
		/// </summary>
		protected virtual void OnServiceProvidersChanged()
		{
			lock (_synchronize)
				_composedServices.Clear();
		}

		/// <summary>
		/// Object invariant hook. Derived classes chain to it; it does nothing at run time.
		/// </summary>
		protected virtual void ObjectInvariant()
		{
		}

		[CanBeNull]
		private static InterfaceCompositorAttribute GetCompositorAttribute([NotNull] Type serviceType)
		{
			return (InterfaceCompositorAttribute)Attribute.GetCustomAttribute(serviceType, typeof(InterfaceCompositorAttribute), false);
		}

		/// <summary>
		/// Returns the composed service of the type, composing it if needed. Called with the lock held.
		/// </summary>
		[NotNull]
		private object Compose([NotNull] Type serviceType, [NotNull] InterfaceCompositorAttribute attribute)
		{
			object result;
			if (_composedServices.TryGetValue(serviceType, out result))
				return result;

			result = Activator.CreateInstance(attribute.CompositorType);
			MethodInfo addMethod = attribute.CompositorType.GetMethod("Add", new[] { serviceType });
			Contract.Assume(addMethod != null);
			foreach (object service in GetServices(serviceType))
			{
				try
				{
					// ReSharper disable once PossibleNullReferenceException
					addMethod.Invoke(result, new[] { service });
				}
				catch (TargetInvocationException targetInvocationException) when (targetInvocationException.InnerException != null)
				{
					// The compositor may reject a service (for example, one that conflicts with those added before); its own
					// exception is passed on.
					ExceptionDispatchInfo.Capture(targetInvocationException.InnerException).Throw();
				}
			}
			_composedServices.Add(serviceType, result);
			return result;
		}

		/// <summary>
		/// Returns the services of the type offered by the providers, in the order of the providers.
		/// </summary>
		[NotNull]
		private object[] GetServices([NotNull] Type serviceType)
		{
			var services = new List<object>();
			foreach (IServiceProvider serviceProvider in _serviceProviders)
			{
				object service = serviceProvider?.GetService(serviceType);
				if (service != null)
					services.Add(service);
			}
			return services.ToArray();
		}

		private void ServiceProvidersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnServiceProvidersChanged();
		}
	}
}
