using JetBrains.Annotations;

namespace BriviNex.BaseLib.Licensing
{
	/// <summary>
	/// Provides the name of the caller on whose behalf a licensed component is used.
	/// </summary>
	public interface INamedCaller
	{
		/// <summary>
		/// The name of the caller, passed to <see cref="CommonLicensing.CheckLicenseValidity"/>.
		/// </summary>
		[CanBeNull]
		string CallerName { get; }
	}
}
