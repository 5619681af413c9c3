using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// The exception thrown when a procedure call (a call passed on to another party for execution) fails.
    /// </summary>
    /// <remarks>
    /// <see cref="Exception.HResult"/> carries the error code of the failure, negative when known.
    /// </remarks>
    [Serializable]
    public class ProcedureCallException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcedureCallException"/> class.
        /// </summary>
        public ProcedureCallException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcedureCallException"/> class with a message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ProcedureCallException([CanBeNull] string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcedureCallException"/> class with a message and the
        /// exception that caused it.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that caused this one.</param>
        public ProcedureCallException([CanBeNull] string message, [CanBeNull] Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcedureCallException"/> class with a message and an error
        /// code.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="errorCode">The error code (HRESULT) of the failure.</param>
        public ProcedureCallException([CanBeNull] string message, int errorCode)
            : base(message)
        {
            HResult = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcedureCallException"/> class from serialization data.
        /// </summary>
        protected ProcedureCallException([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
