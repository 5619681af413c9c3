using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Type of event, or multiple event types combined.
	/// </summary>
	/// <remarks>
	/// A wrapper around the <see cref="AEEventTypes"/> flags, convertible to and from them.
	/// </remarks>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_AEEventType))]
	[ComVisible(true)]
	[Description("Type of event, or multiple event types combined.")]
	[BriviNex.BaseLib.Annotations.Designable]
	[Guid("A3B0C3E6-0A5E-4C6D-9C4B-2F1E5D7A8B91")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class AEEventType : Info, _AEEventType, ICloneable, INotifyPropertyChanged
	{
		#region Constants

		/// <summary>
		/// Value of <see cref="InternalValue"/> by default: all event types.
		/// </summary>
		public const AEEventTypes DefaultInternalValue = AEEventTypes.All;

		#endregion

		#region Fields

		private AEEventTypes _internalValue;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AEEventType"/> class, with all event types.
		/// </summary>
		public AEEventType()
			: this(DefaultInternalValue)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AEEventType"/> class from enumerated value.
		/// </summary>
		/// <param name="internalValue">A combination of the enumerated event types.</param>
		public AEEventType(AEEventTypes internalValue)
		{
			_internalValue = internalValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AEEventType"/> class, copying another instance.
		/// </summary>
		/// <param name="source">The object to copy.</param>
		public AEEventType([NotNull] AEEventType source)
		{
			Contract.Requires<ArgumentNullException>(source != null, "source");

			_internalValue = source._internalValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AEEventType"/> class from the serialization information.
		/// </summary>
		private AEEventType([NotNull] SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			Contract.Requires<ArgumentNullException>(info != null, "info");

			// The key must match the one written in GetObjectData.
			_internalValue = (AEEventTypes) info.GetInt64("InternalValue");
		}

		#endregion

		#region Operators

		/// <summary>
		/// Equality operator for <see cref="AEEventType"/>.
		/// </summary>
		public static bool operator ==([CanBeNull] AEEventType left, [CanBeNull] AEEventType right)
		{
			if (ReferenceEquals(left, right))
				return true;
			if (((object) left == null) || ((object) right == null))
				return false;
			return left._internalValue == right._internalValue;
		}

		/// <summary>
		/// Inequality operator for <see cref="AEEventType"/>.
		/// </summary>
		public static bool operator !=([CanBeNull] AEEventType left, [CanBeNull] AEEventType right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Converts an <see cref="AEEventTypes"/> value to an <see cref="AEEventType"/> object.
		/// </summary>
		[NotNull]
		public static implicit operator AEEventType(AEEventTypes internalValue)
		{
			Contract.Ensures(Contract.Result<AEEventType>() != null);
			return new AEEventType(internalValue);
		}

		/// <summary>
		/// Converts an <see cref="AEEventType"/> object to an <see cref="AEEventTypes"/> value. A null object
		/// converts to <see cref="AEEventTypes.None"/>.
		/// </summary>
		public static implicit operator AEEventTypes([CanBeNull] AEEventType eventType)
		{
			return ((object) eventType != null) ? eventType._internalValue : AEEventTypes.None;
		}

		#endregion

		#region Properties

		/// <summary>
		/// An internal value of the event types - a combination of enumerated values.
		/// </summary>
		[DefaultValue(DefaultInternalValue)]
		[Description("An internal value of the event types - a combination of enumerated values.")]
		[RefreshProperties(RefreshProperties.All)]
		public AEEventTypes InternalValue
		{
			get { return _internalValue; }
			set
			{
				_internalValue = value;
				OnPropertyChanged("InternalValue");
			}
		}

		/// <summary>
		/// The numerical (integer) value of the event types.
		/// </summary>
		[DefaultValue((int) DefaultInternalValue)]
		[Description("The numerical (integer) value of the event types.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.All)]
		public int NumericalValue
		{
			get { return unchecked((int) _internalValue); }
			set
			{
				_internalValue = (AEEventTypes) value;
				OnPropertyChanged("NumericalValue");
			}
		}

		/// <summary>
		/// Denotes whether simple event is included in the event types.
		/// </summary>
		[Description("Denotes whether simple event is included in the event types.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.All)]
		public bool IsSimple
		{
			get { return GetFlag(AEEventTypes.Simple); }
			set { SetFlag(AEEventTypes.Simple, value, "IsSimple"); }
		}

		/// <summary>
		/// Denotes whether tracking event is included in the event types.
		/// </summary>
		[Description("Denotes whether tracking event is included in the event types.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.All)]
		public bool IsTracking
		{
			get { return GetFlag(AEEventTypes.Tracking); }
			set { SetFlag(AEEventTypes.Tracking, value, "IsTracking"); }
		}

		/// <summary>
		/// Denotes whether condition-related event is included in the event types.
		/// </summary>
		[Description("Denotes whether condition-related event is included in the event types.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.All)]
		public bool IsCondition
		{
			get { return GetFlag(AEEventTypes.Condition); }
			set { SetFlag(AEEventTypes.Condition, value, "IsCondition"); }
		}

		/// <summary>
		/// A symbolic name of the current AEEventType if it has a standard name. Empty otherwise.
		/// </summary>
		/// <remarks>Set works only among the standard names; the match is case insensitive.</remarks>
		[Description("A symbolic name of the current AEEventType if it has a standard name. Empty otherwise.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[IgnoreDataMember]
		[NotNull]
		[RefreshProperties(RefreshProperties.All)]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEEventType")]
		public string StandardName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				return Enum.GetName(typeof(AEEventTypes), _internalValue) ?? "";
			}
			set
			{
				Contract.Requires<ArgumentNullException>(value != null, "value");

				if (value == StandardName)
					return;
				foreach (string name in Enum.GetNames(typeof(AEEventTypes)))
				{
					if (String.Equals(name, value, StringComparison.OrdinalIgnoreCase))
					{
						InternalValue = (AEEventTypes) Enum.Parse(typeof(AEEventTypes), name);
						return;
					}
				}
				throw new ArgumentException(
					String.Format(CultureInfo.CurrentCulture,
						"The string \"{0}\" is not a name of any standard AEEventType.", value),
					"value");
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[Browsable(false)]
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Methods

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((obj == null) || (GetType() != obj.GetType()))
				return false;
			return ((AEEventType) obj)._internalValue == _internalValue;
		}

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		public override int GetHashCode()
		{
			return _internalValue.GetHashCode();
		}

		/// <summary>
		/// Returns a string that represents the current object: the names of the event types included.
		/// </summary>
		[NotNull]
		public override string ToString()
		{
			Contract.Ensures(Contract.Result<string>() != null);
			return _internalValue.ToString();
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		[SecurityCritical]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			NoContract.RequiresNotNull(info, "info");

			base.GetObjectData(info, context);
			info.AddValue("InternalValue", (long) _internalValue);
		}

		object ICloneable.Clone()
		{
			Contract.Ensures(Contract.Result<object>() != null);
			return new AEEventType(this);
		}

		private bool GetFlag(AEEventTypes flag)
		{
			return (_internalValue & flag) != 0;
		}

		private void SetFlag(AEEventTypes flag, bool value, [NotNull] string propertyName)
		{
			if (value)
				_internalValue |= flag;
			else
				_internalValue &= ~flag;
			OnPropertyChanged(propertyName);
		}

		private void OnPropertyChanged([NotNull] string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region _AEEventType

		string _AEEventType.DisplayString
		{
			get { return ToString(); }
		}

		string _AEEventType.StandardName
		{
			get { return StandardName; }
			// A null from COM is turned into an empty string, which matches only when there is no
			// standard name already.
			set { StandardName = value ?? ""; }
		}

		Type _AEEventType.GetType()
		{
			return GetType();
		}

		#endregion

		#region Xml serialization

		protected override void ReadXmlElement(XmlReader reader)
		{
			Contract.Requires<ArgumentNullException>(reader != null, "reader");

			base.ReadXmlElement(reader);
			InternalValue = reader.ReadElementContentAsEnumWithDefault<AEEventTypes>("InternalValue", XmlNs, DefaultInternalValue);
		}

		protected override void WriteXmlElement(XmlWriter writer)
		{
			Contract.Requires<ArgumentNullException>(writer != null, "writer");

			base.WriteXmlElement(writer);
			writer.WriteElementStringAsEnumWithDefault("InternalValue", XmlNs, InternalValue, DefaultInternalValue);
		}

		[NotNull]
		private string XmlNs
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				return ObjectUtilities.DataContractStaticNamespace(this);
			}
		}

		#endregion
	}
}
