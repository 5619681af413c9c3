#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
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
	[Guid("82B958B9-55EA-4843-BBC2-3F3362AF377C")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_EasyClientParameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains parameters that influence operations that target a specific OPC server a whole.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyAEClientParameters
	{
		/// <summary>
		/// These members are restated so that late-bound callers through IDispatch can use them.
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
		/// GetType stays a method to match the System.Object signature.
		/// </summary>
		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		Type GetType();

		/// <summary>
		/// Dispatch id 0 makes DisplayString the value shown by COM hosts.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// The getter never returns null; it is empty when no standard name applies, and a null
		/// assignment is accepted.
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
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
		bool TurnOffActivationSecurity { [Description("Indicates that activation security should be turned off when the OPC server object is created.")] get; set; }
		
		/// <summary>
		/// Sets the authentication level for COM object access to None.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
		bool TurnOffCallSecurity { [Description("Sets the authentication level for COM object access to None.")] get; set; }

		/// <summary>
		/// Indicates that custom security settings should be used for COM object access.
		/// </summary>
		bool UseCustomSecurity { [Description("Indicates that custom security settings should be used for COM object access.")] get; set; }


		/// <summary>
		/// The maximum number of requests in a global queue.
		/// </summary>
		int RequestQueueSize { [Description("The maximum number of requests in a global queue.")] get; set; }

		/// <summary>
		/// Size of the internal queue that holds callback data from the OPC server.
		/// </summary>
		int LinkCallbackQueueSize { [Description("Size of the internal queue that holds callback data from the OPC server.")] get; set; }

		/// <summary>
		/// The maximum number of responses in a global queue.
		/// </summary>
		int ResponseQueueSize { [Description("The maximum number of responses in a global queue.")] get; set; }

		/// <summary>
		/// Number of nodes requested in one call when browsing for OPC areas or sources.
		/// </summary>
		int BrowseNodesChunk { [Description("Number of nodes requested in one call when browsing for OPC areas or sources.")] get; set; }

		/// <summary>
		/// Link retrial period. Number of milliseconds.
		/// </summary>
		int LinkRetrialPeriod { [Description("Link retrial period. Number of milliseconds.")] get; set; }
	}
}
