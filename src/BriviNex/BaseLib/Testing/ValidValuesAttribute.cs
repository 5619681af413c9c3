using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Points to a provider of values that the member to which it is applied must accept.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	public sealed class ValidValuesAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute with the assembly-qualified name of the instances provider.
		/// </summary>
		/// <param name="instancesTypeName">Assembly-qualified name of the instances provider type.</param>
		public ValidValuesAttribute([CanBeNull] string instancesTypeName)
		{
			InstancesTypeName = instancesTypeName;
		}

		/// <summary>
		/// Initializes a new instance of the attribute with the type whose instances are valid values.
		/// </summary>
		/// <param name="instancesType">The type whose instances are valid values.</param>
		public ValidValuesAttribute([CanBeNull] Type instancesType)
		{
			InstancesType = instancesType;
		}

		/// <summary>
		/// Assembly-qualified name of the instances provider type, or <c>null</c>.
		/// </summary>
		[CanBeNull]
		public string InstancesTypeName { get; }

		/// <summary>
		/// The type whose instances are valid values, or <c>null</c>.
		/// </summary>
		[CanBeNull]
		public Type InstancesType { get; }
	}
}
