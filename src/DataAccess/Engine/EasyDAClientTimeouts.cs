using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
	/// <summary>
	/// Specifies the maximum amount of time the various operations are allowed to take.
	/// </summary>
	[Serializable]
#pragma warning disable 618,612
	[Guid("C125C473-5CE0-42B1-BCA8-0DABB85D796E")]
#pragma warning restore 618,612
	[ClassInterface(ClassInterfaceType.None),
	ComVisible(true), ComDefaultInterface(typeof(_EasyDAClientTimeouts)), CLSCompliant(true)]
	[BriviNex.BaseLib.Annotations.Designable]
	[BriviNex.BaseLib.Testing.Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientTimeoutsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[BriviNex.BaseLib.Testing.Instances(typeof(EasyDAClientTimeouts))]
	[Description("Specifies the maximum amount of time the various operations are allowed to take.")]
	[BriviNex.BaseLib.Annotations.MembersFrom(typeof(_Parameters))]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
	[System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class EasyDAClientTimeouts : Parameters, _EasyDAClientTimeouts, ICloneable, INotifyPropertyChanged
	{
		#region Public events

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[Description("Occurs when a property value changes.")]
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		#region Public constants (mostly for the benefit of documentation)

		/// <summary>
		/// The default timeout for <see cref="BrowseAccessPaths"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultBrowseAccessPaths = 60000;

		/// <summary>
		/// The default timeout for <see cref="BrowseNodes"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultBrowseNodes = 60000;

		/// <summary>
		/// The default timeout for <see cref="BrowseProperties"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultBrowseProperties = 60000;

		/// <summary>
		/// The default timeout for <see cref="BrowseServers"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultBrowseServers = 60000;

		/// <summary>
		/// The default timeout for <see cref="GetProperty"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultGetProperty = 60000;

		/// <summary>
		/// The default timeout for <see cref="ReadItem"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultReadItem = 60000;

		/// <summary>
		/// The default timeout for <see cref="WriteItem"/>, with a value of 60000 milliseconds
		/// (60 seconds).
		/// </summary>
		public const int DefaultWriteItem = 60000;

		#endregion
		#region Private fields

		/// <summary>
		/// Timeouts in milliseconds; ObjectInvariant requires every one to be zero or more.
		/// </summary>
		private int _browseAccessPaths;
		private int _browseNodes;
		private int _browseProperties;
		private int _browseServers;
		private int _getProperty;
		private int _readItem;
		private int _writeItem;

		#endregion

		#region Public properties

		/// <summary>
		/// Provides basic use implementation of the object with default parameters.
		/// </summary>
		[NotNull]
		public static EasyDAClientTimeouts Default
		{
			get
			{
				Contract.Ensures(Contract.Result<EasyDAClientTimeouts>() != null);
				// A new instance on every call, so a caller changing it cannot affect the values
				// other callers get.
				return new EasyDAClientTimeouts();
			}
		}

		#endregion
		#region Public properties

		/// <summary>
		/// Browse access paths timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultBrowseAccessPaths)]
		[Description("Browse access paths timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int BrowseAccessPaths
		{
			get
			{
				// Holds because the setter rejects negative values.
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _browseAccessPaths;
			}
			set
			{
				// Zero and Int32.MaxValue are accepted; any negative value throws
				// ArgumentOutOfRangeException before the field changes. The same rule and early
				// return apply to all seven timeout setters.
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				// Setting the current value again returns early and raises no event.
				if (value == _browseAccessPaths) return;
				_browseAccessPaths = value;
				// The name passed must match the property name; a rename has to update this string
				// too.
				OnPropertyChanged("BrowseAccessPaths");
			}
		}

		/// <summary>
		/// Browse nodes timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultBrowseNodes)]
		[Description("Browse nodes timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int BrowseNodes
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _browseNodes;
			}
			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				if (value == _browseNodes) return;
				_browseNodes = value;
				OnPropertyChanged("BrowseNodes");
			}
		}

		/// <summary>
		/// Browse properties timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultBrowseProperties)]
		[Description("Browse properties timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int BrowseProperties
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _browseProperties;
			}
			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				if (value == _browseProperties) return;
				_browseProperties = value;
				OnPropertyChanged("BrowseProperties");
			}
		}

		/// <summary>
		/// Browse servers timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultBrowseServers)]
		[Description("Browse servers timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int BrowseServers
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _browseServers;
			}
			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				if (value == _browseServers) return;
				_browseServers = value;
				OnPropertyChanged("BrowseServers");
			}
		}

		/// <summary>
		/// Get property timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultGetProperty)]
		[Description("Get property timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int GetProperty
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _getProperty;
			}
			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				if (value == _getProperty) return;
				_getProperty = value;
				OnPropertyChanged("GetProperty");
			}
		}

		/// <summary>
		/// Read item timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultReadItem)]
		[Description("Read item timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int ReadItem
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _readItem;
			}
			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				if (value == _readItem) return;
				_readItem = value;
				OnPropertyChanged("ReadItem");
			}
		}

		/// <summary>
		/// Write item timeout. Number of milliseconds. Property value: default = 60000.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultWriteItem)]
		[Description("Write item timeout. Number of milliseconds.")]
		[BriviNex.BaseLib.Testing.ValidValue(0)]
		[BriviNex.BaseLib.Testing.ValidValue(1)]
		[BriviNex.BaseLib.Testing.ValidValue(2222)]
		[BriviNex.BaseLib.Testing.ValidValue(33333333)]
		[BriviNex.BaseLib.Testing.ValidValue(Int32.MaxValue)]
		[BriviNex.BaseLib.Testing.InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[BriviNex.BaseLib.Testing.PropertyBehavior(true)]
		[System.ComponentModel.Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, " +
			"BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			 typeof(System.Drawing.Design.UITypeEditor))]
		public int WriteItem
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _writeItem;
			}
			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
				if (value == _writeItem) return;
				_writeItem = value;
				OnPropertyChanged("WriteItem");
			}
		}

		#endregion
		#region Public methods

		/// <summary>
		/// Copies the entire object to target instance.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public void CopyTo([NotNull] EasyDAClientTimeouts target)
		{
			// A null target throws ArgumentNullException before anything is copied.
			Contract.Requires<ArgumentNullException>(target != null);
			// Assigns through the setters rather than the fields, so the target raises
			// PropertyChanged once for each value that actually differs, in this order. Only the
			// seven timeouts are copied; nothing held by the base class is copied here.
			target.BrowseAccessPaths = this.BrowseAccessPaths;
			target.BrowseNodes = this.BrowseNodes;
			target.BrowseProperties = this.BrowseProperties;
			target.BrowseServers = this.BrowseServers;
			target.GetProperty = this.GetProperty;
			target.ReadItem = this.ReadItem;
			target.WriteItem = this.WriteItem;
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current
		/// <see cref="EasyDAClientTimeouts"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/></param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current
		/// <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// Requires the exact same runtime type, so an instance of a derived class never equals
			// a plain EasyDAClientTimeouts with the same timeouts, and the comparison stays
			// symmetric.
			if (GetType() != obj.GetType()) return false;
			EasyDAClientTimeouts other = (EasyDAClientTimeouts)obj;
			// other is typed as EasyDAClientTimeouts, so this binds to the protected
			// field-by-field overload, not back to this method.
			return Equals(other);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object" />.
		/// </returns>
		public override int GetHashCode()
		{
			// XOR of the seven values, since Int32.GetHashCode returns the value itself. With all
			// seven at the default, six copies of 60000 cancel in pairs and the result is 60000.
			// Any two fields holding the same value cancel each other, so setting BrowseNodes and
			// ReadItem both to 5000 still gives 60000. The trailing 0 changes nothing. The hash
			// follows the same seven values as Equals, so it changes whenever a timeout is set. An
			// instance used as a dictionary key or set member must not be changed while it is
			// stored.
			int hashCode =
				(this.BrowseAccessPaths.GetHashCode() ^
				this.BrowseNodes.GetHashCode() ^
				this.BrowseProperties.GetHashCode() ^
				this.BrowseServers.GetHashCode() ^
				this.GetProperty.GetHashCode() ^
				this.ReadItem.GetHashCode() ^
				this.WriteItem.GetHashCode() ^

				0);
			return hashCode;
		}

		/// <summary>
		/// Determines whether the two structures are equal (have the same value).
		/// </summary>
		public static bool operator ==([CanBeNull] EasyDAClientTimeouts clientTimeouts1,
			[CanBeNull] EasyDAClientTimeouts clientTimeouts2)
		{
			// ReferenceEquals is used because == here would call this operator again. Two nulls
			// compare equal; one null compares unequal.
			if (Object.ReferenceEquals(clientTimeouts1, clientTimeouts2)) return true;
			if (Object.ReferenceEquals(clientTimeouts1, null) ||
				Object.ReferenceEquals(clientTimeouts2, null)) return false;
			return clientTimeouts1.Equals(clientTimeouts2);
		}
		
		/// <summary>
		/// Determines whether the two structures are unequal (do not have the same value).
		/// </summary>
		public static bool operator !=([CanBeNull] EasyDAClientTimeouts clientTimeouts1,
			[CanBeNull] EasyDAClientTimeouts clientTimeouts2)
		{
			// Defined through ==, so the null handling there applies here too.
			return !(clientTimeouts1 == clientTimeouts2);
		}
		
		#endregion
		#region Explicit interface implementation

		object System.ICloneable.Clone()
		{
			Contract.Ensures(Contract.Result<object>() != null);
			return Clone();
		}

		#endregion
		#region Private properties

		[NotNull]
		private string XmlNs
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				// Read and write both use this namespace, so the elements written by
				// WriteXmlElement are looked up under the same namespace by ReadXmlElement.
				return ObjectUtilities.DataContractStaticNamespace(this);
			}
		}

		#endregion
		#region Private ICloneable methods

		[NotNull]
		private EasyDAClientTimeouts Clone()
		{
			Contract.Ensures(Contract.Result<EasyDAClientTimeouts>() != null);
			// Builds a separate instance from this one rather than returning this.
			return new EasyDAClientTimeouts(this);
		}

		#endregion

		#region SerializationInfo

		/// <summary>
		/// Populates a serialization info with the data needed to serialize the object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with the object data.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information
		/// about the source or destination.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		[System.Security.SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Contract.Requires(info != null);
			BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, "info");
			// Base data goes in first. The key names below are what the binary form stores, so
			// renaming one changes the saved format.
			base.GetObjectData(info, context);

			info.AddValue("BrowseAccessPaths", this.BrowseAccessPaths);
			info.AddValue("BrowseNodes", this.BrowseNodes);
			info.AddValue("BrowseProperties", this.BrowseProperties);
			info.AddValue("BrowseServers", this.BrowseServers);
			info.AddValue("GetProperty", this.GetProperty);
			info.AddValue("ReadItem", this.ReadItem);
			info.AddValue("WriteItem", this.WriteItem);
		}

		#endregion

		/// <summary>
		/// Returns a human-readable string representation of the value.
		/// </summary>
		string _EasyDAClientTimeouts.DisplayString
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				return this.ToString();
			}
		}

		/// <summary>
		/// Defines the identity of a configuration parameter, to the extent it is possible to name it
		/// by a human-readable string.
		/// </summary>
		string _EasyDAClientTimeouts.StandardName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				// Forwards to the _Parameters implementation, so both interfaces share one value.
				return ((_Parameters)this).StandardName;
			}
			set
			{
				((_Parameters)this).StandardName = value;
			}
		}

		/// <summary>
		/// Gives callers of the _EasyDAClientTimeouts interface the runtime type of the object.
		/// </summary>
		Type _EasyDAClientTimeouts.GetType()
		{
			return GetType();
		}

		#region Protected methods

		/// <summary>
		/// Determines whether the specified <see cref="EasyDAClientTimeouts"/> is equal to the current
		/// <see cref="EasyDAClientTimeouts"/>.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals([NotNull] EasyDAClientTimeouts other)
		{
			Contract.Requires<ArgumentNullException>(other != null);
			// Only the seven timeouts take part; state held by the base class is not compared
			// here.
			if (other.BrowseAccessPaths != this.BrowseAccessPaths) return false;
			if (other.BrowseNodes != this.BrowseNodes) return false;
			if (other.BrowseProperties != this.BrowseProperties) return false;
			if (other.BrowseServers != this.BrowseServers) return false;
			if (other.GetProperty != this.GetProperty) return false;
			if (other.ReadItem != this.ReadItem) return false;
			if (other.WriteItem != this.WriteItem) return false;
			return true;
		}

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] [CanBeNull] string propertyName = null)
		{
			// With no handlers nothing happens. The delegate is read once, so a handler removed on
			// another thread between check and call causes no NullReferenceException. The event
			// field is not serialized, so a deserialized copy starts with no handlers.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Reads the object's inner content from an XML reader.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement(System.Xml.XmlReader reader)
		{
			Contract.Requires<ArgumentNullException>(reader != null);
			BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");
			base.ReadXmlElement(reader);
			// Elements are read after the base content, in the order WriteXmlElement writes them,
			// so keep both lists in the same order. Each value goes through its setter. A negative
			// number in the XML therefore throws ArgumentOutOfRangeException part way through,
			// with the earlier properties already assigned, and each changed value raises
			// PropertyChanged.
			this.BrowseAccessPaths = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "BrowseAccessPaths", this.XmlNs, (int)DefaultBrowseAccessPaths);
			this.BrowseNodes = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "BrowseNodes", this.XmlNs, (int)DefaultBrowseNodes);
			this.BrowseProperties = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "BrowseProperties", this.XmlNs, (int)DefaultBrowseProperties);
			this.BrowseServers = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "BrowseServers", this.XmlNs, (int)DefaultBrowseServers);
			this.GetProperty = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "GetProperty", this.XmlNs, (int)DefaultGetProperty);
			this.ReadItem = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "ReadItem", this.XmlNs, (int)DefaultReadItem);
			this.WriteItem = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "WriteItem", this.XmlNs, (int)DefaultWriteItem);
		}

		/// <summary>
		/// Writes the object's inner content to an XML writer.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement(System.Xml.XmlWriter writer)
		{
			Contract.Requires<ArgumentNullException>(writer != null);
			BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");
			base.WriteXmlElement(writer);
			// Each value is written together with its default constant, the same one
			// ReadXmlElement passes for that element.
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "BrowseAccessPaths", this.XmlNs, this.BrowseAccessPaths, (int)DefaultBrowseAccessPaths);
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "BrowseNodes", this.XmlNs, this.BrowseNodes, (int)DefaultBrowseNodes);
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "BrowseProperties", this.XmlNs, this.BrowseProperties, (int)DefaultBrowseProperties);
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "BrowseServers", this.XmlNs, this.BrowseServers, (int)DefaultBrowseServers);
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "GetProperty", this.XmlNs, this.GetProperty, (int)DefaultGetProperty);
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "ReadItem", this.XmlNs, this.ReadItem, (int)DefaultReadItem);
			BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "WriteItem", this.XmlNs, this.WriteItem, (int)DefaultWriteItem);
		}

		#endregion
		#region Invariants

		[System.Diagnostics.Contracts.ContractInvariantMethod]
		protected override void ObjectInvariant()
		{
			base.ObjectInvariant();
			// Mirrors the setter checks, which keep every stored timeout at zero or more.
			Contract.Invariant(_browseAccessPaths >= 0);
			Contract.Invariant(_browseNodes >= 0);
			Contract.Invariant(_browseProperties >= 0);
			Contract.Invariant(_browseServers >= 0);
			Contract.Invariant(_getProperty >= 0);
			Contract.Invariant(_readItem >= 0);
			Contract.Invariant(_writeItem >= 0);
		}
		#endregion
	}
}
