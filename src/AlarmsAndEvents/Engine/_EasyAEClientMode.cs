/*
 * Defines the COM-visible IDispatch contract for the client mode of the Alarms&Events client. It
 * repeats every member of _AEClientMode, the type its MembersFrom attribute names. It adds
 * AcknowledgerId, the string identifying who acknowledges conditions. _EasyAEInstanceParameters
 * exposes an object of this type as Mode.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using BaseLib;
	using JetBrains.Annotations;
	using BriviNex.BaseLib.Annotations;

	/// <summary>
	/// Specifies how the OPC client object performs various operations on OPC Alarms&amp;Events servers.
	/// </summary>
	[Guid("1907C649-CD2F-4D12-9FB1-9C31D755EF34")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_AEClientMode))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Specifies how the OPC client object performs various operations on OPC Alarms&Events servers.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyAEClientMode
	{
		/// <summary>
		/// Redeclared so that COM clients can reach System.Object's members through this interface.
		/// </summary>
		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		string ToString();

		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull]object obj);

		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		Type GetType();

		/// <summary>
		/// DispId 0 makes DisplayString the default member for late-bound callers.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// Empty rather than null when no standard name applies.
		/// </summary>
		[NotNull]
		string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [param: CanBeNull] set; }

		/// <summary>
		/// Like StandardName, its getter is annotated non-null while its setter accepts null, so
		/// readers need no null check.
		/// </summary>
		[NotNull]
		string AcknowledgerId { [Description("A string identifying who is acknowledging the conditions.")] get; [param: CanBeNull] set; }
	}
}
