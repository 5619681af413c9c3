namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Assembly-qualified names of tester types, for use as attribute arguments.
	/// </summary>
	public static class TypeNames
	{
		/// <summary>
		/// The tester that creates instances through the default constructor.
		/// </summary>
		public const string UnitTestLibDefaultCtorTester =
			"BriviNex.UnitTestLib.Testers.DefaultCtorTester, " + AssemblyNames.UnitTestLib;
	}
}
