using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
	/// <summary>
	/// Not exposed to COM; sender and e are never null.
	/// </summary>
	[ComVisible(false)]
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public delegate void EasyDAItemChangedEventHandler([NotNull] object sender, [NotNull] EasyDAItemChangedEventArgs e);
}
