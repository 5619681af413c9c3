using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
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
	/// Base of the classes that hold the arguments of one operation (of one element of a multiple operation). Carries an
	/// arbitrary <see cref="State"/> object, which the operation gives back with its result.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_OperationArguments))]
	[Description("Holds arguments to an operation.")]
	[Designable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class OperationArguments : Info, _OperationArguments
	{
		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[CanBeNull]
		private object _state;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance with no state.
		/// </summary>
		protected OperationArguments()
		{
		}

		/// <summary>
		/// Initializes a new instance that is a copy of the given instance (the state object is shared).
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		protected OperationArguments([NotNull] OperationArguments source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			_state = source._state;
		}

		/// <summary>
		/// Initializes a new instance from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected OperationArguments([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			_state = info.GetValue("State", typeof(object));
		}

		#endregion

		#region Properties

		/// <summary>
		/// An arbitrary object associated with the operation.
		/// </summary>
		[CanBeNull]
		[DefaultValue(null)]
		[Description("An arbitrary object associated with the operation.")]
		public object State
		{
			get { return _state; }
			set { _state = value; }
		}

		string _OperationArguments.DisplayString
		{
			get { return ToString(); }
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Determines whether the specified object is equal to the current object: an object of the same type with an
		/// equal state.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
		public override bool Equals([CanBeNull] object obj)
		{
			if ((obj == null) || (GetType() != obj.GetType()))
				return false;
			var other = (OperationArguments)obj;
			return Equals(_state, other._state);
		}

		/// <summary>
		/// Returns the hash code for this object.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return ObjectUtilities.GetHashCode(_state);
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
			State = reader.NetDeserialize<object>("State", XmlNs);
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
			if (State != null)
				writer.NetSerialize("State", XmlNs, State);
		}

		#endregion

		#region Private properties

		[NotNull]
		private string XmlNs
		{
			get { return ObjectUtilities.DataContractStaticNamespace<OperationArguments>(this); }
		}

		#endregion
	}
}
