#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using System.Security.AccessControl;
using System.ServiceModel;
using System.Runtime.InteropServices;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Browsing;

namespace BriviNex.EasyOpc
{
	#region Types

	/// <summary>
	/// Types of technologies used by OPC specifications.
	/// </summary>
	[CLSCompliant(true)]
	[ComVisible(true)]
	[Description(@"Types of technologies used by OPC specifications.")]
	[Designable]
	[Flags]
	[Guid("9F638ECC-D503-4B1F-860E-615F4EA765FB")]
	public enum OpcTechnologies
	{
		/// <summary>
		/// No technology.
		/// </summary>
		[Description("No technology.")]
		None = 0,

		/// <summary>
		/// Unknown technology.
		/// </summary>
		[Description("Unknown technology.")]
		Unknown = 0x01,

		/// <summary>
		/// OPC specifications based on COM/DCOM.
		/// </summary>
		[Description("OPC specifications based on COM/DCOM.")]
		Com = 0x02,

		/// <summary>
		/// OPC specifications based on XML (Web Services/SOAP).
		/// </summary>
		[Description("OPC specifications based on XML (Web Services/SOAP).")]
		Xml = 0x04,

		/// <summary>
		/// All technologies.
		/// </summary>
		[Description("All technologies.")]
		All = Unknown | Com | Xml,
	}

	/// <summary>
	/// The server family or families. A server family is a functionality area, usually represented as set of interfaces supported by the server.
	/// </summary>
	[CLSCompliant(true)]
	[ComVisible(true)]
	[Description(@"The server family or families. A server family is a functionality area, usually represented as set of interfaces supported by the server.")]
	[Designable]
	[Editor("BriviNex.BaseLib.Design.FlagsEnumEditor, " + BriviNex.BaseLib.AssemblyNames.BaseLibDesign, typeof(System.Drawing.Design.UITypeEditor))]
	[Flags]
	[Guid("3E913DF1-795C-46EE-8578-D0ABA564CE06")]
	public enum ServerFamilies
	{
		/// <summary>
		/// No servers.
		/// </summary>
		[Description("No servers.")]
		None = 0x00000000,

		/// <summary>
		/// OPC Data Access (OPC-DA) servers. Also covers OPC XML-DA servers.
		/// </summary>
		[Description("OPC Data Access (OPC-DA) servers. Also covers OPC XML-DA servers.")]
		OpcDataAccess = 0x00000001,

		/// <summary>
		/// OPC Alarms&amp;Events (OPC-A&amp;E) servers.
		/// </summary>
		[Description("OPC Alarms&Events (OPC-A&E) servers.")]
		OpcAlarmsAndEvents = 0x00000002,

		/// <summary>
		/// OPC Data Access (OPC-DA) and OPC Alarms&amp;Events (OPC-A&amp;E) servers.
		/// </summary>
		[Description("OPC Data Access (OPC-DA) and OPC Alarms&Events (OPC-A&E) servers.")]
		All = OpcDataAccess | OpcAlarmsAndEvents
	}

	#endregion

	#region Interfaces

