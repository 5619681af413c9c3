using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
	partial class AEEventsSubscriptionArguments
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance with default property values.
		/// </summary>
		public AEEventsSubscriptionArguments()
		{
		}

		/// <summary>
		/// Initializes a new instance with the property values of another instance. The server descriptor and the
		/// subscription parameters are copied; the state is shared.
		/// </summary>
		/// <param name="source">The object to copy.</param>
		public AEEventsSubscriptionArguments([NotNull] AEEventsSubscriptionArguments source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, nameof(source));

			_serverDescriptor = (ServerDescriptor) ((ICloneable) source.ServerDescriptor).Clone();
			_subscriptionParameters = (AESubscriptionParameters) ((ICloneable) source.SubscriptionParameters).Clone();
			_refreshWhenActive = source.RefreshWhenActive;
		}

		/// <summary>
		/// Deserialization constructor. Reads back the values written by <see cref="GetObjectData"/>.
		/// </summary>
		protected AEEventsSubscriptionArguments([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, nameof(info));

			_serverDescriptor = (ServerDescriptor) info.GetValue(nameof(ServerDescriptor), typeof(ServerDescriptor));
			_subscriptionParameters = (AESubscriptionParameters) info.GetValue(nameof(SubscriptionParameters),
				typeof(AESubscriptionParameters));
			_refreshWhenActive = info.GetBoolean(nameof(RefreshWhenActive));
		}

		#endregion
	}
}
