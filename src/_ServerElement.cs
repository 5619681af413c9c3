/*
 * Declares the COM-visible record of information gathered about one OPC server, with further
 * members taken from _Info. It holds identifiers (Clsid, ProgId, version-independent ProgId,
 * ServerClass), readable text (Description, Vendor), the specifications the server claims to
 * support and a URL.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;
using Guid = System.Guid;
using Type = System.Type;

namespace BriviNex.EasyOpc
{
	[CLSCompliant(false)]
	[ComVisible(true)]
	[InterfaceKind(ComInterfaceKind.PureImplicit)]
	[MembersFrom(typeof (_Info))]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
	[Guid("2E13A404-1528-4924-9B3B-A906A10E4092")]
	[Description("Contains information gathered about an OPC server.")]
	public interface _ServerElement
	{
		[SuppressMessage("BriviNex.Interoperability", "CX1421:VBScriptCompatibility")]
		Guid Clsid { [Description("OPC server's class identifier (CLSID).")] get; set; }

		/// <summary>
		/// Like Description, Location, ProgId, UrlString, Vendor and VersionIndependentProgId,
		/// reading is annotated never null while null may be assigned.
		/// </summary>
		[NotNull]
		string ClsidString { [Description("Contains the CLSID string of the server.")] get; [CanBeNull] set; }

		[NotNull]
		string Description { [Description("User readable name for the OPC server.")] get; [CanBeNull] set; }

		[NotNull]
		string Location { [Description("The server's location.")] get; [CanBeNull] set; }

		[NotNull]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
		string ProgId { [Description("A string value indicating the programmatic identifier (ProgID) of the OPC server.")] get; [CanBeNull] set; }

		/// <summary>
		/// Required: null is rejected with ArgumentNullException, so replace the categories with a
		/// new object rather than clearing them.
		/// </summary>
		[InvalidValue(null, typeof (ArgumentNullException))]
		[NotNull]
		ServerCategories ServerCategories { [Description("Information about which specifications the OPC server claims to support.")] get; set; }

		/// <summary>
		/// Get-only here, unlike in _ServerDescriptor, and it is the string to pass to other
		/// methods to identify this server.
		/// </summary>
		[InvalidValue(null, typeof (ArgumentNullException))]
		[NotNull]
		string ServerClass { [Description("A string usable for identification of the OPC server when passed to other methods.")] get; }

		/// <summary>
		/// Settable here, whereas _ServerDescriptor exposes Technology as read-only.
		/// </summary>
		OpcTechnologies Technology { [Description("Determines the OPC technology used.")] get; set; }

		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		string UrlString { [Description("A URL string of the server.")] get; [CanBeNull] set; }

		[NotNull]
		string Vendor { [Description("Vendor name.")] get; [CanBeNull] set; }

		[NotNull]
		string VersionIndependentProgId { [Description("Version-independent programmatic identifier of the OPC server application.")] get; [CanBeNull] set; }

		/// <summary>
		/// DispId(0) makes DisplayString the default COM member, as in _ServerDescriptor.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// The object members are declared again so COM clients can call them through this
		/// interface.
		/// </summary>
		[Description("Returns a string that represents the current object.")]
		[CanBeNull]
		string ToString();

		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] object obj);

		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[Description("Gets the Type of the current instance.")]
		[CanBeNull]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		Type GetType();
	}
}
