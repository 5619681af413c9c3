using System;
using System.Globalization;
using System.Reflection;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// One established mapping: binds a member (field or property) of a target object to a mapping source.
	/// </summary>
	public abstract class AbstractMapping
	{
		/// <summary>
		/// The source this mapping is bound to.
		/// </summary>
		[CanBeNull]
		public AbstractMappingSource MappingSource { get; set; }

		/// <summary>
		/// The object whose member receives the results, or null while the mapping is not linked.
		/// </summary>
		[CanBeNull]
		public object LinkingTarget { get; private set; }

		/// <summary>
		/// The member (field or property) of <see cref="LinkingTarget"/> that receives the results.
		/// </summary>
		[CanBeNull]
		public MemberInfo TargetMember { get; private set; }

		/// <summary>
		/// Links the mapping to a member of a target object.
		/// </summary>
		/// <param name="targetObject">The target object.</param>
		/// <param name="targetMember">A field or property of the target object.</param>
		public void Link([NotNull] object targetObject, [NotNull] MemberInfo targetMember)
		{
			LinkingTarget = targetObject;
			TargetMember = targetMember;
		}

		/// <summary>
		/// Gets the type of the target member.
		/// </summary>
		[CanBeNull]
		public Type TargetType
		{
			get
			{
				var fieldInfo = TargetMember as FieldInfo;
				if (fieldInfo != null)
					return fieldInfo.FieldType;
				var propertyInfo = TargetMember as PropertyInfo;
				return propertyInfo?.PropertyType;
			}
		}

		/// <summary>
		/// Gets the current value of the target member.
		/// </summary>
		[CanBeNull]
		public object GetTargetValue()
		{
			var fieldInfo = TargetMember as FieldInfo;
			if (fieldInfo != null)
				return fieldInfo.GetValue(LinkingTarget);
			return ((PropertyInfo) TargetMember).GetValue(LinkingTarget, null);
		}

		/// <summary>
		/// Writes a value into the target member, converting it to the member's type where needed.
		/// </summary>
		/// <param name="type">The type of the value, as produced by the mapping.</param>
		/// <param name="value">The value.</param>
		/// <exception cref="MappingException">The value cannot be converted to the type of the member.</exception>
		protected void SetTargetValue([NotNull] Type type, [CanBeNull] object value)
		{
			Type targetType = TargetType;
			object targetValue;
			if (value == null)
				targetValue = targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
			else if (targetType.IsInstanceOfType(value))
				targetValue = value;
			else
			{
				Type conversionType = Nullable.GetUnderlyingType(targetType) ?? targetType;
				if (!(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(conversionType))
					throw new MappingException(String.Format(CultureInfo.InvariantCulture,
						"A value of type \"{0}\" cannot be stored in member \"{1}\" of type \"{2}\".", type, TargetMember.Name, targetType));
				targetValue = conversionType.IsEnum
					? Enum.ToObject(conversionType, value)
					: Convert.ChangeType(value, conversionType, CultureInfo.InvariantCulture);
			}

			var fieldInfo = TargetMember as FieldInfo;
			if (fieldInfo != null)
				fieldInfo.SetValue(LinkingTarget, targetValue);
			else
				((PropertyInfo) TargetMember).SetValue(LinkingTarget, targetValue, null);
		}

		/// <summary>
		/// Invariant hook (no-op at run time).
		/// </summary>
		protected virtual void ObjectInvariant()
		{
		}
	}
}
