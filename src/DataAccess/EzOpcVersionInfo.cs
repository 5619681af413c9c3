namespace BriviNex.EasyOpc.DataAccess
{
	/// <summary>
	/// Version information of the product assemblies, as constants usable in attribute arguments
	/// (such as the assembly-qualified type names in [Tester]).
	/// </summary>
	internal static class EzOpcVersionInfo
	{
		/// <summary>
		/// The version of the product assemblies.
		/// </summary>
		public const string Version = AssemblyProperties.AssemblyVersion;

		/// <summary>
		/// The public key token of the product assemblies.
		/// </summary>
		public const string PublicKeyToken = BriviNex.BaseLib.PublicKeyTokens.BriviNex2004;
	}
}
