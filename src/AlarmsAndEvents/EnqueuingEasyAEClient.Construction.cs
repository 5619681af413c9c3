using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    public partial class EnqueuingEasyAEClient
    {
        /// <summary>
        /// Creates a client whose pull queue is fed with the notifications of its base client.
        /// </summary>
        /// <remarks>
        /// The queue is fed from the <see cref="ForwardingEasyAEClient.Notification"/> event of this object, i.e. with the
        /// base client's notifications after this layer has undelegated them, so that pulled notifications carry the
        /// same state and callback as the pushed ones.
        /// </remarks>
        public EnqueuingEasyAEClient()
        {
            _notificationEnqueuer = new BriviNex.BaseLib.Algorithms.Enqueuer<EasyAENotificationEventArgs>(OnGetPullNotificationQueueCapacity);
            _notificationEnqueuer.Overflow += NotificationEnqueuerOnOverflow;
            _notificationEnqueuer.OverflowClearing += NotificationEnqueuerOnOverflowClearing;
            Notification += BaseClientOnNotification;
        }
    }
}
