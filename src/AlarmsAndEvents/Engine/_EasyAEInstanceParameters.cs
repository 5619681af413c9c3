/*
 * Defines the COM-visible IDispatch contract for the per-instance parameters of the Alarms&Events
 * client. It groups two sub-objects: HoldPeriods, an EasyAEClientHoldPeriods, and Mode, an
 * EasyAEClientMode. Both are settable but annotated non-null, and each carries an InvalidValue
 * attribute pairing null with ArgumentNullException, so assigning null is declared invalid and
 * either can be read without a null check. The remaining members are the System.Object members, a
 * default display string and a standard name.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using BaseLib;
	using BaseLib.Testing;
	using JetBrains.Annotations;
	using BriviNex.BaseLib.Annotations;

	/// <summary>
	/// Contains parameters that influence the behavior of just this instance of the component.
	/// </summary>
	[Guid("6EC497D4-DAFD-44FE-808B-E75B7B44D2FF")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains parameters that influence the behavior of just this instance of the component.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _EasyAEInstanceParameters
	{
		/// <summary>
		/// COM clients see only the members listed on the interface, so ToString, Equals,
		/// GetHashCode and GetType are repeated here.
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
		/// Non-null on read and empty when no standard name applies; null is accepted on write.
		/// </summary>
		[NotNull]
		string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [param: CanBeNull] set; }

		/// <summary>
		/// Specifies optimization parameters that reduce the load on the OPC server.
		/// </summary>
		[InvalidValue(null, typeof(ArgumentNullException))]
		[NotNull]
		EasyAEClientHoldPeriods HoldPeriods { [Description("Specifies optimization parameters that reduce the load on the OPC server.")] get; set; }

		/// <summary>
		/// Specifies common parameters.
		/// </summary>
		[InvalidValue(null, typeof(ArgumentNullException))]
		[NotNull]
		EasyAEClientMode Mode { [Description("Specifies common parameters.")] get; set; }
	}
}
