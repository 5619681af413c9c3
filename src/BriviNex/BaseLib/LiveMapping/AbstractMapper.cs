using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// Maps annotated objects: walks an object's members, applies the type and member mapping definitions to the
	/// mapping context, creates a mapping per mapped member against its source (equal sources are shared), and
	/// recurses into the members that are nodes.
	/// </summary>
	public abstract class AbstractMapper
	{
		private const BindingFlags MemberBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		[NotNull]
		private readonly List<AbstractMapping> _mappings = new List<AbstractMapping>();

		[NotNull]
		private readonly List<AbstractMappingSource> _mappingSources = new List<AbstractMappingSource>();

		/// <summary>
		/// The mapping context whose copy starts the mapping of each object passed to <see cref="Map"/>.
		/// </summary>
		[CanBeNull]
		public AbstractMappingContext MappingContextTemplate { get; set; }

		[CanBeNull]
		private AbstractMappingProvider _mappingProvider;

		/// <summary>
		/// The mapping provider of this mapper (created on first use by <see cref="NewMappingProvider"/>).
		/// </summary>
		[NotNull]
		public AbstractMappingProvider MappingProvider
		{
			get { return _mappingProvider ?? (_mappingProvider = NewMappingProvider()); }
		}

		/// <summary>
		/// Creates the mapping provider of this mapper.
		/// </summary>
		[NotNull]
		protected abstract AbstractMappingProvider NewMappingProvider();

		/// <summary>
		/// The mappings made so far.
		/// </summary>
		[NotNull]
		public IEnumerable<AbstractMapping> Mappings
		{
			get { return new ReadOnlyCollection<AbstractMapping>(_mappings); }
		}

		/// <summary>
		/// The (distinct) sources of the mappings made so far.
		/// </summary>
		[NotNull]
		public IEnumerable<AbstractMappingSource> MappingSources
		{
			get { return new ReadOnlyCollection<AbstractMappingSource>(_mappingSources); }
		}

		/// <summary>
		/// Maps the members of the target object (and of its nodes).
		/// </summary>
		/// <param name="targetObject">The object to map.</param>
		/// <exception cref="MappingException">A mapping definition is invalid.</exception>
		public void Map([NotNull] object targetObject)
		{
			if (targetObject == null)
				throw new ArgumentNullException(nameof(targetObject));
			MapObject(targetObject, MappingContextTemplate);
		}

		/// <summary>
		/// Removes all mappings.
		/// </summary>
		public void UnmapAll()
		{
			_mappings.Clear();
			_mappingSources.Clear();
		}

		private void MapObject([NotNull] object targetObject, [NotNull] AbstractMappingContext parentContext)
		{
			AbstractMappingProvider provider = MappingProvider;
			AbstractMappingContext context = parentContext.Clone();
			Type type = targetObject.GetType();
			AbstractTypeMappingDefinition typeMappingDefinition = provider.NewTypeMappingDefinition();
			if (typeMappingDefinition.ShouldLoadFromType(type))
			{
				typeMappingDefinition.LoadFromType(type, provider);
				context.ApplyTypeMappingDefinition(typeMappingDefinition);
			}

			foreach (MemberInfo memberInfo in type.GetMembers(MemberBindingFlags)
				.Where(m => (m.MemberType == MemberTypes.Field) || (m.MemberType == MemberTypes.Property)))
			{
				// Meta-members get their values from the context of the object.
				var metaMemberAttribute = memberInfo.GetCustomAttribute<MetaMemberAttribute>(true);
				if (metaMemberAttribute != null)
					SetMemberValue(targetObject, memberInfo,
						provider.QueryMetaValue(metaMemberAttribute.MetaName, targetObject, context, this));

				AbstractMemberMappingDefinition memberMappingDefinition =
					typeMappingDefinition.LoadMemberMappingDefinition(memberInfo, provider);
				if (memberMappingDefinition == null)
					continue;

				AbstractMappingContext memberContext = context.Clone();
				memberContext.ApplyMemberMappingDefinition(memberMappingDefinition);

				AbstractMapping mapping = provider.NewMapping(memberMappingDefinition, memberContext);
				if (mapping != null)
				{
					mapping.Link(targetObject, memberInfo);
					AddMapping(mapping);
				}

				// Nodes: members without a mapping of their own, and members whose values are of mapped types.
				object memberValue = GetMemberValue(targetObject, memberInfo);
				if ((memberValue != null) &&
					((mapping == null) || provider.NewTypeMappingDefinition().ShouldLoadFromType(memberValue.GetType())))
					MapObject(memberValue, memberContext);
			}
		}

		private void AddMapping([NotNull] AbstractMapping mapping)
		{
			AbstractMappingSource source = mapping.MappingSource;
			AbstractMappingSource sharedSource = _mappingSources.FirstOrDefault(s => s.Equals(source));
			if (sharedSource == null)
			{
				sharedSource = source;
				_mappingSources.Add(source);
			}
			sharedSource.AddMapping(mapping);
			_mappings.Add(mapping);
		}

		[CanBeNull]
		private static object GetMemberValue([NotNull] object targetObject, [NotNull] MemberInfo memberInfo)
		{
			var fieldInfo = memberInfo as FieldInfo;
			if (fieldInfo != null)
				return fieldInfo.GetValue(targetObject);
			var propertyInfo = (PropertyInfo) memberInfo;
			return (propertyInfo.CanRead && (propertyInfo.GetIndexParameters().Length == 0))
				? propertyInfo.GetValue(targetObject, null)
				: null;
		}

		private static void SetMemberValue([NotNull] object targetObject, [NotNull] MemberInfo memberInfo, [CanBeNull] object value)
		{
			var fieldInfo = memberInfo as FieldInfo;
			if (fieldInfo != null)
				fieldInfo.SetValue(targetObject, value);
			else
				((PropertyInfo) memberInfo).SetValue(targetObject, value, null);
		}

		#region Equality

		/// <summary>
		/// Determines whether the specified object is equal to this mapper (through <see cref="Equals2"/>).
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals2(obj);
		}

		/// <summary>
		/// Serves as the hash function.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().GetHashCode();
		}

		/// <summary>
		/// This method is used to implement the equality operator (==) and also the Equals() method.
		/// </summary>
		/// <returns>true if the passed object is equal to this object; false otherwise.</returns>
		protected virtual bool Equals2([CanBeNull] object obj)
		{
			return (obj != null) && (obj.GetType() == GetType()) && Equals((AbstractMapper) obj);
		}

		/// <summary>
		/// Compares the state of this class: the context template and the mappings.
		/// </summary>
		protected bool Equals([NotNull] AbstractMapper other)
		{
			return ReferenceEquals(this, other) ||
				(Equals(MappingContextTemplate, other.MappingContextTemplate) && _mappings.SequenceEqual(other._mappings));
		}

		#endregion
	}
}
