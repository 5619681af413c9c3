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
	/// Holds an integer handle as arguments to an operation.
	/// </summary>
	[Serializable]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_HandleArguments))]
	[Description("Holds an integer handle as arguments to an operation.")]
	[Designable]
	[MembersFrom(typeof(_OperationArguments))]
	public class HandleArguments : OperationArguments, _HandleArguments
	{
		#region Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _handle;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance with the handle 0.
		/// </summary>
		public HandleArguments()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given handle.
		/// </summary>
		/// <param name="handle">The handle.</param>
		public HandleArguments(int handle)
		{
			_handle = handle;
		}

		/// <summary>
		/// Initializes a new instance that is a copy of the given instance.
		/// </summary>
		/// <param name="source">The instance being copied.</param>
		public HandleArguments([NotNull] HandleArguments source)
			: base(source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			_handle = source._handle;
		}

		/// <summary>
		/// Initializes a new instance from binary serialization data.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The serialization context.</param>
		protected HandleArguments([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			_handle = info.GetInt32("Handle");
		}

		#endregion

		#region Properties

		/// <summary>
		/// The integer handle that is an argument to the operation.
		/// </summary>
		[DefaultValue(0)]
		[Description("The integer handle that is an argument to the operation.")]
		public int Handle
		{
			get { return _handle; }
			set { _handle = value; }
		}

		string _HandleArguments.DisplayString
		{
			get { return ToString(); }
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
			return base.Equals(obj) && (((HandleArguments)obj)._handle == _handle);
		}

		/// <summary>
		/// Returns the hash code for this object.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ _handle;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>The handle, as a string.</returns>
		public override string ToString()
		{
			return _handle.ToString(CultureInfo.CurrentCulture);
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
			info.AddValue("Handle", _handle);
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
			Handle = reader.ReadElementContentAsIntWithDefault("Handle", XmlNs, 0);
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
			writer.WriteElementStringAsIntWithDefault("Handle", XmlNs, Handle, 0);
		}

		#endregion

		#region Private properties

		[NotNull]
		private string XmlNs
		{
			get { return ObjectUtilities.DataContractStaticNamespace<HandleArguments>(this); }
		}

		#endregion
	}
}
