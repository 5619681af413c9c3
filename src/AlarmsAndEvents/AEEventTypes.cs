/*
 * Defines the event-type flags as a long-based [Flags] enum. Each kind takes one bit, so kinds
 * combine with bitwise OR and can be tested with a mask.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	[CLSCompliant(true)]
	[ComVisible(true)]
	[Designable]
	[Flags]
	[Guid("73A388DA-C74E-455E-B3F6-1711AA8BB67B")]
	[Description("Contains pre-defined constants of AEEventType internal values.")]
	[SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEEventType")]
	public enum AEEventTypes : long
	{
		[Description("No event type.")]
		None = 0L,
		[Description("Simple event.")]
		Simple = 1L,
		[Description("Tracking event.")]
		Tracking = 2L,
		[Description("Condition-Related event.")]
		Condition = 4L,
		/// <summary>
		/// This combines all three bits, 4 | 2 | 1 = 7, while None (0) sets none of them.
		/// </summary>
		[Description("All event types.")]
		All = Condition | Tracking | Simple,
	}
}
