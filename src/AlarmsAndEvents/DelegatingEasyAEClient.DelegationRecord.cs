namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    #region Using directives

    using JetBrains.Annotations;

    #endregion

    public partial class DelegatingEasyAEClient
    {
        private partial class DelegationRecord
        {
            /// <summary>
            /// Creates a record of the caller's state and callback.
            /// </summary>
            /// <param name="state">The client-specified state of the event subscription.</param>
            /// <param name="callback">The callback to be called when the interception process finishes.</param>
            public DelegationRecord([CanBeNull] object state, [NotNull] EasyAENotificationEventHandler callback)
            {
                State = state;
                Callback = callback;
            }
        }
    }
}
