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
	/// Specifies the "hints" for OPC update rates used when other explicit information is missing.
	/// </summary>
	[Guid("CD0824FA-A712-42AF-8FC5-B28885CF0357")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Specifies the \"hints\" for OPC update rates used when other explicit information is missing.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyDAClientUpdateRates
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
		/// After an item read call, the initial update rate of the item is set to this value (for new items), or the current update rate is lowered to this value (for existing items). In milliseconds.
		/// </summary>
		int ReadAutomatic { [Description("After an item read call, the initial update rate of the item is set to this value (for new items), or the current update rate is lowered to this value (for existing items). In milliseconds.")] get; set; }

		/// <summary>
		/// After an item write call, the initial update rate of the item is set to this value (for new items), or the current update rate is lowered to this value (for existing items). In milliseconds.
		/// </summary>
		int WriteAutomatic { [Description("After an item write call, the initial update rate of the item is set to this value (for new items), or the current update rate is lowered to this value (for existing items). In milliseconds.")] get; set; }
	}
}
