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
	/// Specifies the maximum amount of time the various operations are allowed to take.
	/// </summary>
	[Guid("676581F4-D660-4C5E-9663-3418073AEEF7")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Specifies the maximum amount of time the various operations are allowed to take.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyDAClientTimeouts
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
		/// Browse access paths timeout. Number of milliseconds.
		/// </summary>
		int BrowseAccessPaths { [Description("Browse access paths timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Browse nodes timeout. Number of milliseconds.
		/// </summary>
		int BrowseNodes { [Description("Browse nodes timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Browse properties timeout. Number of milliseconds.
		/// </summary>
		int BrowseProperties { [Description("Browse properties timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Browse servers timeout. Number of milliseconds.
		/// </summary>
		int BrowseServers { [Description("Browse servers timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Get property timeout. Number of milliseconds.
		/// </summary>
		int GetProperty { [Description("Get property timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Read item timeout. Number of milliseconds.
		/// </summary>
		int ReadItem { [Description("Read item timeout. Number of milliseconds.")] get; set; }

		/// <summary>
		/// Write item timeout. Number of milliseconds.
		/// </summary>
		int WriteItem { [Description("Write item timeout. Number of milliseconds.")] get; set; }
	}
}
