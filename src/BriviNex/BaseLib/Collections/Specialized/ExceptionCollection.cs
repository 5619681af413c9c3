using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Collections.Specialized
{
	/// <summary>
	/// A list of exceptions, such as the diagnostics (warnings) assembled during an operation.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
	public class ExceptionCollection : List<Exception>
	{
		/// <summary>
		/// Initializes a new, empty collection.
		/// </summary>
		public ExceptionCollection()
		{
		}

		/// <summary>
		/// Initializes a new collection that contains the given exceptions.
		/// </summary>
		/// <param name="collection">The exceptions.</param>
		public ExceptionCollection([NotNull] IEnumerable<Exception> collection)
			: base(collection)
		{
			Contract.Requires<ArgumentNullException>(collection != null, "collection");
		}
	}
}
