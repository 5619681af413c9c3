/*
 * Declares the handler signature for event notifications: a sender and an
 * EasyAENotificationEventArgs, both annotated never null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	[ComVisible(false)]
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public delegate void EasyAENotificationEventHandler([NotNull] object sender, [NotNull] EasyAENotificationEventArgs e);
}
