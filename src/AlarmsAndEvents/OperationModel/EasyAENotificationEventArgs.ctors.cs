using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
    partial class EasyAENotificationEventArgs
    {
        /// <summary>
        /// Initializes a new instance for the given subscription arguments, with no event data and all flags cleared.
        /// </summary>
        /// <param name="arguments">The arguments that were used to subscribe to events.</param>
        public EasyAENotificationEventArgs([NotNull] EasyAEEventsSubscriptionArguments arguments)
        {
            Contract.Requires<ArgumentNullException>(arguments != null, "arguments");
            _arguments = arguments;
        }

        /// <summary>
        /// Deserialization constructor. Reads back the values written by <see cref="GetObjectData"/>.
        /// </summary>
        protected EasyAENotificationEventArgs([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");

            _arguments = (EasyAEEventsSubscriptionArguments) info.GetValue("Arguments", typeof(EasyAEEventsSubscriptionArguments));
            Refresh = info.GetBoolean("Refresh");
            RefreshComplete = info.GetBoolean("RefreshComplete");
            EnabledChanged = info.GetBoolean("EnabledChanged");
            ActiveChanged = info.GetBoolean("ActiveChanged");
            AcknowledgedChanged = info.GetBoolean("AcknowledgedChanged");
            QualityChanged = info.GetBoolean("QualityChanged");
            SeverityChanged = info.GetBoolean("SeverityChanged");
            SubconditionChanged = info.GetBoolean("SubconditionChanged");
            MessageChanged = info.GetBoolean("MessageChanged");
            AttributeChanged = info.GetBoolean("AttributeChanged");
            EventData = (AEEventData) info.GetValue("EventData", typeof(AEEventData));
        }
    }
}
