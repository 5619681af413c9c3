using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
	public partial class EasyAELinkParameters
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyAELinkParameters"/> class with default values.
		/// </summary>
		public EasyAELinkParameters()
		{
			// The field initializers hold the default values.
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyAELinkParameters"/> class that is a copy of the given instance.
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		protected EasyAELinkParameters([NotNull] EasyAELinkParameters source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");
			_linkRetrialDelay = source._linkRetrialDelay;
			_bufferSize = source._bufferSize;
			_fastestNotificationRate = source._fastestNotificationRate;
			_slowestNotificationRate = source._slowestNotificationRate;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyAELinkParameters"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
		protected EasyAELinkParameters([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");
			// Reads back exactly the keys that GetObjectData writes.
			_linkRetrialDelay = info.GetInt32("LinkRetrialDelay");
			_bufferSize = info.GetInt32("BufferSize");
			_fastestNotificationRate = info.GetInt32("FastestNotificationRate");
			_slowestNotificationRate = info.GetInt32("SlowestNotificationRate");
		}

		#endregion // Constructors
	}
}
