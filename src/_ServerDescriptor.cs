/*
 * Declares the COM-visible descriptor that names and locates an OPC server, with further members
 * taken from _ObjectDescriptor. It offers two views of the server. One is URI parts that together
 * make up UrlString. The other is COM identifiers such as Clsid, ProgId, ObjectId, ServerClass and
 * MachineName. Several strings are annotated never null on read yet accept null on write.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Security;
using BriviNex.BaseLib.Testing;
using Guid = System.Guid;
using Type = System.Type;

namespace BriviNex.EasyOpc
{
	[CLSCompliant(false)]
	[ComVisible(true)]
	[InterfaceKind(ComInterfaceKind.PureImplicit)]
	[MembersFrom(typeof (_ObjectDescriptor))]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
	[Guid("8F84A55F-9C3F-47B6-9949-22AE6AA66288")]
	[Description("Contains information necessary to identify and connect to an OPC server, such as the server's ProgID.")]
	public interface _ServerDescriptor
	{
		[CanBeNull]
		string Authority { [Description("An authority part of the resource URI.")] get; set; }

		[CanBeNull]
		string PathAndQuery { [Description("Gets the concatenated Path and Query properties.")] get; set; }

		/// <summary>
		/// Joins Scheme and Authority, adding the colon and double slash only as needed. Like
		/// UserInfo, it is built from other parts yet is still settable.
		/// </summary>
		[CanBeNull]
		string SchemeAndAuthority { [Description("Gets the Scheme and Authority properties separated by a colon (:) and double forward slash (//) as needed.")] get; set; }

		[CanBeNull]
		string UserInfo { [Description("Gets the UserName and Password properties separated by a colon (:).")] get; set; }

		/// <summary>
		/// The getter is annotated never null while the setter accepts null, so callers need no
		/// null check after assigning null. ClsidString, Location, MachineName, ObjectId, ProgId
		/// and ServerClass follow the same split.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		string UrlString { [Description("A URL string of the resource.")] get; [CanBeNull] set; }

		[CanBeNull]
		string Fragment { [Description("The fragment portion of the URI.")] get; set; }

		[CanBeNull]
		string Host { [Description("The Domain Name System (DNS) host name or IP address of a server.")] get; set; }

		/// <summary>
		/// Read-only, as are Prefix, Technology and DisplayString.
		/// </summary>
		bool IsNull { [Description("Determines whether the resource descriptor is null.")] get; }

		[CanBeNull]
		string Password { [Description("The password associated with the user that accesses the URI.")] get; set; }

		[CanBeNull]
		string Path { [Description("The path to the resource referenced by the URI.")] get; set; }

		int Port { [Description("The port number of the URI.")] get; set; }

		/// <summary>
		/// The scheme followed by a colon; unlike Scheme, it is annotated never null.
		/// </summary>
		[NotNull]
		[InvalidValue(null, typeof (ArgumentNullException))]
		string Prefix { [Description("A scheme name followed by a colon.")] get; }

		[CanBeNull]
		string Query { [Description("The query information included in the URI.")] get; set; }

		[CanBeNull]
		string Scheme { [Description("The scheme name of the URI.")] get; set; }

		[CanBeNull]
		string UserName { [Description("The user name associated with the user that accesses the URI.")] get; set; }

		/// <summary>
		/// Required: null is rejected with ArgumentNullException, so security settings are changed
		/// by assigning a new NetworkSecurity object.
		/// </summary>
		[NotNull]
		[InvalidValue(null, typeof (ArgumentNullException))]
		NetworkSecurity NetworkSecurity { [Description("Security settings used when connecting to the endpoint.")] get; set; }

		/// <summary>
		/// Guid-typed, with a VBScript compatibility warning suppressed; ClsidString gives the
		/// CLSID as a string.
		/// </summary>
		[SuppressMessage("BriviNex.Interoperability", "CX1421:VBScriptCompatibility")]
		Guid Clsid { [Description("Contains the CLSID of the object.")] get; set; }

		[NotNull]
		string ClsidString { [Description("Contains the CLSID string of the object.")] get; [CanBeNull] set; }

		[NotNull]
		string Location { [Description("The object's location.")] get; [CanBeNull] set; }

		[NotNull]
		string MachineName { [Description("Name of the machine. Determines the computer on which the object is located.")] get; [CanBeNull] set; }

		/// <summary>
		/// Accepts the ProgID, {CLSID} or ProgID/{CLSID} form, whereas ServerClass holds a ProgID
		/// or {CLSID} and ProgId holds only the ProgID.
		/// </summary>
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
		[NotNull]
		string ObjectId { [Description("Contains the object ID, i.e. ProgID, {CLSID}, or ProgID/{CLSID}.")] get; [CanBeNull] set; }

		[NotNull]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
		string ProgId { [Description("Contains ProgID of the object.")] get; [CanBeNull] set; }

		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
		[NotNull]
		string ServerClass { [Description("Contains ProgID or {CLSID} of the object.")] get; [CanBeNull] set; }

		OpcTechnologies Technology { [Description("Determines the OPC technology used.")] get; }

		/// <summary>
		/// DispId(0) makes this the default member, so COM automation clients that use the object
		/// as a value get this string.
		/// </summary>
		[CanBeNull]
		[DispId(0)]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// The System.Object members are declared again so they are part of the COM-visible
		/// interface, where inherited object members would not otherwise show.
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
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		[Description("Gets the Type of the current instance.")]
		[CanBeNull]
		Type GetType();
	}
}
