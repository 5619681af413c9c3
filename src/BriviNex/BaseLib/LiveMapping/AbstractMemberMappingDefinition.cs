using System;
using System.Reflection;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// The mapping definition of one member (field or property) of a mapped type, loaded from the member's attributes.
	/// </summary>
	public abstract class AbstractMemberMappingDefinition
	{
		/// <summary>
		/// Creates the definition of the member with the given name.
		/// </summary>
		/// <param name="name">The name of the member.</param>
		protected AbstractMemberMappingDefinition([NotNull] string name)
		{
			Name = name;
		}

		/// <summary>
		/// The name of the member.
		/// </summary>
		[NotNull]
		public string Name { get; private set; }

		/// <summary>
		/// The member this definition was loaded from, or null before it is loaded.
		/// </summary>
		[CanBeNull]
		public MemberInfo MemberInfo { get; private set; }

		/// <summary>
		/// Loads the content of this definition from the specified member.
		/// </summary>
		/// <param name="memberInfo">The member to load from.</param>
		/// <param name="mappingProvider">The mapping provider (for context-dependent loading).</param>
		public virtual void LoadFromMemberInfo([NotNull] MemberInfo memberInfo, [NotNull] AbstractMappingProvider mappingProvider)
		{
			MemberInfo = memberInfo;
		}

		/// <summary>
		/// Determines whether the member carries anything this definition loads. This class loads nothing of its own.
		/// </summary>
		/// <param name="memberInfo">The member.</param>
		/// <returns><c>true</c> if the definition should be loaded from the member.</returns>
		public virtual bool ShouldLoadFromMemberInfo([NotNull] MemberInfo memberInfo)
		{
			return false;
		}

		/// <summary>
		/// Invariant hook (no-op at run time).
		/// </summary>
		protected virtual void ObjectInvariant()
		{
		}
	}
}
