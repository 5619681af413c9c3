namespace BriviNex.EasyOpc.Engine
{
	using System; 

	#region Obsolete Types

	#endregion

	///<summary>
	///A namespace provides a grouping of semantically related types in the programming environment.
	///</summary>
	///<remarks>
	///<para>This type contains no runnable code. Its single purpose is providing a place on which Sandcastle can generate the 
	///namespace summary, as the summary itself can be only attached to the (invisible and non-documentable in the 
	///help file) AssemblyInfo.cs file. 
	///</para>
	/// </remarks>
	///<seealso cref="System.Object"/> 
	class NamespaceDoc
	{
		#region Private Parts
		#endregion
	}
}
