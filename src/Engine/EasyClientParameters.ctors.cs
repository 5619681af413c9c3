using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.Engine
{
    public partial class EasyClientParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EasyClientParameters"/> class with default values.
        /// </summary>
        public EasyClientParameters()
        {
            _clientReconnectDelay = DefaultClientReconnectDelay;
            _executionContext = DefaultExecutionContext;
            _serverFailedReconnectDelay = DefaultServerFailedReconnectDelay;
            _serverShutdownReconnectDelay = DefaultServerShutdownReconnectDelay;
            _serverStatusCheckPeriod = DefaultServerStatusCheckPeriod;
            _turnOffActivationSecurity = DefaultTurnOffActivationSecurity;
            _turnOffCallSecurity = DefaultTurnOffCallSecurity;
            _useCustomSecurity = DefaultUseCustomSecurity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyClientParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyClientParameters([NotNull] EasyClientParameters source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _clientReconnectDelay = source._clientReconnectDelay;
            _executionContext = source._executionContext;
            _serverFailedReconnectDelay = source._serverFailedReconnectDelay;
            _serverShutdownReconnectDelay = source._serverShutdownReconnectDelay;
            _serverStatusCheckPeriod = source._serverStatusCheckPeriod;
            _turnOffActivationSecurity = source._turnOffActivationSecurity;
            _turnOffCallSecurity = source._turnOffCallSecurity;
            _useCustomSecurity = source._useCustomSecurity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyClientParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyClientParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _clientReconnectDelay = info.GetInt32("ClientReconnectDelay");
            _executionContext = info.GetInt64("ExecutionContext");
            _serverFailedReconnectDelay = info.GetInt32("ServerFailedReconnectDelay");
            _serverShutdownReconnectDelay = info.GetInt32("ServerShutdownReconnectDelay");
            _serverStatusCheckPeriod = info.GetInt32("ServerStatusCheckPeriod");
            _turnOffActivationSecurity = info.GetBoolean("TurnOffActivationSecurity");
            _turnOffCallSecurity = info.GetBoolean("TurnOffCallSecurity");
            _useCustomSecurity = info.GetBoolean("UseCustomSecurity");
        }
    }
}
