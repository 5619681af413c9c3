using BriviNex.BaseLib.Collections.Specialized;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Licensing
{
	/// <summary>
	/// The licence state of a licensing object.
	/// </summary>
	public interface ILicense
	{
		/// <summary>
		/// Dictionary of licence data fields and their values.
		/// </summary>
		[NotNull]
		StringObjectDictionary InfoDictionary { get; }
	}
}
