#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.DataAccess.Engine
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using BaseLib;
	using JetBrains.Annotations;
	using BriviNex.EasyOpc.Engine;
	using BriviNex.BaseLib.Annotations;

	/// <summary>
	/// Contains parameters that are perpetually shared among all instances of the OPC Data Access client object.
	/// </summary>
	[Guid("7C0DDF5E-91A2-4FA2-B2EB-83A51360F016")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_EasyEngineParameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains parameters that are perpetually shared among all instances of the OPC Data Access client object.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyDAEngineParameters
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
		/// Auto adjustment period. Number of milliseconds.
		/// </summary>
		int AutoAdjustmentPeriod { [Description("Auto adjustment period. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Garbage collection period. Number of milliseconds.
		/// </summary>
		int GarbageCollectionPeriod { [Description("Garbage collection period. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Worker sleep delay. Number of milliseconds.
		/// </summary>
		int WorkerSleepDelay { [Description("Worker sleep delay. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Default event queue size.
		/// </summary>
		int DefaultEventQueueSize { [Description("Default event queue size.")] get; set; }

		/// <summary>
		/// Maximum client age. Number of milliseconds.
		/// </summary>
		int MaxClientAge { [Description("Maximum client age. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Maximum topic age. Number of milliseconds.
		/// </summary>
		int MaxTopicAge { [Description("Maximum topic age. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Client LRU size. Maximum number of OPC servers the engine can be connected to at a same time.
		/// </summary>
		int ClientLruSize { [Description("Client LRU size. Maximum number of OPC servers the engine can be connected to at a same time.")] get; set; }

		/// <summary>
		/// Topic LRU size. Maximum number of OPC items the engine can be connected to at a same time.
		/// </summary>
		int TopicLruSize { [Description("Topic LRU size. Maximum number of OPC items the engine can be connected to at a same time.")] get; set; }
	}
}
