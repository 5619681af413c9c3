using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// Data of an event that reports a failure.
    /// </summary>
    [Serializable]
    public class FailureEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailureEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception that describes the failure.</param>
        public FailureEventArgs([NotNull] Exception exception)
        {
            Contract.Requires<ArgumentNullException>(exception != null, "exception");
            Exception = exception;
        }

        /// <summary>
        /// The exception that describes the failure.
        /// </summary>
        [NotNull]
        public Exception Exception { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return Exception.Message;
        }
    }
}
