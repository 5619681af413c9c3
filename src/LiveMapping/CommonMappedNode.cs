using System.ComponentModel;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.LiveMapping;

namespace BriviNex.EasyOpc.LiveMapping
{
	/// <summary>
	/// Represents a mapped object (node) that carries the OPC server involved.
	/// </summary>
	[ComVisible(false)]
	public class CommonMappedNode : MappedObject
	{
		#region Properties

		/// <summary>
		/// This name must match the "ServerDescriptor" case in CommonMappingProvider.GetMetaValue,
		/// which supplies the value from the context.
		/// </summary>
		[CanBeNull]
		[DefaultValue(null)]
		[BriviNex.BaseLib.LiveMapping.MetaMember("ServerDescriptor")]
		[Description("The OPC server involved in the operation.")]
		public ServerDescriptor ServerDescriptor { get; set; }

		#endregion
	}
}
