using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	partial class AESubscriptionParameters
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance with default values: active, default notification rate, the default filter
		/// and no returned attributes.
		/// </summary>
		public AESubscriptionParameters()
			: this(DefaultActive, DefaultNotificationRate, DefaultFilter, new AEAttributeSetDictionary())
		{
		}

		/// <summary>
		/// Initializes a new instance with the given values.
		/// </summary>
		/// <param name="active">Denotes active or inactive subscription.</param>
		/// <param name="notificationRate">Notification rate of the event subscription, in milliseconds, or -1 for
		/// the default rate.</param>
		/// <param name="filter">Filtering criteria for the event subscription.</param>
		/// <param name="returnedAttributesByCategory">Attributes to be returned with event notifications for each
		/// event category.</param>
		public AESubscriptionParameters(bool active, int notificationRate, [NotNull] AESubscriptionFilter filter,
			[NotNull] AEAttributeSetDictionary returnedAttributesByCategory)
		{
			Contract.Requires<ArgumentException>(AEUtilities.IsValidNotificationRate(notificationRate), "notificationRate");
			Contract.Requires<ArgumentNullException>(filter != null, "filter");
			Contract.Requires<ArgumentNullException>(returnedAttributesByCategory != null, "returnedAttributesByCategory");

			Active = active;
			NotificationRate = notificationRate;
			Filter = filter;
			ReturnedAttributesByCategory = returnedAttributesByCategory;
		}

		/// <summary>
		/// Initializes a new instance with the values of another instance. The filter and the dictionary are copied.
		/// </summary>
		/// <param name="source">The object to copy.</param>
		public AESubscriptionParameters([NotNull] AESubscriptionParameters source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			_active = source.Active;
			_notificationRate = source.NotificationRate;
			_filter = new AESubscriptionFilter(source.Filter);
			_returnedAttributesByCategory = new AEAttributeSetDictionary(source.ReturnedAttributesByCategory);
		}

		/// <summary>
		/// Deserialization constructor. Reads back the values written by <see cref="GetObjectData"/>.
		/// </summary>
		protected AESubscriptionParameters([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			Active = info.GetBoolean("Active");
			NotificationRate = info.GetInt32("NotificationRate");
			Filter = (AESubscriptionFilter) info.GetValue("Filter", typeof(AESubscriptionFilter));
			ReturnedAttributesByCategory = (AEAttributeSetDictionary) info.GetValue("ReturnedAttributesByCategory",
				typeof(AEAttributeSetDictionary));
		}

		#endregion
	}
}
