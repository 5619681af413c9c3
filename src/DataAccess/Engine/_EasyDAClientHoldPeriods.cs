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
	/// Contains optimization parameters that reduce the load on the OPC server by keeping the connections open should they be soon needed again.
	/// </summary>
	[Guid("8548763D-C694-4584-8091-05FB6EC0AA23")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains optimization parameters that reduce the load on the OPC server by keeping the connections open should they be soon needed again.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyDAClientHoldPeriods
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
		/// After an Item object is detached (UnsubscribeItem after SubscribeItem), connection to the OPC item will be maintained at least for the time period specified here.
		/// </summary>
		int ItemDetach { [Description("After an Item object is detached (UnsubscribeItem after SubscribeItem), connection to the OPC item will be maintained at least for the time period specified here.")] get; set; }

		/// <summary>
		/// After a server object is detached, connection to the OPC server will be maintained at least for the time period specified here.
		/// </summary>
		int ServerDetach { [Description("After a server object is detached, connection to the OPC server will be maintained at least for the time period specified here.")] get; set; }

		/// <summary>
		/// After an item read call, connection to an OPC item will be maintained at least for the time period specified here.
		/// </summary>
		int TopicRead { [Description("After an item read call, connection to an OPC item will be maintained at least for the time period specified here.")] get; set; }

		/// <summary>
		/// After an item write call, connection to an OPC item will be maintained at least for the time period specified here.
		/// </summary>
		int TopicWrite { [Description("After an item write call, connection to an OPC item will be maintained at least for the time period specified here.")] get; set; }
	}
}
