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
	/// Contains parameters that influence operations that target a specific OPC server a whole.
	/// </summary>
	[Guid("B3FCC651-7238-4EFA-B69F-A8C5CFC28AC2")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_EasyClientParameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains parameters that influence operations that target a specific OPC server a whole.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyDAClientParameters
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
		/// Client reconnect delay. Number of milliseconds.
		/// </summary>
		int ClientReconnectDelay { [Description("Client reconnect delay. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Indicates execution contexts in which the OPC server object is to be run.
		/// </summary>
		int ExecutionContext { [Description("Indicates execution contexts in which the OPC server object is to be run.")] get; set; }

		/// <summary>
		/// Server failed reconnect delay. Number of milliseconds.
		/// </summary>
		int ServerFailedReconnectDelay { [Description("Server failed reconnect delay. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Server shutdown reconnect delay. Number of milliseconds.
		/// </summary>
		int ServerShutdownReconnectDelay { [Description("Server shutdown reconnect delay. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Server status check period. Number of milliseconds.
		/// </summary>
		int ServerStatusCheckPeriod { [Description("Server status check period. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Indicates that activation security should be turned off when the OPC server object is created.
		/// </summary>
		bool TurnOffActivationSecurity { [Description("Indicates that activation security should be turned off when the OPC server object is created.")] get; set; }

		/// <summary>
		/// Sets the authentication level for COM object access to None.
		/// </summary>
		bool TurnOffCallSecurity { [Description("Sets the authentication level for COM object access to None.")] get; set; }

		/// <summary>
		/// Indicates that custom security settings should be used for COM object access.
		/// </summary>
		bool UseCustomSecurity { [Description("Indicates that custom security settings should be used for COM object access.")] get; set; }

		/// <summary>
		/// Number of nodes requested in one call when browsing for OPC branches or leaves.
		/// </summary>
		int BrowseNodesChunk { [Description("Number of nodes requested in one call when browsing for OPC branches or leaves.")] get; set; }

		/// <summary>
		/// Indicates whether the element names in the OPC server are case sensitive.
		/// </summary>
		bool ElementNameCaseSensitive { [Description("Indicates whether the element names in the OPC server are case sensitive.")] get; set; }

		/// <summary>
		/// Size of the internal queue that holds callback data from the OPC server.
		/// </summary>
		int LinkCallbackQueueSize { [Description("Size of the internal queue that holds callback data from the OPC server.")] get; set; }

		/// <summary>
		/// Number of buckets per decade of percent deadband.
		/// </summary>
		float PercentDeadbandBucketsPerDecade { [Description("Number of buckets per decade of percent deadband.")] get; set; }

		/// <summary>
		/// Size of the internal queue that holds requests related to operations on OPC items.
		/// </summary>
		int RequestQueueSize { [Description("Size of the internal queue that holds requests related to operations on OPC items.")] get; set; }

		/// <summary>
		/// Size of the internal queue that holds responses related to operations on OPC items.
		/// </summary>
		int ResponseQueueSize { [Description("Size of the internal queue that holds responses related to operations on OPC items.")] get; set; }

		/// <summary>
		/// Topic processing interval timeout. Number of milliseconds.
		/// </summary>
		int TopicProcessingIntervalTimeout { [Description("Topic processing interval timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Topic processing total timeout. Number of milliseconds.
		/// </summary>
		int TopicProcessingTotalTimeout { [Description("Topic processing total timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Topic retrial period. Number of milliseconds.
		/// </summary>
		int TopicRetrialPeriod { [Description("Topic retrial period. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Number of buckets per decade of update rate.
		/// </summary>
		float UpdateRateBucketsPerDecade { [Description("Number of buckets per decade of update rate.")] get; set; }
	}
}
