using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Facets
{
	/// <summary>
	/// Attaches a facet (a type implementing a facet interface, in another assembly) to the type to which it is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
	public sealed class FacetAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="facetTypeName">Assembly-qualified name of the type that provides the facet.</param>
		/// <param name="facetInterface">The facet interface that the type implements.</param>
		/// <param name="name">The name of the facet.</param>
		public FacetAttribute([CanBeNull] string facetTypeName, [CanBeNull] Type facetInterface, [CanBeNull] string name)
		{
			FacetTypeName = facetTypeName;
			FacetInterface = facetInterface;
			Name = name;
		}

		/// <summary>
		/// Assembly-qualified name of the type that provides the facet.
		/// </summary>
		[CanBeNull]
		public string FacetTypeName { get; }

		/// <summary>
		/// The facet interface that the type implements.
		/// </summary>
		[CanBeNull]
		public Type FacetInterface { get; }

		/// <summary>
		/// The name of the facet.
		/// </summary>
		[CanBeNull]
		public string Name { get; }
	}
}
