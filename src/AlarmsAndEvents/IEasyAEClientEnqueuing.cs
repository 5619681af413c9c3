/*
 * Exposes, as a separate interface for IEasyAEClient objects, the capacity of the queue that
 * pulled notifications come from.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	[ComVisible(false)]
	[InterfaceCompositor(typeof (EasyAEClientEnqueuingCompositor))]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_enqueuing")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyAEClient")]
	[Description("Provides access to enqueuing for IEasyAEClient objects.")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Enqueuing")]
	public interface IEasyAEClientEnqueuing
	{
		/// <summary>
		/// The test annotations fix the range: 0, 1 and values up to int.MaxValue are accepted,
		/// while -1 and int.MinValue raise ArgumentOutOfRangeException. DataMember includes the
		/// property in data-contract serialization.
		/// </summary>
		[InvalidValue(-2147483648, typeof (ArgumentOutOfRangeException))]
		[ValidValue(1)]
		[InvalidValue(-1, typeof (ArgumentOutOfRangeException))]
		[Description("Capacity of the event pull queue for notifications.")]
		[PropertyBehavior(true)]
		[ValidValue(0)]
		[ValidValue(2222)]
		[ValidValue(33333333)]
		[ValidValue(2147483647)]
		[DataMember]
		int PullNotificationQueueCapacity { get; set; }
	}
}
