using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Specialized;
using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// Holds the result of an operation (of one element of a multiple operation): success, or failure with an
	/// <see cref="Exception"/> and an <see cref="ErrorCode"/>, and the <see cref="State"/> of the operation arguments.
	/// </summary>
	/// <remarks>
	/// A result with an <see cref="Exception"/> has failed, and its error code is negative or zero; a result without an
	/// exception has succeeded, and its error code is positive or zero.
	/// </remarks>
	[Serializable]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_OperationResult))]
	[Description("Holds the result of an operation.")]
	[Designable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class OperationResult : Info, _OperationResult
	{
		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[CanBeNull]
		private object _state;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[CanBeNull]
		private Exception _exception;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _errorCode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[CanBeNull]
		private string _errorMessage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private ExceptionCollection _diagnostics = new ExceptionCollection();

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance that represents success, with no state.
		/// </summary>
		public OperationResult()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given state, exception and error code.
		/// </summary>
		/// <param name="state">The state object of the operation arguments.</param>
		/// <param name="exception">The exception that made the operation fail, or <c>null</c> for success.</param>
		/// <param name="errorCode">The error code (negative or zero when <paramref name="exception"/> is not
		/// <c>null</c>).</param>
		public OperationResult([CanBeNull] object state, [CanBeNull] Exception exception, int errorCode)
		{
			Contract.Requires<ArgumentOutOfRangeException>((exception == null) || (errorCode <= 0), "errorCode");

			_state = state;
			Exception = exception;
			_errorCode = errorCode;
		}

		/// <summary>
		/// Initializes a new instance that is a copy of the given instance.
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		public OperationResult([NotNull] OperationResult source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			_state = source._state;
			_exception = source._exception;
			_errorCode = source._errorCode;
			_errorMessage = source._errorMessage;
			_diagnostics = new ExceptionCollection(source._diagnostics);
		}

		/// <summary>
		/// Initializes a new instance from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected OperationResult([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			_state = info.GetValue("State", typeof(object));
			_exception = (Exception)info.GetValue("Exception", typeof(Exception));
			_errorCode = info.GetInt32("ErrorCode");
			_errorMessage = info.GetString("ErrorMessage");
			_diagnostics = (ExceptionCollection)info.GetValue("Diagnostics", typeof(ExceptionCollection)) ?? new ExceptionCollection();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The arbitrary object associated with the operation (the state of the operation arguments).
		/// </summary>
		[CanBeNull]
		[DefaultValue(null)]
		[Description("Gets or sets the arbitrary object associated with the operation.")]
		public object State
		{
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		/// The information about the reason of the failure of the operation; <c>null</c> when the operation succeeded.
		/// Setting it also sets <see cref="ErrorMessage"/> to the message of the exception.
		/// </summary>
		[CanBeNull]
		[DefaultValue(null)]
		[Description("Gets or sets the information about the reason of the failure of the operation.")]
		public Exception Exception
		{
			get { return _exception; }
			set
			{
				_exception = value;
				_errorMessage = value?.Message;
			}
		}

		/// <summary>
		/// The numerical error code of the error.
		/// </summary>
		[DefaultValue(0)]
		[Description("Gets or sets the numerical error code of the error.")]
		public int ErrorCode
		{
			get { return _errorCode; }
			set { _errorCode = value; }
		}

		/// <summary>
		/// A message that describes the current exception; <c>null</c> when there is none.
		/// </summary>
		[CanBeNull]
		[DefaultValue(null)]
		[Description("Gets or sets a message that describes the current exception.")]
		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		/// <summary>
		/// The first line of the error message; an empty string when there is none.
		/// </summary>
		[NotNull]
		[Description("The first line of the error message.")]
		public string ErrorMessageBrief
		{
			get { return OperationOutcome.FirstLine(_errorMessage); }
		}

		/// <summary>
		/// Diagnostics information (such as warnings) assembled during the operation.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		[Description("Diagnostics information (such as warnings) assembled during the operation.")]
		public ExceptionCollection Diagnostics
		{
			get { return _diagnostics; }
			set
			{
				Contract.Requires<ArgumentNullException>(value != null, "value");

				_diagnostics = value;
			}
		}

		/// <summary>
		/// Count of diagnostic information elements assembled during the operation.
		/// </summary>
		[Description("Count of diagnostic information elements assembled during the operation.")]
		public int DiagnosticsCount
		{
			get { return _diagnostics.Count; }
		}

		/// <summary>
		/// Textual summary of diagnostics information, one message per line.
		/// </summary>
		[NotNull]
		[Description("Textual summary of diagnostics information, one message per line.")]
		public string DiagnosticsSummary
		{
			get { return OperationOutcome.Summary(_diagnostics); }
		}

		/// <summary>
		/// Indication whether the operation has succeeded (<see cref="Exception"/> is <c>null</c>).
		/// </summary>
		[Description("Gets indication whether the operation has succeeded.")]
		public bool Succeeded
		{
			get { return _exception == null; }
		}

		/// <summary>
		/// Status information: <see cref="Data.StatusInfo.Succeeded"/> or <see cref="Data.StatusInfo.Failed"/>.
		/// </summary>
		[Description("Status information.")]
		public virtual StatusInfo StatusInfo
		{
			get { return Succeeded ? StatusInfo.Succeeded : StatusInfo.Failed; }
		}

		/// <summary>
		/// The display string for the current object.
		/// </summary>
		[Browsable(false)]
		public string DisplayString
		{
			get { return ToString(); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Throws <see cref="Exception"/> if it is not a null reference.
		/// </summary>
		public void ThrowIfFailed()
		{
			if (_exception != null)
				throw _exception;
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Determines whether the specified object is equal to the current object: an object of the same type with equal
		/// state, the same exception, and equal error code and error message.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
		public override bool Equals([CanBeNull] object obj)
		{
			if ((obj == null) || (GetType() != obj.GetType()))
				return false;
			var other = (OperationResult)obj;
			return Equals(_state, other._state)
				&& Equals(_exception, other._exception)
				&& (_errorCode == other._errorCode)
				&& (_errorMessage == other._errorMessage);
		}

		/// <summary>
		/// Returns the hash code for this object.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return ObjectUtilities.GetHashCode(_state) ^ ObjectUtilities.GetHashCode(_exception) ^ _errorCode;
		}

		/// <summary>
		/// Returns a string that represents the current object: "Success", or the failure with its error code and message.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return OperationOutcome.ToString(_exception, _errorCode, _errorMessage);
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityCritical]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Contract.Requires(info != null);

			base.GetObjectData(info, context);
			info.AddValue("State", _state);
			info.AddValue("Exception", _exception);
			info.AddValue("ErrorCode", _errorCode);
			info.AddValue("ErrorMessage", _errorMessage);
			info.AddValue("Diagnostics", _diagnostics);
		}

		/// <summary>
		/// Reads the members of this object from the content of its XML element. Derived classes call the base first, and
		/// then read their own members in the order in which <see cref="WriteXmlElement"/> writes them.
		/// </summary>
		/// <param name="reader">The reader, positioned at the first child node of the element.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement(XmlReader reader)
		{
			Contract.Requires<ArgumentNullException>(reader != null, "reader");

			base.ReadXmlElement(reader);
			_state = reader.NetDeserialize<object>("State", XmlNs);
			_exception = BinaryXmlElement.ReadIfPresent<Exception>(reader, "Exception", XmlNs);
			_errorCode = reader.ReadElementContentAsIntWithDefault("ErrorCode", XmlNs, 0);
			_errorMessage = reader.ReadElementContentAsStringIfPresent("ErrorMessage", XmlNs);
			_diagnostics = BinaryXmlElement.ReadIfPresent<ExceptionCollection>(reader, "Diagnostics", XmlNs) ?? new ExceptionCollection();
		}

		/// <summary>
		/// Writes the members of this object as the content of its XML element. Derived classes call the base first, and
		/// then write their own members.
		/// </summary>
		/// <param name="writer">The writer, positioned inside the element.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement(XmlWriter writer)
		{
			Contract.Requires<ArgumentNullException>(writer != null, "writer");

			base.WriteXmlElement(writer);
			if (_state != null)
				writer.NetSerialize("State", XmlNs, _state);
			BinaryXmlElement.WriteIfNotNull(writer, "Exception", XmlNs, _exception);
			writer.WriteElementStringAsIntWithDefault("ErrorCode", XmlNs, _errorCode, 0);
			writer.WriteElementStringIfNotNull("ErrorMessage", XmlNs, _errorMessage);
			if (_diagnostics.Count != 0)
				BinaryXmlElement.WriteIfNotNull(writer, "Diagnostics", XmlNs, _diagnostics);
		}

		#endregion

		#region Private properties

		[NotNull]
		private string XmlNs
		{
			get { return ObjectUtilities.DataContractStaticNamespace<OperationResult>(this); }
		}

		#endregion
	}
}
