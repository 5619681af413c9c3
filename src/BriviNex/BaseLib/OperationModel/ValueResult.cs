using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.OperationModel
{
	/// <summary>
	/// Holds the result of an operation that gives a value: on success, the <see cref="Value"/>.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[Description("Holds the result of an operation in form of an object value.")]
	[Designable]
	public class ValueResult : OperationResult
	{
		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[CanBeNull]
		private object _value;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance that represents success, with no state and a null value.
		/// </summary>
		public ValueResult()
		{
		}

		/// <summary>
		/// Initializes a new instance that represents success, with the given state and value.
		/// </summary>
		/// <param name="state">The state object of the operation arguments.</param>
		/// <param name="value">The value.</param>
		public ValueResult([CanBeNull] object state, [CanBeNull] object value)
			: base(state, null, 0)
		{
			_value = value;
		}

		/// <summary>
		/// Initializes a new instance with the given state, exception and error code, and a null value.
		/// </summary>
		/// <param name="state">The state object of the operation arguments.</param>
		/// <param name="exception">The exception that made the operation fail, or <c>null</c> for success.</param>
		/// <param name="errorCode">The error code (negative or zero when <paramref name="exception"/> is not
		/// <c>null</c>).</param>
		public ValueResult([CanBeNull] object state, [CanBeNull] Exception exception, int errorCode)
			: base(state, exception, errorCode)
		{
			Contract.Requires<ArgumentOutOfRangeException>((exception == null) || (errorCode <= 0), "errorCode");
		}

		/// <summary>
		/// Initializes a new instance that is a copy of the given instance.
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		public ValueResult([NotNull] ValueResult source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			_value = source._value;
		}

		/// <summary>
		/// Initializes a new instance from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected ValueResult([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			_value = info.GetValue("Value", typeof(object));
		}

		#endregion

		#region Properties

		/// <summary>
		/// The value that is the successful result of the operation.
		/// </summary>
		[CanBeNull]
		[DefaultValue(null)]
		[Description("Gets or sets the value that is a successful result of the operation.")]
		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
		public override bool Equals([CanBeNull] object obj)
		{
			return base.Equals(obj) && ObjectUtilities.ValueEquals(_value, ((ValueResult)obj)._value);
		}

		/// <summary>
		/// Returns the hash code for this object.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ ObjectUtilities.GetHashCode(_value);
		}

		/// <summary>
		/// Returns a string that represents the current object: the value on success, or the failure.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return Succeeded
				? String.Format(CultureInfo.CurrentCulture, "{0}", _value)
				: base.ToString();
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
			info.AddValue("Value", _value);
		}

		/// <summary>
		/// Reads the members of this object from the content of its XML element.
		/// </summary>
		/// <param name="reader">The reader, positioned at the first child node of the element.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement(XmlReader reader)
		{
			Contract.Requires<ArgumentNullException>(reader != null, "reader");

			base.ReadXmlElement(reader);
			_value = reader.NetDeserialize<object>("Value", XmlNs);
		}

		/// <summary>
		/// Writes the members of this object as the content of its XML element.
		/// </summary>
		/// <param name="writer">The writer, positioned inside the element.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement(XmlWriter writer)
		{
			Contract.Requires<ArgumentNullException>(writer != null, "writer");

			base.WriteXmlElement(writer);
			if (_value != null)
				writer.NetSerialize("Value", XmlNs, _value);
		}

		#endregion

		#region Private properties

		[NotNull]
		private string XmlNs
		{
			get { return ObjectUtilities.DataContractStaticNamespace<ValueResult>(this); }
		}

		#endregion
	}
}
