/*
 * Defines the COM-visible IDispatch contract for a mode object that describes how Alarms&Events
 * operations are performed. It exposes only the System.Object members, a default display string
 * and a settable standard name. _EasyAEClientMode in this document repeats all of these members
 * and adds AcknowledgerId.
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
	/// Specifies how various operations are performed on OPC Alarms&amp;Events servers.
	/// </summary>
	[Guid("EA583E10-7DC7-43A6-B29E-3CA5FBFC28DB")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Specifies how various operations are performed on OPC Alarms&Events servers.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _AEClientMode
	{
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
		/// DispId 0 marks DisplayString as the default member, the value a late-bound client gets
		/// when it uses the object without naming a member.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// The getter is non-null and yields an empty string when the parameter combination has no
		/// standard name, while the setter accepts null.
		/// </summary>
		[NotNull]
		string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [param: CanBeNull] set; }
	}
}
