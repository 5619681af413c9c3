using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Testing
{
	/// <summary>
	/// Points to a provider of values that the member to which it is applied must reject, and the exception type it
	/// rejects them with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	public sealed class InvalidValuesAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="instancesTypeName">Assembly-qualified name of the instances provider type.</param>
		/// <param name="exceptionType">The type of the exception expected when one of the values is given.</param>
		public InvalidValuesAttribute([CanBeNull] string instancesTypeName, [CanBeNull] Type exceptionType)
		{
			InstancesTypeName = instancesTypeName;
			ExceptionType = exceptionType;
		}

		/// <summary>
		/// Assembly-qualified name of the instances provider type.
		/// </summary>
		[CanBeNull]
		public string InstancesTypeName { get; }

		/// <summary>
		/// The type of the exception expected when one of the values is given.
		/// </summary>
		[CanBeNull]
		public Type ExceptionType { get; }
	}
}
