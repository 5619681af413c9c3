namespace BriviNex.EasyOpc.LiveMapping
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.Runtime.InteropServices;
	using System.Diagnostics.Contracts;
	using JetBrains.Annotations;
	using BriviNex.BaseLib.Testing;
	using BriviNex.BaseLib.Xml;

	#region Enumerations

	#endregion

	#region Delegates

	#endregion

	#region Event Argument Classes

	#endregion

	#region Event Source Classes

	#endregion

	#region Class Descriptor

	#endregion

	#region Class ServerAttribute

	/// <summary>
	///   Specifies the OPC server for the mapping.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
	[ComVisible(false)]
	[SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
	[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
	[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	public sealed class ServerAttribute : Attribute
	{
		#region Public Constants and Constant-like Definitions

		/// <summary>
		/// The empty string is the default for both the machine name and the server class.
		/// </summary>
		public const string DefaultMachineName = "";
		public const string DefaultServerClass = "";
		public const string DefaultUrlString = "opcda:";

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every property null: the mapping context takes either the UrlString alone, or the
		/// ServerClass with an optional MachineName, from what the attribute usage sets.
		/// </summary>
		public ServerAttribute()
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// A nullable setting; null unless the attribute usage sets it.
		/// </summary>
		[CanBeNull]
		public string MachineName { get; set; }

		[CanBeNull]
		public string ServerClass { get; set; }

		[CanBeNull]
		public string UrlString { get; set; }

		#endregion
	}
	#endregion
}
