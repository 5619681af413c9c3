using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.DataAccess.AddressSpace;

namespace BriviNex.EasyOpc.DataAccess
{
	/// <summary>
	/// Describes the item - that is, the element of OPC's address space whose nature is to provide access
	/// to a piece of data.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[CLSCompliant(true)]
	[ComDefaultInterface(typeof (_DAItemDescriptor))]
	[SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
	[ComVisible(true)]
	[Description("Contains information necessary to identify an OPC item, such as its Item Id.")]
	[Designable]
	[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[Editor("BriviNex.EasyOpc.Design.DataAccess.DAItemDescriptorEditor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof (UITypeEditor))]
	[Guid("523E5903-C1E5-4637-AE1F-9F0A3A5328AD")]
	[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAItemDescriptorInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Instances(typeof (DAItemDescriptor))]
	[KnownType(typeof (VarType))]
	[MembersFrom(typeof (_DANodeDescriptor))]
	[SuppressMessage("BriviNex.Design", "CX1004:MembersFromMustBePresent", MessageId = "BriviNex.EasyOpc.DataAccess._DANodeDescriptor.Clone")]
	[TypeConverter(typeof (DAItemDescriptorConverter))]
	public partial class DAItemDescriptor : DANodeDescriptor, _DAItemDescriptor, ICloneable
	{
		/// <summary>
		/// Default value for the <see cref="AccessPath"/> property and its XML serialization.
		/// </summary>
		public const string DefaultAccessPath = "";

		/// <summary>
		/// Specifies the variant type of the piece of data of the item.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Use <see cref="VarTypes.Empty"/> to use the server's canonical data type.
		/// </para>
		/// </remarks>
		public const VarTypes DefaultRequestedDataType = VarTypes.Empty;

		/// <summary>
		/// Storage for the <see cref="AccessPath"/> property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private string _accessPath;

		/// <summary>
		/// Storage for the <see cref="RequestedDataType"/> property.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This can never be null.
		/// </para>
		/// </remarks>
		[NotNull]
		private VarType _requestedDataType;

		#region Construction
		/// <summary>
		/// Initializes a new instance that does not specify a valid item.
		/// </summary>
		public DAItemDescriptor()
		{
			_accessPath = DefaultAccessPath;
			_requestedDataType = DefaultRequestedDataType;
		}

		/// <summary>
		/// Initializes a new instance with the given Item Id.
		/// </summary>
		/// <param name="itemId">The OPC item identifier.</param>
		public DAItemDescriptor(
			[NotNull] string itemId
			)
			: this(itemId, DefaultRequestedDataType)
		{
			Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
		}

		/// <summary>
		/// Initializes a new instance with the given Item Id and requested data type.
		/// </summary>
		/// <param name="itemId">The OPC item identifier.</param>
		/// <param name="dataType">The data type requested (use Empty for server's canonical data type).</param>
		public DAItemDescriptor(
			[NotNull] string itemId,
			[NotNull] VarType dataType
			)
			: base(itemId)
		{
			Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
			Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
			Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");

			_accessPath = DefaultAccessPath;
			// A new VarType is stored, as in the RequestedDataType setter.
			_requestedDataType = new VarType(dataType);
		}

		/// <summary>
		/// Initializes a new instance with the given Item Id and browse path.
		/// </summary>
		/// <param name="itemId">The OPC item identifier.</param>
		/// <param name="browsePath">The browse path of the item.</param>
		public DAItemDescriptor([CanBeNull] string itemId, [CanBeNull] BriviNex.BaseLib.Browsing.BrowsePath browsePath)
			: this(null, itemId, browsePath, DefaultRequestedDataType, DefaultAccessPath)
		{
		}

		/// <summary>
		/// Initializes a new instance with the given Item Id, requested data type and access path.
		/// </summary>
		/// <param name="itemId">The OPC item identifier.</param>
		/// <param name="dataType">The data type requested (use Empty for server's canonical data type).</param>
		/// <param name="accessPath">The access path of the item.</param>
		public DAItemDescriptor([CanBeNull] string itemId, [NotNull] VarType dataType, [NotNull] string accessPath)
			: this(null, itemId, null, dataType, accessPath)
		{
		}

		/// <summary>
		/// Initializes a new instance with the given Item Id, browse path and requested data type.
		/// </summary>
		/// <param name="itemId">The OPC item identifier.</param>
		/// <param name="browsePath">The browse path of the item.</param>
		/// <param name="dataType">The data type requested (use Empty for server's canonical data type).</param>
		public DAItemDescriptor([CanBeNull] string itemId, [CanBeNull] BriviNex.BaseLib.Browsing.BrowsePath browsePath, [NotNull] VarType dataType)
			: this(null, itemId, browsePath, dataType, DefaultAccessPath)
		{
		}

		/// <summary>
		/// Initializes a new instance with the given Item Id, browse path, requested data type and access path.
		/// </summary>
		/// <param name="itemId">The OPC item identifier.</param>
		/// <param name="browsePath">The browse path of the item.</param>
		/// <param name="dataType">The data type requested (use Empty for server's canonical data type).</param>
		/// <param name="accessPath">The access path of the item.</param>
		public DAItemDescriptor([CanBeNull] string itemId, [CanBeNull] BriviNex.BaseLib.Browsing.BrowsePath browsePath, [NotNull] VarType dataType,
			[NotNull] string accessPath)
			: this(null, itemId, browsePath, dataType, accessPath)
		{
		}

		/// <summary>
		/// Initializes a new instance with the given node path, Item Id, browse path, requested data type and access path.
		/// </summary>
		/// <param name="nodePath">The node path (only used with OPC XML).</param>
		/// <param name="itemId">The OPC item identifier.</param>
		/// <param name="browsePath">The browse path of the item.</param>
		/// <param name="dataType">The data type requested (use Empty for server's canonical data type).</param>
		/// <param name="accessPath">The access path of the item.</param>
		public DAItemDescriptor([CanBeNull] string nodePath, [CanBeNull] string itemId, [CanBeNull] BriviNex.BaseLib.Browsing.BrowsePath browsePath,
			[NotNull] VarType dataType, [NotNull] string accessPath)
			: base(nodePath, itemId, browsePath)
		{
			Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
			Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");
			Contract.Requires<ArgumentNullException>(accessPath != null, "accessPath");

			_accessPath = accessPath;
			_requestedDataType = new VarType(dataType);
		}

		/// <summary>
		/// Initializes a new instance from the node part of the given node descriptor.
		/// </summary>
		/// <param name="nodeDescriptor">The node descriptor identifying the item.</param>
		public DAItemDescriptor(
			[NotNull] DANodeDescriptor nodeDescriptor
			)
			: base(nodeDescriptor)
		{
			Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor");

			_accessPath = DefaultAccessPath;
			_requestedDataType = DefaultRequestedDataType;
		}

		/// <summary>
		/// Initializes a new instance describing the item of the given leaf node element.
		/// </summary>
		/// <param name="nodeElement">The leaf element (that is, item).</param>
		public DAItemDescriptor(
			[NotNull] DANodeElement nodeElement
			)
			: base(nodeElement)
		{
			Contract.Requires<ArgumentNullException>(nodeElement != null, "nodeElement");
			Contract.Requires<ArgumentException>(nodeElement.IsLeaf, Resource1.DAItemDescriptor_NodeElementIsNotleaf);

			_accessPath = DefaultAccessPath;
			_requestedDataType = DefaultRequestedDataType;
		}

		/// <summary>
		/// Initializes a new instance that is a copy of the given instance.
		/// </summary>
		/// <param name="itemDescriptor">The instance to copy.</param>
		public DAItemDescriptor(
			[NotNull] DAItemDescriptor itemDescriptor
			)
			: base(itemDescriptor)
		{
			Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");

			_accessPath = itemDescriptor.AccessPath;
			_requestedDataType = new VarType(itemDescriptor.RequestedDataType);
		}

		/// <summary>
		/// Constructor for use in deserialization.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected DAItemDescriptor(
			[NotNull] SerializationInfo info,
			StreamingContext context
			)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			// The keys must match those written in GetObjectData.
			_accessPath = info.GetString("AccessPath") ?? DefaultAccessPath;
			_requestedDataType = (VarType) info.GetValue("RequestedDataType", typeof(VarType));
		}
		#endregion

		/// <summary>
		/// A new value representing an item descriptor that is not specifying a valid item.
		/// </summary>
		/// <value>
		/// A new value representing an item descriptor that is not specifying a valid item.
		/// </value>
		[NotNull]
		public static DAItemDescriptor Null
		{
			get
			{
				Contract.Ensures(Contract.Result<DAItemDescriptor>() != null);

				// Returns a new instance on every call, so a caller can change its copy without
				// affecting anyone else. Two results compare equal with == but are never the same
				// reference.
				return new DAItemDescriptor();
			}
		}
		/// <summary>Determines whether two values of the <see cref="DAItemDescriptor"/> type are equal.</summary>
		/// <param name="left">The first operand.</param>
		/// <param name="right">The second operand.</param>
		/// <returns>true, if the two values are equal.</returns>
		public static bool operator ==(
			[CanBeNull] DAItemDescriptor left,
			[CanBeNull] DAItemDescriptor right
			)
		{
			// Also covers the case where both operands are null, which counts as equal.
			if (ReferenceEquals(left, right))
				return true;

			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;

			// The cast to object makes this call Equals(object), which checks for the exact
			// runtime type. Without the cast, overload resolution inside the class would pick the
			// protected Equals(DAItemDescriptor) and skip that check.
			return left.Equals((object) right);
		}
		/// <summary>
		/// Conversion from <see cref="String"/> to <see cref="DAItemDescriptor"/>.
		/// </summary>
		/// <param name="itemId">The source value.</param>
		/// <returns>
		/// The resulting value.
		/// </returns>
		[CanBeNull]
		public static implicit operator DAItemDescriptor(
			[CanBeNull] string itemId
			)
		{
			// A null string gives a null descriptor, not an empty one.
			return FromString(itemId);
		}
		/// <summary>
		/// Conversion from <see cref="DANodeElement"/> to <see cref="DAItemDescriptor"/>.
		/// </summary>
		/// <param name="nodeElement">The source value. Must be the leaf element (that is, item).</param>
		/// <returns>
		/// The resulting value.
		/// </returns>
		[CanBeNull]
		public static implicit operator DAItemDescriptor(
			[CanBeNull] DANodeElement nodeElement
			)
		{
			// A null element gives a null descriptor.
			return FromDANodeElement(nodeElement);
		}

		/// <summary>
		/// Converts the provided <see cref="DANodeDescriptor"/> to a <see cref="DAItemDescriptor"/>;
		/// returns <c>null</c> when <paramref name="nodeDescriptor"/> is <c>null</c>.
		/// </summary>
		/// <param name="nodeDescriptor">The <see cref="DANodeDescriptor"/> to convert. Can be <c>null</c>.</param>
		/// <returns>
		/// A new <see cref="DAItemDescriptor"/> having the same values as the supplied <paramref name="nodeDescriptor"/>,
		/// or <c>null</c> when <paramref name="nodeDescriptor"/> is <c>null</c>.
		/// </returns>
		[CanBeNull]
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static DAItemDescriptor FromDANodeDescriptor(
			[CanBeNull] DANodeDescriptor nodeDescriptor
			)
		{
			// A null input gives null rather than an empty descriptor.
			if (nodeDescriptor != null)
				return new DAItemDescriptor(nodeDescriptor);

			return null;
		}

		/// <summary>
		/// Implements the conversion from <see cref="DANodeElement"/> to <see cref="DAItemDescriptor"/>.
		/// </summary>
		/// <param name="nodeElement">The source value. Must be a leaf element (that is, item)
		/// or <c>null</c>.</param>
		/// <returns>
		/// A new <see cref="DAItemDescriptor"/> object encapsulating the item element;
		/// <c>null</c> when <paramref name="nodeElement"/> is <c>null</c>.
		/// </returns>
		[CanBeNull]
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static DAItemDescriptor FromDANodeElement(
			[CanBeNull] DANodeElement nodeElement
			)
		{
			// A null input gives null rather than an empty descriptor.
			if (nodeElement != null)
				return new DAItemDescriptor(nodeElement);

			return null;
		}

		/// <summary>
		/// Converts the provided string to a <see cref="DAItemDescriptor"/>;
		/// returns <c>null</c> when <paramref name="itemId"/> is <c>null</c>.
		/// </summary>
		/// <param name="itemId">The source Item Id.</param>
		/// <returns>
		/// A new <see cref="DAItemDescriptor"/> having the Item Id only,
		/// or <c>null</c> when <paramref name="itemId"/> is <c>null</c>.
		/// </returns>
		[CanBeNull]
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static DAItemDescriptor FromString(
			[CanBeNull] string itemId
			)
		{
			// An empty string is still non-null and produces a descriptor with an empty Item Id.
			if (itemId != null)
				return new DAItemDescriptor(itemId);

			return null;
		}
		/// <summary>Determines whether two values of the <see cref="DAItemDescriptor"/> type are not equal.</summary>
		/// <param name="left">The first operand.</param>
		/// <param name="right">The second operand.</param>
		/// <returns>true, if the two values are not equal.</returns>
		public static bool operator !=(
			[CanBeNull] DAItemDescriptor left,
			[CanBeNull] DAItemDescriptor right
			)
		{
			// Defined through == so that the two operators can never disagree.
			return !(left == right);
		}
		/// <summary>
		/// A contract abbreviator - allow only leaf elements.
		/// </summary>
		/// <param name="nodeElement">The node element.</param>
		/// <remarks>
		/// <para>
		/// This abbreviator cannot be used along with the <see cref="Contract.Requires(bool)"/> statement, it has to be called separately.
		/// </para>
		/// </remarks>
		[ContractAbbreviator]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", MessageId = "0#")]
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
		private static void AllowLeafOnly(
			[NotNull] DANodeElement nodeElement
			)
		{
		}
		/// <summary>
		/// Gets or sets the access path.
		/// </summary>
		[DataMember]
		[DefaultValue("")]
		[Description("Specifies the access path for the OPC item (rarely used).")]
		[InvalidValue(null, typeof (ArgumentNullException))]
		[NotNull]
		[PropertyBehavior(true)]
		[RefreshProperties(RefreshProperties.All)]
		[ValidValues(typeof (string))]
		[ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
		public string AccessPath
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				return _accessPath;
			}
			set
			{
				Contract.Requires<ArgumentNullException>(value != null, "value");

				string oldValue = _accessPath;
				_accessPath = value;
				// Compares strings by value after the assignment, so assigning an equal path
				// raises no notification.
				if (AccessPath != oldValue)
					OnPropertyChanged("AccessPath");
				Contract.Assert(_accessPath != null);
			}
		}
		/// <summary>
		/// Gets or sets the requested data type.
		/// </summary>
		[DataMember]
		[Description("Specifies the data type requested (use Empty for server's canonical data type).")]
		[InvalidValue(null, typeof (ArgumentNullException))]
		[PropertyBehavior(true)]
		[RefreshProperties(RefreshProperties.All)]
		public VarType RequestedDataType
		{
			get
			{
				Contract.Ensures(Contract.Result<VarType>() != null);
				// This holds because the setter rejects any type for which IsValidDataType is
				// false.
				Contract.Ensures(DAUtilities.IsValidDataType(Contract.Result<VarType>()));

				Contract.Assert(_requestedDataType != null);

				VarType result = _requestedDataType;
				return result;
			}
			[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			set
			{
				Contract.Requires<ArgumentNullException>(value != null, "value");
				Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(value), "value");
				Contract.Requires(DAUtilities.IsValidDataType(value));
				Contract.Ensures(_requestedDataType != null);

				VarType oldValue = _requestedDataType;
				// Stores a new VarType built from value rather than the caller's instance, so the
				// descriptor does not hold the object the caller passed in.
				VarType newValue = new VarType(value);
				_requestedDataType = newValue;
				// Raises the change notification only when the new value differs from the old one,
				// so setting an equal type stays silent.
				if (_requestedDataType != oldValue)
					OnPropertyChanged("RequestedDataType");
			}
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		/// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(
			object obj
			)
		{
			// Requires the exact same runtime type, so a derived instance never equals a plain
			// DAItemDescriptor, and equality stays symmetric.
			if ((obj == null) || (GetType() != obj.GetType()))
				return false;

			return Equals((DAItemDescriptor) obj);
		}
		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// Combines the same parts Equals compares: the base part, AccessPath and
			// RequestedDataType. Equal descriptors therefore hash alike. Because AccessPath and
			// RequestedDataType are settable, changing either one changes the hash, so do not
			// mutate a descriptor while it is a key in a hashed collection.
			int result = base.GetHashCode() ^
				AccessPath.GetHashCode() ^
				RequestedDataType.GetHashCode() ^
				0;
			return result;
		}

		/// <summary>
		/// Makes the argument string.
		/// </summary>
		/// <param name="informativeOnly">if set to <c>true</c>, produce a string intended for informative purposes only, possibly omitting some parameters that will not be used.</param>
		/// <returns>The argument string.</returns>
		public override string MakeArgumentString(
			bool informativeOnly
			)
		{
			Contract.Ensures(Contract.Result<string>() != null);

			string result = base.MakeArgumentString(informativeOnly);
			// The requested type is left out when it is Empty, the server's canonical type. For
			// example, a descriptor whose base part gives an empty string, with type Empty and
			// AccessPath "P", yields "AccessPath=P".
			if (RequestedDataType != VarTypes.Empty)
			{
				// A comma is added only between parts, so the result never starts with one.
				if (!result.IsEmpty())
					result += ",";
				result += string.Format(CultureInfo.InvariantCulture, "RequestedDataType={0}", RequestedDataType);
			}
			// Informative strings leave the access path out; with informativeOnly true, the
			// example above yields an empty string.
			if ((!AccessPath.IsEmpty()) && (!informativeOnly))
			{
				if (!result.IsEmpty())
					result += ",";
				result += string.Format(CultureInfo.InvariantCulture, "AccessPath={0}", AccessPath);
			}
			return result;
		}
		#region Implementation of ICloneable
		object ICloneable.Clone()
		{
			Contract.Ensures(Contract.Result<object>() != null);

			object result = Clone();
			return result;
		}
		#endregion
		#region Implementation of ISerializable
		/// <summary>
		/// Populates a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">
		/// The System.Runtime.Serialization.SerializationInfo to populate with data.
		/// </param>
		/// <param name="context">
		/// The destination (System.Runtime.Serialization.StreamingContext) for this serialization.
		/// </param>
		[SecurityCritical]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public override void GetObjectData(
			SerializationInfo info,
			StreamingContext context
			)
		{
			Contract.Requires(info != null);

			// Contract.Requires(bool) is enforced only when the Code Contracts rewriter runs, so
			// info is also passed to a separate call here.
			NoContract.RequiresNotNull(info, "info");
			// ReSharper disable RedundantStringFormatCall
			base.GetObjectData(info, context);
			// These key names are part of the stored format; renaming them changes which keys a
			// reader must look for.
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "AccessPath"), this.AccessPath);
			info.AddValue(String.Format(CultureInfo.InvariantCulture, "RequestedDataType"), this.RequestedDataType);
			// ReSharper restore RedundantStringFormatCall
		}
		#endregion

		#region Implementation of _DAItemDescriptor
		string _DAItemDescriptor.DisplayString
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				// The display text shown to COM clients is the same text ToString produces.
				string result = ToString();
				return result;
			}
		}

		string _DAItemDescriptor.AccessPath
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				string result = AccessPath;
				return result;
			}
			set
			{
				// A null from a COM client is mapped to the empty string, because the AccessPath
				// setter rejects null.
				AccessPath = value ?? "";
			}
		}

		bool _DAItemDescriptor.Match(
			object other
			)
		{
			Contract.Requires<ArgumentNullException>(other != null, "other");

			// An argument that is not a DAItemDescriptor makes this cast throw
			// InvalidCastException.
			bool result = Match((DAItemDescriptor) other);
			return result;
		}

		DAItemDescriptor _DAItemDescriptor.Clone()
		{
			Contract.Ensures(Contract.Result<DAItemDescriptor>() != null);

			DAItemDescriptor result = Clone();
			return result;
		}
		#endregion
		#region Implementation
		#region Protected members
		/// <summary>
		/// Determines whether the specified <see cref="DAItemDescriptor"/> is equal to this instance.
		/// </summary>
		/// <param name="itemDescriptor">The argument to compare with this instance.</param>
		/// <returns>
		/// <c>true</c> if the argument is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals(
			[NotNull] DAItemDescriptor itemDescriptor
			)
		{
			Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");

			return base.Equals(itemDescriptor) &&
				itemDescriptor.AccessPath == AccessPath &&
				itemDescriptor.RequestedDataType == RequestedDataType;
		}
		/// <summary>
		/// Reads this object instance from the XML element.
		/// </summary>
		/// <param name="reader">The XmlReader to be used.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement(
			XmlReader reader
			)
		{
			Contract.Requires<ArgumentNullException>(reader != null, "reader");

			// The reader is forward-only, so the elements must be read in the order
			// WriteXmlElement writes them: base fields first, then AccessPath, then
			// RequestedDataType.
			base.ReadXmlElement(reader);
			AccessPath = reader.ReadElementContentAsStringWithDefault("AccessPath", this.XmlNs, DefaultAccessPath);
			RequestedDataType = reader.DeserializeWithDefault<VarType>("RequestedDataType", this.XmlNs, DefaultRequestedDataType);
		}
		/// <summary>
		/// Writes the fields of this object instance within the child elements of a given element.
		/// </summary>
		/// <param name="writer">The XmlWriter to be used.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement(
			XmlWriter writer
			)
		{
			Contract.Requires<ArgumentNullException>(writer != null, "writer");

			// The base fields must be written before this class's elements so that ReadXmlElement
			// can read them in the same order.
			base.WriteXmlElement(writer);
			writer.WriteElementStringWithDefault("AccessPath", this.XmlNs, AccessPath, DefaultAccessPath);
			writer.SerializeWithDefault("RequestedDataType", this.XmlNs, RequestedDataType, DefaultRequestedDataType);
		}
		/// <summary>
		/// Resets the value of the <see cref="RequestedDataType"/> property to its default value.
		/// </summary>
		protected void ResetRequestedDataType()
		{
			// Goes through the setter, so a change notification fires when the type was not
			// already Empty.
			RequestedDataType = DefaultRequestedDataType;
		}
		/// <summary>
		/// Gets a value indicating whether the value of the <see cref="RequestedDataType"/> property
		/// should be serialized.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the property value should be serialized; otherwise, <c>false</c>.
		/// </returns>
		protected bool ShouldSerializeRequestedDataType()
		{
			// System.ComponentModel finds ShouldSerialize and Reset methods by their names, so
			// renaming either one hides the default from designers and serialization.
			bool result = (RequestedDataType != DefaultRequestedDataType);
			return result;
		}
		#endregion
		#region Private members
		/// <summary>
		/// Gets the XML namespace used by this class.
		/// </summary>
		[NotNull]
		private string XmlNs
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				// Both reading and writing use this namespace, so both sides look for the child
				// elements under the same name.
				string result = ObjectUtilities.DataContractStaticNamespace<DAItemDescriptor>(this);
				return result;
			}
		}

		/// <summary>
		/// Returns a clone of this value.
		/// </summary>
		/// <returns>A clone of this value.</returns>
		[NotNull]
		private DAItemDescriptor Clone()
		{
			Contract.Ensures(Contract.Result<DAItemDescriptor>() != null);

			// The clone is made by the copying constructor, so it compares equal to this instance
			// but is a separate object.
			DAItemDescriptor result = new DAItemDescriptor(this);
			return result;
		}

		/// <summary>
		/// Gets <see cref="System.Type"/> for this instance.
		/// </summary>
		/// <returns>
		/// The <see cref="System.Type"/> instance that represents the exact runtime type of the current instance.
		/// </returns>
		Type _DAItemDescriptor.GetType()
		{
			// Gives COM clients, which cannot call the Object method directly, the exact runtime
			// type of the instance.
			Type result = base.GetType();
			return result;
		}
		#endregion
		/// <summary>
		/// Neither backing field may ever be null; both setters and the null checks on their values
		/// keep this true.
		/// </summary>
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(_accessPath != null);
			Contract.Invariant(_requestedDataType != null);
		}
		#endregion
	}
}
