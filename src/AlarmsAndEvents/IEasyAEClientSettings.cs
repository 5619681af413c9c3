/*
 * Groups an IEasyAEClient's settings: parameters for this instance alone, parameters for when it
 * is isolated, and the Isolated switch that asks for a server connection not shared with other
 * instances.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.AlarmsAndEvents.Engine;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	[ComVisible(false)]
	[InterfaceCompositor(typeof (EasyAEClientSettingsCompositor))]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_IEasyAEClient")]
	[Description("Provides access to settings for IEasyAEClient objects.")]
	public interface IEasyAEClientSettings
	{
		/// <summary>
		/// Both parameter properties reject null with ArgumentNullException, per their test
		/// annotations, so replace them with new objects rather than clearing them.
		/// </summary>
		[Description("Contains parameters that influence the behavior of just this instance of the component.")]
		[NotNull]
		[InvalidValue(null, typeof (ArgumentNullException))]
		EasyAEInstanceParameters InstanceParameters { get; set; }

		[Description("Contains parameters that influence the behavior of the component when it is isolated.")]
		[InvalidValue(null, typeof (ArgumentNullException))]
		[NotNull]
		EasyAEAdaptableParameters IsolatedParameters { get; set; }

		[Description("Specifies that you wish that the object instance works with an \"isolated\" connection to the OPC server, i.e. one that is not shared with other instances.")]
		bool Isolated { get; set; }
	}
}
