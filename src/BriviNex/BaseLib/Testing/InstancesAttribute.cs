using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Points to a provider of sample instances of the type to which it is applied, for the testers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface,
		AllowMultiple = true)]
	public sealed class InstancesAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute with the assembly-qualified name of the instances provider.
		/// </summary>
		/// <param name="instancesTypeName">Assembly-qualified name of the instances provider type.</param>
		public InstancesAttribute([CanBeNull] string instancesTypeName)
		{
			InstancesTypeName = instancesTypeName;
		}

		/// <summary>
		/// Initializes a new instance of the attribute with the type whose instances are meant.
		/// </summary>
		/// <param name="instancesType">The type whose instances are meant.</param>
		public InstancesAttribute([CanBeNull] Type instancesType)
		{
			InstancesType = instancesType;
		}

		/// <summary>
		/// Assembly-qualified name of the instances provider type, or <c>null</c>.
		/// </summary>
		[CanBeNull]
		public string InstancesTypeName { get; }

		/// <summary>
		/// The type whose instances are meant, or <c>null</c>.
		/// </summary>
		[CanBeNull]
		public Type InstancesType { get; }
	}
}
