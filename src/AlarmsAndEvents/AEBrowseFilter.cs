/*
 * Selects which child kinds a browse returns. Areas and Sources are separate bits, so All is their
 * bitwise OR: 1 | 2 = 3.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	[CLSCompliant(true)]
	[ComVisible(true)]
	[Designable]
	[Guid("6B38D203-385A-4228-B046-F20CB5B5BA22")]
	[Description("An enumeration specifying which subset of browse elements to return.")]
	public enum AEBrowseFilter
	{
		[Description("Return nothing.")]
		NoFilter = 0,
		/// <summary>
		/// This refers to members declared below it, which C# enum constants allow.
		/// </summary>
		[Description("Return areas and sources.")]
		All = Areas | Sources,
		[Description("Return areas only.")]
		Areas = 1,
		[Description("Return sources only.")]
		Sources = 2,
	}
}
