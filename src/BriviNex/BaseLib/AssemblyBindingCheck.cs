/*
 * Builds fully qualified assembly display names as compile-time string constants. Each name joins
 * a simple name with the shared version, a neutral culture and the shared public key token.
 * AssemblyProperties holds the version, PublicKeyTokens holds the token, and one AssemblyNames
 * class per namespace concatenates them. Because every part is const, each result is a constant
 * too, so it can be used in attribute arguments such as the Editor attribute on ServerFamilies.
 * Editing the version or the token in one place changes every name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using JetBrains.Annotations;
using BriviNex.BaseLib;

/// <summary>
/// Declared in the global namespace, so code in both namespaces below reaches it without a using
/// directive or qualifier.
/// </summary>
internal static class AssemblyProperties
{
	public const string AssemblyVersion = "5.40.315.1";
	/// <summary>
	/// Kept equal to AssemblyVersion, but the names in this file read only AssemblyVersion.
	/// </summary>
	public const string AssemblyFileVersion = "5.40.315.1";
}


namespace BriviNex.BaseLib
{
	[SuppressMessage("BriviNex.Documentation", "CX5302:NamespaceDocClassForNonPublic")]
	internal static class AssemblyNames
	{
		/// <summary>
		/// The constant is made only of literals and other constants, so the compiler folds it into
		/// one string and it can never be null.
		/// </summary>
		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLib =
			"BriviNex.BaseLib, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLibDesign =
			"BriviNex.BaseLibDesign, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		/// <summary>
		/// Here the simple name puts a dot before "Design", unlike BaseLibDesign. The presentation
		/// design name therefore cannot be derived from BaseLibPresentation by appending the same
		/// suffix the other design names use.
		/// </summary>
		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLibPresentationDesign =
			"BriviNex.BaseLibPresentation.Design, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLibFactory =
			"BriviNex.BaseLibFactory, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLibForms =
			"BriviNex.BaseLibForms, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLibPresentation =
			"BriviNex.BaseLibPresentation, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string BaseLibToolbox =
			"BriviNex.BaseLibToolbox, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string UnitTestLib =
			"BriviNex.UnitTestLib, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;
	}


	/// <summary>
	/// Separate from AssemblyNames so that both namespaces share a single token value.
	/// </summary>
	[SuppressMessage("BriviNex.Documentation", "CX5302:NamespaceDocClassForNonPublic")]
	internal static class PublicKeyTokens
	{
		/// <summary>
		/// Appended after "PublicKeyToken=" in every name of both classes. Changing it renames
		/// every assembly, and a name with a different token refers to a different strong-named
		/// assembly.
		/// </summary>
		public const string BriviNex2004 = "6faddca41dacb409";
	}
}


namespace BriviNex.EasyOpc
{
	/// <summary>
	/// Inside BriviNex.EasyOpc an unqualified AssemblyNames resolves to this class, so the BaseLib
	/// names must be written fully qualified, as External.cs does.
	/// </summary>
	[SuppressMessage("BriviNex.Documentation", "CX5301:NamespaceDocClassForPublic")]
	internal static class AssemblyNames
	{

		/// <summary>
		/// Inside BriviNex.EasyOpc, AssemblyProperties resolves from the global namespace.
		/// PublicKeyTokens resolves through the using BriviNex.BaseLib directive at the top of the
		/// file.
		/// </summary>
		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassic =
			"BriviNex.EasyOpcClassic, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicDesign =
			"BriviNex.EasyOpcClassicDesign, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicFactory =
			"BriviNex.EasyOpcClassicFactory, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicForms =
			"BriviNex.EasyOpcClassicForms, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicInternal =
			"BriviNex.EasyOpcClassicInternal, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		/// <summary>
		/// This name and the x86 one differ only in their architecture suffix, and neither follows
		/// the plain "BriviNex." prefix the others use.
		/// </summary>
		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicRaw_amd64 =
			"App_Web_BriviNex.EasyOpcClassicRaw.amd64, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicRaw_x86 =
			"App_Web_BriviNex.EasyOpcClassicRaw.x86, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

		[NotNull]
		[SuppressMessage("BriviNex.Contracts", "CX5103:FieldNotNullInvariant")]
		public const string EasyOpcClassicToolbox =
			"BriviNex.EasyOpcClassicToolbox, Version=" + AssemblyProperties.AssemblyVersion + ", Culture=neutral, PublicKeyToken=" + PublicKeyTokens.BriviNex2004;

	}
}
