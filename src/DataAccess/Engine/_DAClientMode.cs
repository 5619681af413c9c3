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
	/// Specifies allowed and desired methods of accessing the data in the OPC server.
	/// </summary>
	[Guid("75F73950-453B-4D85-A800-F809067F1C7F")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Parameters))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Specifies allowed and desired methods of accessing the data in the OPC server.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	public interface _DAClientMode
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
		/// When True, asynchronous OPC reads and writes will be allowed.
		/// </summary>
		bool AllowAsynchronousMethod { [Description("When True, asynchronous OPC reads and writes will be allowed.")] get; set; }

		/// <summary>
		/// When True, synchronous OPC reads and writes will be allowed.
		/// </summary>
		bool AllowSynchronousMethod { [Description("When True, synchronous OPC reads and writes will be allowed.")] get; set; }

		/// <summary>
		/// Determines whether synchronous or asynchronous OPC reads and writes will be preferred.
		/// </summary>
		DAReadWriteMethod DesiredMethod { [Description("Determines whether synchronous or asynchronous OPC reads and writes will be preferred.")] get; set; }
	}
}
