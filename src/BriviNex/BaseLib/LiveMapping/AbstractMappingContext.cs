using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// The context accumulated while the mapper walks the mapped objects and their members. Each level (type, member)
	/// works on its own copy, to which the type and member mapping definitions are applied.
	/// </summary>
	public abstract class AbstractMappingContext
	{
		/// <summary>
		/// Creates a new context.
		/// </summary>
		protected AbstractMappingContext()
		{
		}

		/// <summary>
		/// Creates a new context copied from the passed template.
		/// </summary>
		/// <param name="template">The mapping context to copy from.</param>
		protected AbstractMappingContext([NotNull] AbstractMappingContext template)
		{
		}

		/// <summary>
		/// Creates a copy of this context (the values it holds are shared, not copied).
		/// </summary>
		/// <returns>The copy.</returns>
		[NotNull]
		public AbstractMappingContext Clone()
		{
			return (AbstractMappingContext) MemberwiseClone();
		}

		/// <summary>
		/// Applies the specified type mapping definition to this context.
		/// </summary>
		/// <param name="typeMappingDefinition">The type mapping definition to apply.</param>
		public virtual void ApplyTypeMappingDefinition([NotNull] AbstractTypeMappingDefinition typeMappingDefinition)
		{
		}

		/// <summary>
		/// Applies the specified member mapping definition to this context.
		/// </summary>
		/// <param name="memberMappingDefinition">The member mapping definition to apply.</param>
		/// <exception cref="MappingException">The definition cannot be applied.</exception>
		public virtual void ApplyMemberMappingDefinition([NotNull] AbstractMemberMappingDefinition memberMappingDefinition)
		{
		}

		/// <summary>
		/// Determines whether the specified object is an equal context.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null) && (obj.GetType() == GetType()) && Equals((AbstractMappingContext) obj);
		}

		/// <summary>
		/// Serves as the hash function; this class has no state of its own.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Compares the state of this class (there is none), for derived classes.
		/// </summary>
		protected bool Equals([NotNull] AbstractMappingContext other)
		{
			return true;
		}
	}
}
