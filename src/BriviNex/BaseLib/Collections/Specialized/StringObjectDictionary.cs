using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BriviNex.BaseLib.Collections.Specialized
{
	/// <summary>
	/// A dictionary of objects keyed by strings.
	/// </summary>
	[Serializable]
	public class StringObjectDictionary : Dictionary<string, object>
	{
		/// <summary>
		/// Initializes a new, empty dictionary.
		/// </summary>
		public StringObjectDictionary()
		{
		}

		/// <summary>
		/// Initializes a new instance from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected StringObjectDictionary(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
