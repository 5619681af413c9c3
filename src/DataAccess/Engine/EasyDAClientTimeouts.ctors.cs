using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
	public partial class EasyDAClientTimeouts
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyDAClientTimeouts"/> class with default values.
		/// </summary>
		public EasyDAClientTimeouts()
		{
			_browseAccessPaths = DefaultBrowseAccessPaths;
			_browseNodes = DefaultBrowseNodes;
			_browseProperties = DefaultBrowseProperties;
			_browseServers = DefaultBrowseServers;
			_getProperty = DefaultGetProperty;
			_readItem = DefaultReadItem;
			_writeItem = DefaultWriteItem;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyDAClientTimeouts"/> class that is a copy of the given instance.
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		protected EasyDAClientTimeouts([NotNull] EasyDAClientTimeouts source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");
			_browseAccessPaths = source._browseAccessPaths;
			_browseNodes = source._browseNodes;
			_browseProperties = source._browseProperties;
			_browseServers = source._browseServers;
			_getProperty = source._getProperty;
			_readItem = source._readItem;
			_writeItem = source._writeItem;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EasyDAClientTimeouts"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
		protected EasyDAClientTimeouts([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");
			// Reads back exactly the keys that GetObjectData writes.
			_browseAccessPaths = info.GetInt32("BrowseAccessPaths");
			_browseNodes = info.GetInt32("BrowseNodes");
			_browseProperties = info.GetInt32("BrowseProperties");
			_browseServers = info.GetInt32("BrowseServers");
			_getProperty = info.GetInt32("GetProperty");
			_readItem = info.GetInt32("ReadItem");
			_writeItem = info.GetInt32("WriteItem");
		}

		#endregion // Constructors
	}
}
