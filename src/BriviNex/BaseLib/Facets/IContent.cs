namespace BriviNex.BaseLib.Facets
{
	/// <summary>
	/// Facet interface of types that present the content of an object.
	/// </summary>
	public interface IContent
	{
	}
}
