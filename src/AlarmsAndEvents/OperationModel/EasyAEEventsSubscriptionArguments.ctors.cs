using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
	partial class EasyAEEventsSubscriptionArguments
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance with default property values.
		/// </summary>
		public EasyAEEventsSubscriptionArguments()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given property values.
		/// </summary>
		/// <param name="serverDescriptor">The OPC server descriptor.</param>
		/// <param name="subscriptionParameters">Subscription parameters to be used when the subscription is
		/// created.</param>
		/// <param name="refreshWhenActive">When set, the subscription will automatically perform a Refresh after each
		/// successful connection to the server.</param>
		/// <param name="callback">A callback method to be invoked for each event notification; may be null.</param>
		/// <param name="state">A state object, passed back with each notification.</param>
		public EasyAEEventsSubscriptionArguments([NotNull] ServerDescriptor serverDescriptor,
			[NotNull] AESubscriptionParameters subscriptionParameters, bool refreshWhenActive,
			[CanBeNull] EasyAENotificationEventHandler callback, [CanBeNull] object state)
		{
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, nameof(serverDescriptor));
			Contract.Requires<ArgumentNullException>(subscriptionParameters != null, nameof(subscriptionParameters));

			ServerDescriptor = serverDescriptor;
			SubscriptionParameters = subscriptionParameters;
			RefreshWhenActive = refreshWhenActive;
			Callback = callback;
			State = state;
		}

		/// <summary>
		/// Initializes a new instance with the property values of another instance.
		/// </summary>
		/// <param name="source">The object to copy.</param>
		public EasyAEEventsSubscriptionArguments([NotNull] EasyAEEventsSubscriptionArguments source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, nameof(source));

			_callback = source.Callback;
		}

		/// <summary>
		/// Deserialization constructor. Reads back the values written by <see cref="GetObjectData"/>; the callback is
		/// not serialized.
		/// </summary>
		protected EasyAEEventsSubscriptionArguments([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, nameof(info));
		}

		#endregion
	}
}
