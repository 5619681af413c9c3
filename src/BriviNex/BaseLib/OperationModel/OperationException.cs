using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// Represents exceptions arising from operations, with an error code.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_OperationException))]
	[Description("Exceptions arising from operations.")]
	[SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
	public class OperationException : Exception, _OperationException
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly int _errorCode;

		#region Constructors

		/// <summary>
		/// Creates a new exception with no message and error code 0.
		/// </summary>
		public OperationException()
		{
		}

		/// <summary>
		/// Creates a new exception with the given message and error code 0.
		/// </summary>
		/// <param name="message">The description of the reason.</param>
		public OperationException([CanBeNull] string message)
			: base(message)
		{
		}

		/// <summary>
		/// Creates a new exception with the given message, inner exception and error code 0.
		/// </summary>
		/// <param name="message">The description of the reason.</param>
		/// <param name="innerException">The exception that caused this exception.</param>
		public OperationException([CanBeNull] string message, [CanBeNull] Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Creates a new exception with the given message and error code.
		/// </summary>
		/// <param name="message">The description of the reason.</param>
		/// <param name="errorCode">The error code.</param>
		public OperationException([CanBeNull] string message, int errorCode)
			: base(message)
		{
			_errorCode = errorCode;
		}

		/// <summary>
		/// Creates a new exception with the given message, error code and inner exception.
		/// </summary>
		/// <param name="message">The description of the reason.</param>
		/// <param name="errorCode">The error code.</param>
		/// <param name="innerException">The exception that caused this exception.</param>
		public OperationException([CanBeNull] string message, int errorCode, [CanBeNull] Exception innerException)
			: base(message, innerException)
		{
			_errorCode = errorCode;
		}

		/// <summary>
		/// Creates a new exception from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected OperationException([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			_errorCode = info.GetInt32("ErrorCode");
		}

		#endregion

		/// <summary>
		/// The code of the error, if available (0 otherwise).
		/// </summary>
		[Description("The code of the error, if available.")]
		public int ErrorCode
		{
			get { return _errorCode; }
		}

		string _OperationException.DisplayString
		{
			get { return ToString(); }
		}

		/// <summary>
		/// Sets the <see cref="SerializationInfo"/> with information about the exception.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		[SecurityCritical]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Contract.Requires(info != null);

			base.GetObjectData(info, context);
			info.AddValue("ErrorCode", _errorCode);
		}
	}
}
