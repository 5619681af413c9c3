#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.DataAccess.Engine
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using BaseLib;
	using JetBrains.Annotations;
	using BriviNex.BaseLib.Annotations;

	/// <summary>
	/// Contains parameters that influence operations that target a specific OPC item.
	/// </summary>
	[Guid("670AE186-37A4-4ADF-AC38-25DB2962DED0")]
	[InterfaceKind(ComInterfaceKind.Class)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains parameters that influence operations that target a specific OPC item.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyDATopicParameters
	{
		/// <summary>
		/// System.Object members are restated here so that late-bound COM clients can reach them
		/// through IDispatch.
		/// </summary>
		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		string ToString();

		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull]object obj);

		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		/// <summary>
		/// GetType is kept as a method for parity with System.Object.
		/// </summary>
		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		Type GetType();

		/// <summary>
		/// DisplayString carries dispatch id 0, which makes it the default member of the object.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// Empty, never null, when the current combination matches no standard name; null is
		/// accepted when setting.
		/// </summary>
		[NotNull]
		string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [param: CanBeNull] set; }

		/// <summary>
		/// Abandon rate multiplier. Must be greater than or equal to 1.0.
		/// </summary>
		float AbandonRateMultiplier { [Description("Abandon rate multiplier. Must be greater than or equal to 1.0.")] get; set; }

		/// <summary>
		/// Abandon interval minimum. Number of milliseconds.
		/// </summary>
		int AbandonIntervalMinimum { [Description("Abandon interval minimum. Number of milliseconds.")] get; set; }

		/// <summary>
		/// When this setting is on, explicit item subscriptions honor the requested update rate precisely (without attempting to merge the neighboring rates into "buckets").
		/// </summary>
		bool ExactManualGroupMatch { [Description("When this setting is on, explicit item subscriptions honor the requested update rate precisely (without attempting to merge the neighboring rates into \"buckets\").")] get; set; }

		/// <summary>
		/// Fastest automatic update rate. Number of milliseconds.
		/// </summary>
		int FastestAutomaticUpdateRate { [Description("Fastest automatic update rate. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Fastest manual update rate. Number of milliseconds.
		/// </summary>
		int FastestManualUpdateRate { [Description("Fastest manual update rate. Number of milliseconds.")] get; set; }

		/// <summary>
		/// If your application specifies a percent deadband that is higher than the value of this property, the value of this property will be used instead.
		/// </summary>
		float HighestManualPercentDeadband { [Description("If your application specifies a percent deadband that is higher than the value of this property, the value of this property will be used instead.")] get; set; }

		/// <summary>
		/// If your application specifies a percent deadband that is lower than the value of this property, the value of this property will be used instead.
		/// </summary>
		float LowestManualPercentDeadband { [Description("If your application specifies a percent deadband that is lower than the value of this property, the value of this property will be used instead.")] get; set; }

		/// <summary>
		/// Speed-up weight. Must be greater than or equal to 0.0.
		/// </summary>
		float SpeedupWeight { [Description("Speed-up weight. Must be greater than or equal to 0.0.")] get; set; }

		/// <summary>
		/// Slow-down weight. Must be greater than or equal to 0.0.
		/// </summary>
		float SlowdownWeight { [Description("Slow-down weight. Must be greater than or equal to 0.0.")] get; set; }

		/// <summary>
		/// Slowest automatic update rate. Number of milliseconds.
		/// </summary>
		int SlowestAutomaticUpdateRate { [Description("Slowest automatic update rate. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Slowest manual update rate. Number of milliseconds.
		/// </summary>
		int SlowestManualUpdateRate { [Description("Slowest manual update rate. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Hysteresis for negative update rate changes. In percent, between 0.0 and 100.0.
		/// </summary>
		float UpdateRateNegativeHysteresis { [Description("Hysteresis for negative update rate changes. In percent, between 0.0 and 100.0.")] get; set; }

		/// <summary>
		/// Hysteresis for positive update rate changes. In percent, between 0.0 and 100.0.
		/// </summary>
		float UpdateRatePositiveHysteresis { [Description("Hysteresis for positive update rate changes. In percent, between 0.0 and 100.0.")] get; set; }

		/// <summary>
		/// Topic retrial delay. Number of milliseconds.
		/// </summary>
		int TopicRetrialDelay { [Description("Topic retrial delay. Number of milliseconds.")] get; set; }
	}
}
