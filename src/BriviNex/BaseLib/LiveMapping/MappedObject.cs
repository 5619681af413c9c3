using System;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// Base class for objects (nodes) that take part in live mapping. Its members marked with
	/// <see cref="MetaMemberAttribute"/> are filled by the mapper from the mapping context.
	/// </summary>
	public class MappedObject
	{
	}
}
