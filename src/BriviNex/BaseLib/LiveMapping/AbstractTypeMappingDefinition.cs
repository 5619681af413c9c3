using System;
using System.Reflection;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// The mapping definition of a mapped type, loaded from the type's attributes. It also creates the definitions of
	/// the type's members.
	/// </summary>
	public abstract class AbstractTypeMappingDefinition
	{
		/// <summary>
		/// The type this definition was loaded from, or null before it is loaded.
		/// </summary>
		[CanBeNull]
		public Type Type { get; private set; }

		/// <summary>
		/// Loads the content of this definition from the specified type.
		/// </summary>
		/// <param name="type">The type to load from.</param>
		/// <param name="mappingProvider">The mapping provider (for context-dependent loading).</param>
		public virtual void LoadFromType([NotNull] Type type, [NotNull] AbstractMappingProvider mappingProvider)
		{
			Type = type;
		}

		/// <summary>
		/// Determines whether the type is mapped. This class recognizes nothing of its own.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns><c>true</c> if the definition should be loaded from the type.</returns>
		public virtual bool ShouldLoadFromType([NotNull] Type type)
		{
			return false;
		}

		/// <summary>
		/// Creates the definition of a member and loads it from the member, if the member is mapped.
		/// </summary>
		/// <param name="memberInfo">The member.</param>
		/// <param name="mappingProvider">The mapping provider.</param>
		/// <returns>The loaded definition, or null when the member is not mapped.</returns>
		[CanBeNull]
		public AbstractMemberMappingDefinition LoadMemberMappingDefinition([NotNull] MemberInfo memberInfo,
			[NotNull] AbstractMappingProvider mappingProvider)
		{
			AbstractMemberMappingDefinition result = NewMemberMappingDefinition(memberInfo.Name);
			if (!result.ShouldLoadFromMemberInfo(memberInfo))
				return null;
			result.LoadFromMemberInfo(memberInfo, mappingProvider);
			return result;
		}

		/// <summary>
		/// Creates a new (empty) definition for the member with the given name.
		/// </summary>
		/// <param name="name">The name of the member.</param>
		[NotNull]
		protected abstract AbstractMemberMappingDefinition NewMemberMappingDefinition([NotNull] string name);

		/// <summary>
		/// Invariant hook (no-op at run time).
		/// </summary>
		protected virtual void ObjectInvariant()
		{
		}
	}
}
