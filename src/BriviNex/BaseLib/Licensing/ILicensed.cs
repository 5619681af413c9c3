using BriviNex.BaseLib.Collections.Specialized;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Licensing
{
	/// <summary>
	/// Service of a licensed component that provides its licence information.
	/// </summary>
	public interface ILicensed
	{
		/// <summary>
		/// Dictionary of licence data fields and their values.
		/// </summary>
		[NotNull]
		StringObjectDictionary LicenseInfo { get; }
	}
}
