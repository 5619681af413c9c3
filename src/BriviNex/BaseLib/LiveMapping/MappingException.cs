using System;
using System.Runtime.Serialization;

namespace BriviNex.BaseLib.LiveMapping
{
	/// <summary>
	/// The exception that is thrown when a mapping definition is invalid or cannot be applied.
	/// </summary>
	[Serializable]
	public class MappingException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the exception.
		/// </summary>
		public MappingException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the exception with a message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public MappingException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the exception with a message and the exception that caused it.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The exception that caused this one.</param>
		public MappingException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the exception with serialized data.
		/// </summary>
		protected MappingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
