using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.EasyOpc;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Contains filtering conditions for OPC Alarms&amp;Events node browsing.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains filtering conditions for OPC Alarms&Events node browsing.")]
	[Guid("9DD27D53-A3CB-44BD-BA1E-61E8BD47BC07")]
	[InterfaceKind(ComInterfaceKind.Dual)]
	[MembersFrom(typeof(BriviNex.BaseLib._Parameters))]
	public interface _AEBrowseParameters
	{
		// --- Methods of Object ---

		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		String ToString();
		// --- Members accessible from both the class and an interface ---

		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] Object obj);
		/// <summary>
		/// GetHashCode is redeclared next to Equals so COM and script clients can reach both
		/// through this interface. The two must agree: objects that Equals reports as equal have to
		/// return the same hash code.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();
		/// <summary>
		/// GetType may return null per its annotation. CA1716 is suppressed because the name
		/// GetType matches a keyword in some .NET languages, and renaming it would break the member
		/// that COM clients bind to.
		/// </summary>
		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		Type GetType();

		// --- Properties ---

		/// <summary>
		/// Returns the display string.
		/// </summary>
		/// <remarks>
		/// <note>
		/// <see cref="DisplayString"/> is the default property of this object.
		/// </note>
		/// </remarks>
		[CanBeNull]
		[DispId(0)]
		String DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.
		/// </summary>
		/// <value>
		/// <para>
		/// A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [param: CanBeNull] set; }

		/// <summary>
		/// Specifies which subset of browse elements to return (areas, sources, or both).
		/// </summary>
		/// <value>
		/// <para>
		/// Which subset of browse elements to return (areas, sources, or both).
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AEBrowseFilter">AEBrowseFilter</see>.
		/// </para>
		/// </value>
		AEBrowseFilter BrowseFilter
		{ [Description("Specifies which subset of browse elements to return (areas, sources, or both).")]get; set; }

		/// <summary>
		/// A server specific filter string (empty string for no filtering).
		/// </summary>
		/// <value>
		/// <para>
		/// A server specific filter string (empty string for no filtering).
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String VendorFilter { [Description("A server specific filter string (empty string for no filtering).")] get; [param: CanBeNull] set; }
	}
}
