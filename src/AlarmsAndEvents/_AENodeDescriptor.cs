using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Browsing;
using BriviNex.EasyOpc;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Contains information necessary to identify an OPC Alarms&amp;Events node (area or source), such as its QualifiedName.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualifiedName")]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains information necessary to identify an OPC Alarms&Events node (area or source), such as its QualifiedName.")]
	[Guid("51B70D4E-D4E6-4ADE-8AF4-1348873B213B")]
	[InterfaceKind(ComInterfaceKind.Dual)]
	[MembersFrom(typeof(_NodeDescriptor))]
	public interface _AENodeDescriptor
	{
		// --- Methods of Object ---

		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		String ToString();
		/// <summary>
		/// Equals is a separate member from Match further down, which compares one node descriptor
		/// against another. Code that relies on one of them cannot assume it behaves like the
		/// other.
		/// </summary>
		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] Object obj);
		/// <summary>
		/// Equal node descriptors must return equal hash codes. BrowsePath, NodePath and
		/// QualifiedName are settable, so a hash drawn from them changes when they are modified.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();
		/// <summary>
		/// Annotated as possibly null. CA1716 is suppressed because GetType matches a keyword in
		/// some languages, and the name is kept as it is for COM binding.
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
		/// The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons.
		/// </summary>
		/// <value>
		/// <para>
		/// The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String ArgumentString { [Description("The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons.")] get; }

		/// <summary>
		/// Specifies the browse path for the OPC node.
		/// </summary>
		/// <value>
		/// <para>
		/// The browse path for the OPC node.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="BrowsePath">BrowsePath</see>.
		/// </para>
		/// </value>
		[CanBeNull]
		BrowsePath BrowsePath
		{ [Description("Specifies the browse path for the OPC node.")]get; set; }

		/// <summary>
		/// Determines whether the node descriptor is null, i.e. specifies neither node ID nor a browse path.
		/// </summary>
		/// <value>
		/// <para>
		/// Whether the node descriptor is null, i.e. specifies neither node ID nor a browse path.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool IsNull
		{ [Description("Determines whether the node descriptor is null, i.e. specifies neither node ID nor a browse path.")]get; }

		/// <summary>
		/// Determines whether this object describes a root of the address space.
		/// </summary>
		/// <value>
		/// <para>
		/// Whether this object describes a root of the address space.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool IsRoot
		{ [Description("Determines whether this object describes a root of the address space.")]get; }

		/// <summary>
		/// Contains node identifier (empty string for the root, null reference if unknown).
		/// </summary>
		/// <value>
		/// <para>
		/// Node identifier (empty string for the root, null reference if unknown).
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[CanBeNull]
		String NodeId { [Description("Contains node identifier (empty string for the root, null reference if unknown).")] get; }

		/// <summary>
		/// Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML.
		/// </summary>
		/// <value>
		/// <para>
		/// Node path (empty string for the root, null reference if unknown). Only used with OPC XML.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[CanBeNull]
		String NodePath
		{ [Description("Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML.")]get; set; }

		// --- Members accessible from both the class and an interface ---

		/// <summary>
		/// Determines whether the node descriptor matches another node descriptor.
		/// </summary>
		/// <param name="other">Node descriptor to match.</param>
		/// <returns>True if matched; false if not matched.</returns>
		[Description("Determines whether the node descriptor matches another node descriptor.")]
		bool Match([NotNull]object other);

		/// <summary>
		/// Contains OPC qualified name (empty string for the root, null reference if unknown).
		/// </summary>
		/// <value>
		/// <para>
		/// OPC qualified name (empty string for the root, null reference if unknown).
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[CanBeNull]
		String QualifiedName
		{ [Description("Contains OPC qualified name (empty string for the root, null reference if unknown).")]get; set; }

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		[NotNull]
		[Description("Creates a new object that is a copy of the current instance.")]
		AENodeDescriptor Clone();
	}
}
