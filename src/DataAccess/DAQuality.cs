namespace BriviNex.EasyOpc.DataAccess
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Security;
	using System.Security.Permissions;
	using System.Xml;
	using System.Xml.Serialization;
	using JetBrains.Annotations;
	using Annotations = BriviNex.BaseLib.Annotations;

	using BriviNex.BaseLib;
	using BriviNex.BaseLib.Collections.Generic;
	using BriviNex.BaseLib.Data;
	using BriviNex.BaseLib.Diagnostics;
	using BriviNex.BaseLib.Formatting;
	using BriviNex.BaseLib.Testing;
	using BriviNex.BaseLib.Utilities;
	using BriviNex.BaseLib.Xml;
	using BriviNex.EasyOpc.DataAccess.Formatting;
	using BriviNex.BaseLib.Diagnostics.Contracts;

	#endregion

	/// <summary>
	/// Represents the quality state for an item's data value.
	/// </summary>
	/// <category>Reading and Writing</category>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_DAQuality))]
	[ComVisible(true)]
	[Annotations.Designable]
	[Guid("71BD12A4-51C0-4CE2-9ADA-B046D638DE9D")]
	[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
	[Description("Represents the quality state for an item's data value.")]
	[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAQualityInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	public sealed partial class DAQuality : Info, _DAQuality, ICloneable, IFormattable, INotifyPropertyChanged, IStandardNamed
	{
		/// <summary>
		/// The default InternalValue value.
		/// </summary>
		public const DAQualities DefaultInternalValue = DAQualities.BadNonspecific;

		/// <summary>
		/// The default NumericalValue value.
		/// </summary>
		public const int DefaultNumericalValue = 0;

		#region Construction

		/// <summary>
		/// Instance constructor.
		/// </summary>
		public DAQuality()
			: this(DAQualities.BadNonspecific)
		{
		}

		/// <summary>
		/// Instance constructor.
		/// </summary>
		/// <param name="internalValue"></param>
		public DAQuality(
			DAQualities internalValue)
		{
			// No PropertyChanged notification is raised because nothing can be subscribed yet.
			_internalValue = internalValue;
		}

		/// <summary>
		/// Instance constructor.
		/// </summary>
		/// <param name="qualityChoice">Quality choice.</param>
		public DAQuality(
			DAQualityChoice qualityChoice)
		{
			// Start from BadNonspecific so that the limit bits (0..1) and any bits above 7 have a
			// defined value. The following call replaces only bits 2..7.
			_internalValue = DAQualities.BadNonspecific;
			SetQualityAndSubStatus(qualityChoice);
		}

		/// <summary>
		/// Instance constructor.
		/// </summary>
		/// <param name="statusChoice">Status choice.</param>
		/// <param name="limitChoice">Limit choice.</param>
		public DAQuality(
			DAStatusChoice statusChoice,
			DALimitChoice limitChoice)
		{
			// Start from BadNonspecific. The two setters below together replace bits 0..7, so only
			// bits above 7 keep the starting value.
			_internalValue = DAQualities.BadNonspecific;
			StatusBitField = statusChoice;
			LimitBitField = limitChoice;
		}

		/// <summary>
		/// Instance constructor.
		/// </summary>
		/// <param name="statusChoice">Status choice.</param>
		public DAQuality(
			DAStatusChoice statusChoice)
			: this(statusChoice, DALimitChoice.LimitOk)
		{
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		private DAQuality(
			[NotNull] SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
			// PropertyChanged is NonSerialized, so it is null here and the NumericalValue setter
			// raises nothing during deserialization.
			Contract.Requires<ArgumentNullException>(info != null, "info");

			// The key must match the one written in GetObjectData.
			NumericalValue = info.GetInt32("NumericalValue");
		}
		#endregion

		#region Public Static Properties

		/// <summary>
		/// Gets a new instance of the object initialized to a default value. Supports binding (design-time) of collections containing <b>DAQuality</b> objects.
		/// </summary>
		[NotNull]
		public static DAQuality Default
		{
			get
			{
				Contract.Ensures(Contract.Result<DAQuality>() != null);
				// A fresh instance on every call, so callers that bind to or mutate the default
				// never share state.
				return new DAQuality();
			}
		}
		#endregion

		#region Public Static Operators

		/// <summary>
		/// Determines whether two DAQuality objects are equal.
		/// </summary>
		public static bool operator ==([CanBeNull] DAQuality left, [CanBeNull] DAQuality right)
		{
			// This also covers both sides being null, which counts as equal.
			if (ReferenceEquals(left, right))
			{
				return true;
			}

			// see if either is null
			if ((((object) left) == null) || ((object) right == null))
			{
				return false;
			}

			return left.Equals(right);
		}

		/// <summary>
		/// Determines whether two DAQuality objects are not equal.
		/// </summary>
		public static bool operator !=([CanBeNull] DAQuality left, [CanBeNull] DAQuality right)
		{
			return !(left == right);
		}

		/// <summary>
		/// An operator that converts the <see cref="DAQuality"/> instance to another type.
		/// </summary>
		/// <returns>The quality represented as an integer.</returns>
		public static implicit operator int([CanBeNull] DAQuality quality)
		{
			return ToInt32(quality);
		}

		/// <summary>
		/// An operator that converts an integer to an equivalent <see cref="DAQuality"/> instance.
		/// </summary>
		/// <returns>New <see cref="DAQuality"/> instance initialized to the numeric quality value.</returns>
		[NotNull]
		public static implicit operator DAQuality(int quality)
		{
			Contract.Ensures(Contract.Result<DAQuality>() != null);

			return FromInt32(quality);
		}

		/// <summary>
		/// An operator that converts the <see cref="DAQualities"/> enum instance to an equivalent <see cref="DAQuality"/> instance.
		/// </summary>
		/// <returns>New <see cref="DAQuality"/> instance initialized to the <see cref="DAQualities"/> enum value.</returns>
		[NotNull]
		public static implicit operator DAQuality(DAQualities internalValue)
		{
			Contract.Ensures(Contract.Result<DAQuality>() != null);

			return FromDAQualities(internalValue);
		}

		/// <summary>
		/// An operator that converts the <see cref="DAQuality"/> instance to another type.
		/// </summary>
		/// <returns>The quality represented as a <see cref="DAQualities"/> enum value.</returns>
		public static implicit operator DAQualities([CanBeNull] DAQuality quality)
		{
			return ToDAQualities(quality);
		}
		#endregion

		#region Public Static Methods

		/// <summary>
		/// Returns a new <b>DAQuality</b> object initialized to the specified value.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static DAQuality FromDAQualities(DAQualities internalValue)
		{
			Contract.Ensures(Contract.Result<DAQuality>() != null);
			return new DAQuality(internalValue);
		}

		/// <summary>
		/// Returns a new <b>DAQuality</b> object initialized to the specified value.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static DAQuality FromInt32(int value)
		{
			Contract.Ensures(Contract.Result<DAQuality>() != null);
			return new DAQuality((DAQualities) value);
		}

		/// <summary>
		/// Returns the <see cref="DAQualities"/> enum instance equivalent of a <see cref="DAQuality"/> instance.
		/// </summary>
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static DAQualities ToDAQualities([CanBeNull] DAQuality quality)
		{
			// Null maps to BadNonspecific, the same code the parameterless constructor uses. A
			// null reference and a default instance therefore convert to the same number.
			return quality == null ? DAQualities.BadNonspecific : quality.InternalValue;
		}

		/// <summary>
		/// Returns the integer equivalent of a <see cref="DAQuality"/> instance.
		/// </summary>
		[SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
		public static int ToInt32([CanBeNull] DAQuality quality)
		{
			return (int) ToDAQualities(quality);
		}
		#endregion

		#region Public and Internal Instance Properties

		#region Classification

		/// <summary>
		/// Determines whether a valid data value is carried with this quality.
		/// </summary>
		[Category("Classification")]
		[DefaultValue(false)]
		[Description("Determines whether a valid data value is carried with this quality.")]
		public bool CarriesValue
		{
			get
			{
				// A bad quality carries a usable value only when its substatus is LastKnown.
				// Uncertain and good qualities always do.
				if (IsBad)
				{
					return (StatusBitField == DAStatusChoice.LastKnown);
				}
				// In all other cases, the tag value is OK
				return true;
			}
		}

		/// <summary>
		/// Determines whether the Quality (QualityChoice) is Bad.
		/// </summary>
		[Category("Classification")]
		[DefaultValue(true)]
		[Description("Determines whether the Quality (QualityChoice) is Bad.")]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
		public bool IsBad
		{
			get
			{
				return (QualityChoiceBitField == DAQualityChoice.Bad);
			}
		}

		/// <summary>
		/// Determines whether the Quality (QualityChoice) is Good.
		/// </summary>
		[Category("Classification")]
		[DefaultValue(false)]
		[Description("Determines whether the Quality (QualityChoice) is Good.")]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
		public bool IsGood
		{
			get
			{
				return (QualityChoiceBitField == DAQualityChoice.Good);
			}
		}

		/// <summary>
		/// Determines whether the Quality (QualityChoice) is Uncertain.
		/// </summary>
		[Category("Classification")]
		[DefaultValue(false)]
		[Description("Determines whether the Quality (QualityChoice) is Uncertain.")]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
		public bool IsUncertain
		{
			get
			{
				return (QualityChoiceBitField == DAQualityChoice.Uncertain);
			}
		}
		#endregion

		#region Misc

		/// <summary>
		/// A symbolic name of the current DAQuality if it has a standard name.
		/// Empty otherwise.
		/// </summary>
		[Category("Misc")]
		[DefaultValue("Null")]
		[RefreshProperties(RefreshProperties.All)]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAQuality")]
		[ValidValue("")] // Not a standard name (of this C# type)
		[ValidValue("BadNonspecific")]
		[ValidValue("GoodNonspecific")]
		[ValidValue("LastKnown")]
		[ValidValue("UncertainNonspecific")]
		[InvalidValue(null, typeof(ArgumentNullException))]
		[InvalidValue("unk", typeof(ArgumentException))]
		[Description("A symbolic name of the current DAQuality if it has a standard name. Empty otherwise.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PropertyBehavior(false)]
		[XmlIgnore]
		[IgnoreDataMember]
		public string StandardName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				string standardName;
				// The lookup uses the whole numeric code. For example, a BadNonspecific code with
				// a limit bit set has no standard name and yields the empty string.
				if (FindStandardName(
					this,
					out standardName))
				{
					Contract.Assert(standardName != null);
					return standardName;
				}

				return string.Empty;
			}

			set
			{
				Contract.Requires<ArgumentNullException>(value != null, "value");

				// Assigning the current name returns early, without a lookup and without a change
				// notification.
				if (value == StandardName)
				{
					return;
				}

				DAQuality quality;
				if (!FindStandardQuality(value, out quality))
				{
					throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
						"The string \"{0}\" is not a name of any standard DAQuality.", value), "value");
				}
				// From here on, a standard quality was found, so the assignment below cannot
				// receive null.
				Contract.Assume(quality != null);

				// The found instance converts implicitly to DAQualities, so only its code is
				// copied and this instance stays the one being notified.
				InternalValue = quality;
			}
		}
		#endregion

		#endregion

		#region _DAQuality Members

		#region Misc

		string _DAQuality.DisplayString
		{
			get { return ToString(); }
		}

		/// <summary>
		/// A symbolic name of the current DAQuality if it has a standard name.
		/// Empty otherwise.
		/// </summary>
		[ValidValue("")] // Not a standard name (of this C# type)
		[ValidValue("Null")]
		[ValidValue("None")]
		[ValidValue("Value")]
		[InvalidValue(null, typeof(ArgumentNullException))]
		[InvalidValue("unk", typeof(ArgumentException))]
		[PropertyBehavior(false)]
		string _DAQuality.StandardName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				return StandardName;
			}

			set
			{
				// COM callers may pass null. It is mapped to the empty string so that the
				// ArgumentNullException precondition of StandardName is not hit.
				StandardName = value == null ? "" : value;
			}
		}
		#endregion

		System.Type _DAQuality.GetType()
		{
			return GetType();
		}
		#endregion

		#region Public and Internal Instance Properties

		#region Classification

		/// <summary>
		/// The numerical (integer) value of the quality.
		/// </summary>
		[DefaultValue(DAQualities.BadNonspecific)]
		[Description("The numerical (integer) value of the quality.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PropertyBehavior(true)]
		[RefreshProperties(RefreshProperties.All)]
		[XmlIgnore]
		public DAQualities InternalValue
		{
			get { return _internalValue; }

			set
			{
				_internalValue = value;
				// Only "InternalValue" is announced here. Dependent properties such as
				// NumericalValue and the bit fields raise no events of their own.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InternalValue"));
			}
		}
		#endregion

		#region Limit

		/// <summary>
		/// Gets the Limit bit field.
		/// </summary>
		[DefaultValue(DALimitChoice.LimitOk)]
		[Description("Gets the Limit bit field.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlIgnore]
		[PropertyBehavior(true)]
		[ValidValue(DALimitChoice.LimitConst)]
		[ValidValue(DALimitChoice.LimitHigh)]
		[ValidValue(DALimitChoice.LimitLow)]
		[ValidValue(DALimitChoice.LimitOk)]
		public DALimitChoice LimitBitField
		{
			// Limit occupies bits 0..1 of the code.
			get { return (DALimitChoice) LimitBitFieldNumerical; }
			set { LimitBitFieldNumerical = (int) value; }
		}
		#endregion

		#region Misc

		/// <summary>
		/// The numerical (integer) value of the quality.
		/// </summary>
		[DataMember]
		[DefaultValue(DefaultNumericalValue)]
		[Description("The numerical (integer) value of the quality.")]
		[PropertyBehavior(true)]
		[RefreshProperties(RefreshProperties.All)]
		public int NumericalValue
		{
			get { return (int) _internalValue; }
			set
			{
				// The int reaches DAQualities through the implicit operators (FromInt32, then
				// ToDAQualities), so its bits are stored unchanged.
				_internalValue = (DAQuality) value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NumericalValue"));
			}
		}
		#endregion

		#region Quality

		/// <summary>
		/// Gets the QualityChoice bit field.
		/// </summary>
		[DefaultValue(DAQualityChoice.Bad)]
		[Description("Gets the QualityChoice bit field.")]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_QualityChoice")]
		[XmlIgnore]
		public DAQualityChoice QualityChoiceBitField
		{
			get 
			{
				return DAQualityChoiceUtilities.FromInt32(QualityChoiceBitFieldNumerical);
			}
		}
		#endregion

		#region Status

		/// <summary>
		/// Gets the Status bit field (Quality and Substatus).
		/// </summary>
		[DefaultValue(DAStatusChoice.BadNonspecific)]
		[Description("Gets the Status bit field (Quality and Substatus).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlIgnore]
		[PropertyBehavior(true)]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_Substatus")]
		[ValidValue(DAStatusChoice.BadNonspecific)]
		[ValidValue(DAStatusChoice.GoodNonspecific)]
		[ValidValue(DAStatusChoice.LastKnown)]
		[ValidValue(DAStatusChoice.UncertainNonspecific)]
		public DAStatusChoice StatusBitField
		{
			get { return DAStatusChoiceUtilities.FromInt32(StatusBitFieldNumerical); }

			set { StatusBitFieldNumerical = (int) value; }
		}
		#endregion

		#region Internal

		internal int QualityChoiceBitFieldNumerical
		{
			// Quality is the top two bits of the low byte. For example, 0xD8 gives (0xD8 & 0xC0)
			// >> 6 = 3.
			get { return (NumericalValue & 0xC0) >> 6; }
		}

		[XmlIgnore]
		internal int StatusBitFieldNumerical
		{
			// Status is bits 2..7, so it includes the quality bits. For example, 0xD8 gives (0xD8
			// & 0xFC) >> 2 = 0x36.
			get { return (NumericalValue & 0xFC) >> 2; }

			set
			{
				// Bits 0..1 and everything above bit 7 are kept. The value must fit in six bits
				// (0..63) to stay within bits 2..7. The NumericalValue setter raises its own event
				// before the two below.
				NumericalValue = (NumericalValue & ~0xFC) | (value << 2);

				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
				{
					handler(this, new PropertyChangedEventArgs("StatusBitField"));
					handler(this, new PropertyChangedEventArgs("StatusBitFieldNumerical"));
				}
			}
		}

		[XmlIgnore]
		internal int LimitBitFieldNumerical
		{
			get { return NumericalValue & 0x3; }

			set
			{
				// Bits 2 and up are kept. The value must be in 0..3 to affect only the limit bits.
				NumericalValue = (NumericalValue & ~0x3) | value;

				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
				{
					handler(this, new PropertyChangedEventArgs("LimitBitField"));
					handler(this, new PropertyChangedEventArgs("LimitBitFieldNumerical"));
				}
			}
		}

		internal StatusInfo StatusInfo
		{
			get
			{
				// The order matters. Any quality field that is neither Bad nor Uncertain,
				// including a value that matches none of the named choices, is reported as Good.
				if (IsBad)
				{
					return StatusInfo.Bad;
				}
				if (IsUncertain)
				{
					return StatusInfo.Uncertain;
				}
				return StatusInfo.Good;
			}
		}
		#endregion

		#endregion

		#region Public Instance Methods
		#region Equals
		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The type is sealed, so comparing exact types is the same as a type test. Any other
			// type, including an int or DAQualities value boxed as object, is never equal.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			var other = (DAQuality) obj;
			return Equals(other);
		}
		#endregion

		#region GetHashCode
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		public override int GetHashCode()
		{
			// This hashes the same field that Equals compares, so equal instances always hash
			// alike.
			return _internalValue.GetHashCode();
		}
		#endregion

		#region SetQualityAndSubStatus
		/// <summary>
		/// Sets the QualityChoice and Substatus bit fields.
		/// </summary>
		/// <param name="qualityChoice">Quality choice 0 bad, 1 uncertain, 3 good.</param>
		/// <param name="subStatus">Sub status value (0-15).</param>
		public void SetQualityAndSubStatus(
			DAQualityChoice qualityChoice,
			short subStatus
			)
		{
			Contract.Requires(((int) qualityChoice >= 0) && ((int) qualityChoice <= 0x3));
			Contract.Requires<ArgumentOutOfRangeException>((subStatus >= 0) && (subStatus <= 0xF));

			// Quality goes above the four substatus bits to form the six-bit status. For example,
			// choice 1 with substatus 5 gives (1 << 4) | 5 = 0x15. Stored at bits 2..7, this
			// becomes 0x54, and the quality field then reads (0x54 & 0xC0) >> 6 = 1.
			var numericalValue = (((ushort) qualityChoice) << 4) | ((ushort) subStatus);

			// Writing through StatusBitField leaves the limit bits unchanged.
			StatusBitField = DAStatusChoiceUtilities.FromInt32(numericalValue);

			// These events come after the ones already raised by the StatusBitField setter, so
			// subscribers see StatusBitField announced twice.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs("QualityChoiceBitField"));
				handler(this, new PropertyChangedEventArgs("StatusBitField"));
			}
		}

		/// <summary>
		/// Sets the QualityChoice bit field.
		/// </summary>
		/// <param name="qualityChoice">Quality choice 0 bad, 1 uncertain, 3 good.</param>
		public void SetQualityAndSubStatus(
			DAQualityChoice qualityChoice
			)
		{
			// Substatus 0 is used when only the quality is given.
			SetQualityAndSubStatus(qualityChoice, 0);
		}
		#endregion

		#region ToString
		/// <summary>
		/// Returns the fully qualified type name of this instance.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "BriviNex.EasyOpc.DataAccess.DAQuality.ToString(System.String)")]
		public override string ToString()
		{
			Contract.Ensures(Contract.Result<string>() != null);

			string result = ToString(null);

			return result;
		}
		#endregion
		
		#region ToString
		/// <summary>
		/// Converts the value of this instance to its equivalent string representation using the specified format.
		/// </summary>
		[NotNull]
		public string ToString([CanBeNull] string format)
		{
			Contract.Ensures(Contract.Result<string>() != null);

			string result = ToString(format, null);

			return result;
		}
		#endregion
		#endregion

		#region ICloneable Members
		#region Clone
		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		private DAQuality Clone()
		{
			Contract.Ensures(Contract.Result<DAQuality>() != null);

			// This instance converts implicitly to DAQualities, so the copy gets the same code but
			// no PropertyChanged subscribers.
			return new DAQuality(this);
		}
		#endregion
		#endregion

		#region IFormattable Members
		#region ToString
		/// <summary>
		/// Converts the value of this instance to its equivalent string representation using the specified format.
		/// </summary>
		public string ToString([CanBeNull] string format, [CanBeNull] IFormatProvider formatProvider)
		{
			Contract.Ensures(Contract.Result<string>() != null);

			// One formatter instance is shared by all DAQuality objects.
			string result = Formatter.Format(format, this, formatProvider);

			return result;
		}
		#endregion
		#endregion

		#region ICloneable Explicit Interface Implementation

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		object ICloneable.Clone()
		{
			Contract.Ensures(Contract.Result<object>() != null);

			object result = Clone();

			return result;
		}
		#endregion

		#region Event definition
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[field: NonSerialized]
		[Browsable(false)]
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region GetObjectData
		/// <summary>Populates a SerializationInfo with the data needed to serialize the target object.</summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityCritical]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		public override void GetObjectData(
			[NotNull] SerializationInfo info,
			StreamingContext context)
		{
			Contract.Requires(info != null);

			NoContract.RequiresNotNull(info, "info");
			// Base data is written first. Only NumericalValue is added here, because the other
			// properties are derived from it.
			base.GetObjectData(info, context);

			// The key must match the one read in the deserialization constructor.
			info.AddValue("NumericalValue", NumericalValue);
		}
		#endregion

		#region XML serialization
		#region ReadXmlElement
		/// <summary>
		/// Reads object's state from an <see cref="System.Xml.XmlReader">XmlReader</see>.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		protected override void ReadXmlElement(XmlReader reader) {
			Contract.Requires<ArgumentNullException>(reader != null, "reader");

			NoContract.RequiresNotNull(reader, "reader");
			// Base content must be read before NumericalValue, matching the order in
			// WriteXmlElement.
			base.ReadXmlElement(reader);

			// A missing element falls back to DefaultNumericalValue. This pairs with the writer
			// below, which is given the same default.
			NumericalValue = reader.ReadElementContentAsIntWithDefault("NumericalValue", XmlNs, DefaultNumericalValue);
		}
		#endregion

		#region WriteXmlElement
		/// <summary>
		/// Writes object's state to an <see cref="System.Xml.XmlWriter">XmlWriter</see>.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		protected override void WriteXmlElement(XmlWriter writer) {
			Contract.Requires<ArgumentNullException>(writer != null, "writer");

			NoContract.RequiresNotNull(writer, "writer");
			base.WriteXmlElement(writer);

			// The same default is passed as in ReadXmlElement. Changing one without the other
			// would alter round-tripped values.
			writer.WriteElementStringAsIntWithDefault("NumericalValue", XmlNs, NumericalValue, DefaultNumericalValue);
		}
		#endregion
		#endregion

		#region Private Members

		[NotNull]
		private string XmlNs { get {
			Contract.Ensures(Contract.Result<string>() != null);
			return ObjectUtilities.DataContractStaticNamespace<DAQuality>(this);
			}}
		
		private bool Equals(
			[NotNull] DAQuality other)
		{
			Contract.Requires<ArgumentNullException>(other != null, "other");

			// Equality is on the whole code, limit bits included. Two qualities with the same
			// status but different limits are unequal.
			return (_internalValue == other._internalValue);
		}

		[NotNull]
		private static readonly DAQualityFormatter Formatter =
			new DAQualityFormatter();
		
		[NotNull]
		private static readonly System.Lazy<INamedValues> LazyStandardNamedValues =
			new System.Lazy<INamedValues>(() => new EnumNamedValues(typeof (DAQualities)));

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DAQualities _internalValue;
		#endregion

		#region StandardNamedValues
		/// <summary>
		/// Standard named values for values of type DAQuality.
		/// </summary>
		[NotNull]
		private static INamedValues StandardNamedValues
		{
			get
			{
				Contract.Ensures(Contract.Result<INamedValues>() != null);

				INamedValues result = LazyStandardNamedValues.Value;
				Contract.Assume(result != null);

				return result;
			}
		}

		/// <summary>
		/// Finds the standard name of the given quality.
		/// </summary>
		private static bool FindStandardName([NotNull] DAQuality quality, out string standardName)
		{
			Contract.Requires<ArgumentNullException>(quality != null, "quality");
			return StandardNamedValues.TryGetName(quality.InternalValue, out standardName);
		}

		/// <summary>
		/// Finds the standard quality with the given name.
		/// </summary>
		private static bool FindStandardQuality([NotNull] string standardName, out DAQuality quality)
		{
			Contract.Requires<ArgumentNullException>(standardName != null, "standardName");
			object value;
			if (StandardNamedValues.TryGetValue(standardName, out value))
			{
				quality = new DAQuality((DAQualities) value);
				return true;
			}
			quality = null;
			return false;
		}
		#endregion

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(Formatter != null);
			Contract.Invariant(LazyStandardNamedValues != null);
		}
	}
}
