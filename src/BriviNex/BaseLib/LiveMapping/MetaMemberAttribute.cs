using System;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// Marks a member that the mapping fills with the meta value of the given name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class MetaMemberAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="metaName">The name of the meta value.</param>
		public MetaMemberAttribute([NotNull] string metaName)
		{
			MetaName = metaName;
		}

		/// <summary>
		/// The name of the meta value.
		/// </summary>
		[NotNull]
		public string MetaName { get; }
	}
}