	/// <summary>
	/// Contains information about which specifications the OPC server claims to support.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[CLSCompliant(false)]
	[ComVisible(true)]
	[Description("Contains information about which specifications the OPC server claims to support.")]
	[InterfaceKind(ComInterfaceKind.Dispatch)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[MembersFrom(typeof(_Info))]
	[Guid("B4D14EDE-17C0-4FA3-9A98-C38229D1A70A")]
	public interface _ServerCategories
	{
		/// <summary>
		/// The server families that correspond to server categories represented by this object.
		/// </summary>
		ServerFamilies Families
		{ [Description("The server families that correspond to server categories represented by this object.")] get; }

		/// <summary>
		/// Gets or sets information about OPC server's support of OPC Alarms and Events 1.0 specification.
		/// </summary>
		bool OpcAlarmsAndEvents10 { [Description("Gets or sets information about OPC server's support of OPC Alarms and Events 1.0 specification.")] get; set; }
		/// <summary>
		/// Gets information about OPC server's support of OPC Data Access 1.0 specification.
		/// </summary>
		bool OpcDataAccess10 { [Description("Gets information about OPC server's support of OPC Data Access 1.0 specification.")] get; set; }
		/// <summary>
		/// Gets information about OPC server's support of OPC Data Access 2.0 specification.
		/// </summary>
		bool OpcDataAccess20 { [Description("Gets information about OPC server's support of OPC Data Access 2.0 specification.")] get; set; }
		/// <summary>
		/// Gets information about OPC server's support of OPC Data Access 2.0 specification.
		/// </summary>
		bool OpcDataAccess30 { [Description("Gets information about OPC server's support of OPC Data Access 2.0 specification.")] get; set; }
		/// <summary>
		/// Gets information about OPC server's support of OPC XML Data Access 1.0 specification.
		/// </summary>
		bool OpcXmlDataAccess10 { [Description("Gets information about OPC server's support of OPC XML Data Access 1.0 specification.")] get; set; }

		/// <summary>
		/// The display string for the current object.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString
		{ [Description("The display string for the current object.")] get; }

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
		/// </summary>
		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] object obj);

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		/// <summary>
		/// Gets the Type of the current instance. Works around the runtime type mechanism that uses the underlying COM object's own GetType method.
		/// </summary>
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		[CanBeNull]
		new Type GetType();

		/// <summary>
		/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </summary>
		[Description("Returns a string that represents the current object.")]
		[CanBeNull]
		string ToString();
	}

	/// <summary>
	/// Contains information necessary to identify a node in OPC address space. It can be its unique identifier and/or path to it.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[CLSCompliant(false)]
	[ComVisible(true)]
	[Description("Contains information necessary to identify a node in OPC address space.")]
	[InterfaceKind(ComInterfaceKind.Dispatch)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("275C63F2-402F-4723-B232-5845517DD66A")]
	public interface _NodeDescriptor
	{
		/// <summary>
		/// Contains node identifier (empty string for the root, null reference if unknown).
		/// </summary>
		[CanBeNull]
		string NodeId
		{ [Description("Contains node identifier (empty string for the root, null reference if unknown).")] get; }

		/// <summary>
		/// Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML.
		/// </summary>
		[CanBeNull]
		string NodePath
		{ [Description("Contains node path (empty string for the root, null reference if unknown). Only used with OPC XML.")] get; set; }

		/// <summary>
		/// Specifies the browse path for the OPC node.
		/// </summary>
		[CanBeNull]
		BrowsePath BrowsePath
		{ [Description("Specifies the browse path for the OPC node.")] get; set; }

		/// <summary>
		/// The display string for the current object.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString
		{ [Description("The display string for the current object.")] get; }

		/// <summary>
		/// The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons.
		/// </summary>
		[NotNull]
		string ArgumentString
		{ [Description("The node descriptor in form of an argument string, i.e. a key=value pairs separated by semicolons.")] get; }

		/// <summary>
		/// Determines whether this object describes a root of the address space.
		/// </summary>
		bool IsRoot
		{ [Description("Determines whether this object describes a root of the address space.")] get; }

		/// <summary>
		/// Determines whether the node descriptor is null, i.e. specifies neither node ID nor a browse path.
		/// </summary>
		bool IsNull
		{ [Description("Determines whether the node descriptor is null, i.e. specifies neither node ID nor a browse path.")] get; }

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		[Description("Returns a string that represents the current object.")]
		[CanBeNull]
		string ToString();

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
		/// </summary>
		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] object obj);

		/// <summary>
		/// Determines whether the node descriptor matches another node descriptor.
		/// </summary>
		[Description("Determines whether the node descriptor matches another node descriptor.")]
		bool Match([NotNull] object other);

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		/// <summary>
		/// Gets the Type of the current instance. Works around the runtime type mechanism that uses the underlying COM object's own GetType method.
		/// </summary>
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		[CanBeNull]
		new Type GetType();
	}

	#endregion
}

#pragma warning restore 1591
