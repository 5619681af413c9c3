using System;
using System.Globalization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// Supplies the technology-specific parts of mapping to a mapper: the type mapping definitions, the mappings
	/// with their sources, and the values of meta-members.
	/// </summary>
	public abstract class AbstractMappingProvider
	{
		/// <summary>
		/// Creates a new (empty) type mapping definition.
		/// </summary>
		[NotNull]
		public abstract AbstractTypeMappingDefinition NewTypeMappingDefinition();

		/// <summary>
		/// Creates the mapping, with its source, for a loaded member definition in the given context.
		/// </summary>
		/// <param name="memberMappingDefinition">The member definition.</param>
		/// <param name="mappingContext">The context, with the member definition applied.</param>
		/// <returns>The mapping, or null when the member needs none (for example, a node that only has members).</returns>
		[CanBeNull]
		public abstract AbstractMapping NewMapping([NotNull] AbstractMemberMappingDefinition memberMappingDefinition,
			[NotNull] AbstractMappingContext mappingContext);

		/// <summary>
		/// Returns a value of a given meta-member. This class knows no meta-members.
		/// </summary>
		/// <param name="metaName">Name of the meta-member.</param>
		/// <param name="targetObject">The object to query.</param>
		/// <param name="mappingContext">The context containing special behavior instructions.</param>
		/// <param name="mapper">The mapper that may be involved in the operation.</param>
		/// <returns>Value of the specified meta-member.</returns>
		/// <exception cref="MappingException">The meta-member is not known.</exception>
		protected virtual object GetMetaValue([NotNull] String metaName, [NotNull] Object targetObject,
			[NotNull] AbstractMappingContext mappingContext, [NotNull] AbstractMapper mapper)
		{
			throw new MappingException(String.Format(CultureInfo.InvariantCulture, "Unknown meta-member \"{0}\".", metaName));
		}

		internal object QueryMetaValue([NotNull] String metaName, [NotNull] Object targetObject,
			[NotNull] AbstractMappingContext mappingContext, [NotNull] AbstractMapper mapper)
		{
			return GetMetaValue(metaName, targetObject, mappingContext, mapper);
		}
	}
}
