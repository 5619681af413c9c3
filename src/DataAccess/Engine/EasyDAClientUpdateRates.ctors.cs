using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
	public partial class EasyDAClientUpdateRates
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyDAClientUpdateRates"/> class with default values.
		/// </summary>
		public EasyDAClientUpdateRates()
		{
			_readAutomatic = DefaultReadAutomatic;
			_writeAutomatic = DefaultWriteAutomatic;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyDAClientUpdateRates"/> class that is a copy of the given instance.
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		protected EasyDAClientUpdateRates([NotNull] EasyDAClientUpdateRates source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");
			_readAutomatic = source._readAutomatic;
			_writeAutomatic = source._writeAutomatic;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyDAClientUpdateRates"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
		protected EasyDAClientUpdateRates([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");
			// Reads back exactly the keys that GetObjectData writes.
			_readAutomatic = info.GetInt32("ReadAutomatic");
			_writeAutomatic = info.GetInt32("WriteAutomatic");
		}

		#endregion // Constructors
	}
}
