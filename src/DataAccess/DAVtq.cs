using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.EasyOpc.DataAccess.Formatting;

namespace BriviNex.EasyOpc.DataAccess
{
    #region Class DAVtq

    /// <summary>
    /// Holds data value, timestamp and quality, abbreviated sometimes as VTQ.
    /// This is a common combination in OPC, e.g. returned when an OPC item is read.!
    /// </summary>
    /// <remarks>
    /// <para>This type is serializable by the code in BriviNex namespace (.NET binary formatter..XmlSerializer), as well as by the standard code in all BCL namespaces (DataContractSerializer..XamlWriter).</para>
    /// </remarks>
    [DesignableAttribute]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DAVtq))]
    [ComVisible(true)]
    [Description("Holds data value, timestamp and quality, abbreviated sometimes as VTQ. This is a common combination in OPC, e.g. returned when an OPC item is read.!")]
    [Guid("FAA7B8BC-82B6-4BC7-AB7B-C3671D622DE0")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [InstancesAttribute("BriviNex.EasyOpcClassicFactory.DataAccess.DAVtqInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [KnownType(typeof(DAQuality))]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public partial class DAVtq :
        Info, _DAVtq, ICloneable, IFormattable
    {
        #region Formatter

        // One formatter is shared by all instances. The invariant requires it to be non-null.
        [NotNull]
        private static readonly DAVtqFormatter Formatter = new DAVtqFormatter();

        #endregion
        #region Defaults

        /// <summary>
        /// Gets the "default" quality.
        /// </summary>
        [NotNull]
        public static DAQuality DefaultQuality
        {
            [DebuggerStepThrough]
            get
            {
                // DefaultQuality is the default for XML read and write, Reset and ShouldSerialize.
                // Changing it changes what an absent Quality element reads back as.
                DAQuality result = DAQualities.GoodNonspecific;
#                 pragma warning disable 1720
                Contract.Ensures(result != null);
#               pragma warning restore 1720
                return result;
            }
        }

        // DefaultTimestamp: just to satisfy the wish of serialization, the value must be non-null.

        /// <summary>
        /// Returns the timestamp (in UTC) that is used as a "default" value.
        /// </summary>
        public static DateTime DefaultTimestamp
        {
            [DebuggerStepThrough]
            get
            {
                // FILETIME zero is the FILETIME epoch, with Kind Utc to match what Timestamp
                // holds. A non-null default is needed for serialization. Reset, ShouldSerialize
                // and the XML defaults all compare against this value, so changing it changes
                // which timestamps are omitted from output.
                DateTime result = DateTime.FromFileTimeUtc(0);
                return result;
            }
        }

        /// <summary>
        /// Returns the timestamp (in local time) that is used as a "default" value.
        /// </summary>
        public static DateTime DefaultTimestampLocal
        {
            [DebuggerStepThrough]
            get
            {
                DateTime result = DefaultTimestamp;
                // Depends on the machine time zone, so this value differs between machines. It is
                // compared only with TimestampLocal, which is converted the same way.
                DateTime result2 = result.ToLocalTime();
                return result2;
            }
        }

        #endregion

        #region Null

        /// <summary>
        /// Returns a usable instance having null values.
        /// </summary>
        [NotNull]
        public static DAVtq Null
        {
            [DebuggerStepThrough]
            get
            {
                // Builds a new instance on each call, so changing one result never affects
                // another.
                DAVtq result = new DAVtq();
#               pragma warning disable 1720
                Contract.Ensures(result != null);
#               pragma warning restore 1720
                return result;
            }
        }

        #endregion

        #region '=='/'!=' Operators

        /// <summary>
        /// Implements the '==' operator.
        /// </summary>
        /// <returns>true if objects are considered equal</returns>
        public static bool operator ==([CanBeNull] DAVtq left, [CanBeNull] DAVtq right)
        {
            if (ReferenceEquals(left, right))
                return true;
            // The casts to object make these null tests compare references. Without them, this
            // line would call the overloaded == again and recurse without end. Both operands null
            // was already answered as equal by ReferenceEquals above.
            if ((object) left == null || (object) right == null)
                return false;
            return left.Equals(right); // This will also check for right's type
        }

        /// <summary>
        /// Implements the '!=' operator.
        /// </summary>
        /// <returns>false if objects are considered equal</returns>
        public static bool operator !=([CanBeNull] DAVtq left, [CanBeNull] DAVtq right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns whether the <see cref="Value"/> contains valid data.
        /// </summary>
        [Category("Classification")]
        [Description("Returns whether the Value contains valid data.")]
        [DefaultValue(false)]
        public bool HasValue
        {
            [DebuggerStepThrough]
            get
            {
                // Depends only on Quality, not on whether Value is null. A non-null Value under a
                // quality that does not carry a value still yields false.
                bool result = Quality.CarriesValue;
                return result;
            }
        }

        #region DAQuality Quality

        /// <summary>
        /// Gets or sets the quality.
        /// </summary>
        [DataMember]
        [Description("Gets or sets the quality.")]
        [RefreshProperties(RefreshProperties.All)]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAQualityInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(true)]
        public DAQuality Quality
        {
            [DebuggerStepThrough]
            get
            {
                DAQuality result = _quality;
#               pragma warning disable 1720
                if (!_skipInvariant) Contract.Ensures(result != null);
#               pragma warning restore 1720
                return result;
            }
            set
            {
                if (!_skipInvariant) Contract.Requires<ArgumentNullException>(value != null, "value");
                _quality = value;
                // Every setter ends by running the invariant method, which checks only when
                // _skipInvariant is false.
                __n0b645b34a53a190514324bd4();
            }
        }

        #endregion

        #region DateTime Timestamp

        /// <summary>
        /// Gets or sets the timestamp. In UTC.
        /// </summary>
        /// <value>
        /// A <see cref="DateTime"/> structure representing the timestamp.
        /// </value>
        /// <remarks>
        /// <para>
        /// <b>Related Topics.</b>
        /// </para>
        /// <list type="bullet">
        /// <item>
        /// <description><see cref="TimestampLocal"/></description>
        /// </item>
        /// </list>
        /// </remarks>
        [DataMember]
        [Description("Gets or sets the timestamp. In UTC.")]
        [RefreshProperties(RefreshProperties.All)]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(true)]
        public DateTime Timestamp
        {
            [DebuggerStepThrough]
            get
            {
                DateTime result = _timestamp;
#               pragma warning disable 1720
                Contract.Ensures(DAUtilities.IsValidTime(result));
#               pragma warning restore 1720
                return result;
            }
            set
            {
#               pragma warning disable 1720
                Contract.Requires<ArgumentException>(DAUtilities.IsValidTime(value), "value");
                Contract.Requires(DAUtilities.IsValidTime(value));
#               pragma warning restore 1720
                _timestamp = value;
                __n0b645b34a53a190514324bd4();
            }
        }

        /// <summary>
        /// Gets or sets the timestamp. In local time.
        /// </summary>
        /// <value>
        /// A <see cref="DateTime"/> structure representing the timestamp.
        /// </value>
        /// <remarks>
        /// <para>
        /// <b>Related Topics.</b>
        /// </para>
        /// <list type="bullet">
        /// <item>
        /// <description><see cref="Timestamp"/></description>
        /// </item>
        /// </list>
        /// </remarks>
        [Description("Gets or sets the timestamp. In local time.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlIgnore]
        [RefreshProperties(RefreshProperties.All)]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUtcInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [InvalidValues("BriviNex.BaseLibFactory.DateTimeUnspecifiedNormalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(ArgumentException))]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeBoundaryInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues("BriviNex.BaseLibFactory.DateTimeLocalInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [PropertyBehavior(false)]
        public DateTime TimestampLocal
        {
            [DebuggerStepThrough]
            get
            {
                DateTime result = Timestamp;
                // Converted on every read with the current time zone; nothing local is stored.
                DateTime result2 = result.ToLocalTime();
#               pragma warning disable 1720
                Contract.Ensures(DAUtilities.IsValidTimeLocal(result2));
#               pragma warning restore 1720
                return result2;
            }
            set
            {
#               pragma warning disable 1720
                Contract.Requires<ArgumentException>(DAUtilities.IsValidTimeLocal(value), "value");
                Contract.Requires(DAUtilities.IsValidTimeLocal(value));
#               pragma warning restore 1720
                bool previous = _skipInvariant;
                _skipInvariant = true;
                // The local time is converted to UTC before storing; for example, at a +02:00
                // offset, setting 14:00 local stores 12:00 UTC. Checks are suppressed around the
                // nested Timestamp assignment and the earlier flag value is restored afterwards,
                // so the invariant runs once, below. The converted value must still pass the
                // Timestamp precondition.
                Timestamp = value.ToUniversalTime();
                _skipInvariant = previous;
                __n0b645b34a53a190514324bd4();
            }
        }

        #endregion

        #region Object Value

        /// <summary>
        /// Gets or sets the data value.
        /// </summary>
        [DataMember]
        [Description("Gets or sets the data value.")]
        [DefaultValue(null)]
        [ValidValues("BriviNex.BaseLibFactory.ObjectInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValue(null)]
        [PropertyBehavior(true)]
        public object Value
        {
            [DebuggerStepThrough]
            get
            {
                object result = _value;
                return result;
            }
            set
            {
                bool previous = _skipInvariant;
                _skipInvariant = true;
                // CheckValue runs before the field is written, so an override that throws leaves
                // the previous value in place. A derived class can narrow the accepted values by
                // overriding it; the base accepts everything, including null.
                CheckValue(value);
                _value = value;
                _skipInvariant = previous;
                __n0b645b34a53a190514324bd4();
            }
        }

        #endregion

        #region Type ValueType

        /// <summary>
        /// Returns the type of the <see cref="Value"/>, or null if there is no value.
        /// </summary>
        [Description("Returns the type of the Value, or null if there is no value.")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [DefaultValue(null)]
        public Type ValueType
        {
            [DebuggerStepThrough]
            get
            {
                // Null only when Value is null, regardless of Quality.
                Type result = Value != null ? Value.GetType() : null;
                return result;
            }
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Formats the data value for display.
        /// </summary>
        [Description("Formats the data value for display.")]
        public string DisplayValue()
        {
            string result;
            bool previous = _skipInvariant;
            _skipInvariant = true;
            // Returns an empty string whenever the quality carries no value, even if Value is set.
            // Checks are suppressed while formatting and run once after the flag is restored.
            if (!HasValue)
            {
                result = "";
            }
            else
            {
                result = StringUtilities.FormatValue(Value);
            }
            _skipInvariant = previous;
            __n0b645b34a53a190514324bd4();
#           pragma warning disable 1720
            Contract.Ensures(result != null);
#           pragma warning restore 1720
            return result;
        }

        #endregion

        #region Standard Members

        /// <summary>
        /// Determines whether this instance and a specified object, which must also be a <see cref="DAVtq"/> object,
        /// have the same value.
        /// </summary>
        /// <param name="obj">DAVtq object to compare to this instance.</param>
        /// <returns>
        /// true if <paramref name="obj"/> is a <see cref="DAVtq"/> object and its value
        ///  is the same as this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Types must match exactly, so an instance of a derived class never equals a plain
            // DAVtq with the same members. This keeps Equals symmetric between base and derived
            // instances.
            if (obj == null || GetType() != obj.GetType())
                return false;
            DAVtq other = (DAVtq) obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Combines the same three members that Equals compares. XOR ignores order, and two
            // equal component hashes cancel to zero; this affects only the spread of hashes, not
            // correctness.
            int result = ObjectUtilities.GetHashCode(Value) ^ Timestamp.GetHashCode() ^ Quality.GetHashCode();
            return result;
        }

        /// <summary>Return the string form with the current culture.</summary>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId="BriviNex.EasyOpc.DataAccess.DAVtq.ToString(System.String)")]
        public override string ToString()
        {
            // A null format selects the formatter's default layout, with the current culture.
            string result = ToString(null);
#             pragma warning disable 1720
            Contract.Ensures(result != null);
            Contract.Ensures(result!=null);
#             pragma warning restore 1720
            return result;
        }

        /// <summary>Return the string form with the specified formatting.</summary>
        /// <remarks>Format uses the same conventions as String.Format.
        /// The format of each tag is prefixed with the object name and a dot,
        /// e.g. "{Value:F3}, {Quality}, and {Timestamp:HH:mm:ss}".</remarks>
        /// <param name="format">Format to use (in the style of String.Format), or null. To obtain the format for each
        /// tag, the tag is appended with ":" and concatenated with this format.</param>
        [NotNull]
        public string ToString([CanBeNull] string format)
        {
            string result;
            bool previous = _skipInvariant;
            _skipInvariant = true;
            // Checks are suppressed during formatting and run once after the flag is restored.
            result = ToString(format, null);
            _skipInvariant = previous;
            __n0b645b34a53a190514324bd4();
#           pragma warning disable 1720
            Contract.Ensures(result != null);
#           pragma warning restore 1720
            return result;
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            // The explicit interface member hands out a copy made by the copy constructor, never
            // this instance.
            object result = Clone();
#             pragma warning disable 1720
            Contract.Ensures(result != null);
#             pragma warning restore 1720
            return result;
        }

        #endregion

        #region IFormattable Members

        /// <summary>Return the string form with the specified formatting, using the specified format provider.</summary>
        /// <remarks>Format uses the same conventions as String.Format.</remarks>
        /// <param name="format">Format to use, or null.</param>
        public string ToString([CanBeNull] string format, [CanBeNull] IFormatProvider formatProvider)
        {
            // A null format and a null provider are both passed on to the shared formatter.
            string result = Formatter.Format(format, this, formatProvider);
#             pragma warning disable 1720
            Contract.Ensures(result != null);
#             pragma warning restore 1720
            return result;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
#           pragma warning disable 1720
            Contract.Requires(info!=null);
#           pragma warning restore 1720
            bool previous = _skipInvariant;
            _skipInvariant = true;
            NoContract.RequiresNotNull(info, "info");
            base.GetObjectData(info, context);
            // These entry names form the binary serialized shape. Renaming one breaks reading of
            // data written before. The base class adds its entries first.
            info.AddValue("Value", Value);
            info.AddValue("Timestamp", Timestamp);
            info.AddValue("Quality", Quality);
            _skipInvariant = previous;
            __n0b645b34a53a190514324bd4();
        }

        #endregion
        #region _DAVtq Members

        string _DAVtq.DisplayString
        {
            // COM clients get the same text as ToString(), formatted with the current culture.
            get { return ToString(); }
        }

        void _DAVtq.SetValue(object value)
        {
            Value = value;
        }

        DateTime _DAVtq.Timestamp
        {
            // COM clients see the timestamp only after OADateRoundtrip.Give, never the raw field.
            get { return OADateRoundtrip.Give(Timestamp); }
            // Take is given DateTimeKind.Utc so that the value passed on carries the kind
            // Timestamp holds.
            set { Timestamp = OADateRoundtrip.Take(value, DateTimeKind.Utc); }
        }

        DateTime _DAVtq.TimestampLocal
        {
            get { return OADateRoundtrip.Give(TimestampLocal); }
            // DateTimeKind.Local here matches what the TimestampLocal setter requires.
            set { TimestampLocal = OADateRoundtrip.Take(value, DateTimeKind.Local); }
        }

        // Exposes the runtime type through the COM interface, where object.GetType is not
        // reachable.
        Type _DAVtq.GetType()
        {
            Type result = base.GetType();
            return result;
        }

        #endregion
        #region Implementation

        #region Protected Methods

        /// <summary>
        /// Checks whether the value is acceptable (valid).
        /// </summary>
        /// <exception cref="ArgumentException">Value is not valid.</exception>
        protected virtual void CheckValue([CanBeNull] Object value)
        {
        }

        #region Standard Members

        /// <summary>
        /// Determines whether this instance and a specified object, which must also be a <see cref="DAVtq"/> object,
        /// have the same value.
        /// </summary>
        /// <param name="other">DAVtq object to compare to this instance.</param>
        /// <returns>
        /// true if <paramref name="other"/> is a <see cref="DAVtq"/> object and its value
        ///  is the same as this instance; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] DAVtq other)
        {
            // DateTime == compares ticks only and ignores Kind. Value uses value equality rather
            // than reference equality, so two boxed values with equal contents count as equal.
            Contract.Requires<ArgumentNullException>(other != null, "other");
            bool result = ObjectUtilities.ValueEquals(other.Value, Value) &&
                (other.Timestamp == Timestamp) &&
                (other.Quality == Quality);
            return result;
        }

        #endregion

        #region XML Serialization

        /// <summary>
        /// Reads the contents of the specified XML element into this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");
            // Always call the parent class method
            base.ReadXmlElement(reader);
            // Elements are read in the order WriteXmlElement writes them: Timestamp, Quality,
            // Value. Changing the order on one side only breaks reading, because XmlReader moves
            // forward only. The defaults passed here must stay equal to those passed on write.
            Timestamp = reader.ReadElementContentAsDateTimeWithDefault("Timestamp", XmlNs, DefaultTimestamp);
            Quality = reader.DeserializeWithDefault<DAQuality>("Quality", XmlNs, DefaultQuality);
            Value = reader.NetDeserialize<Object>("Value", XmlNs);
        }

        /// <summary>
        /// Writes the XML representation of this instance into the specified XML writer.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");
            // Always call the parent class method
            base.WriteXmlElement(writer);
            // RoundtripKind keeps the DateTimeKind in the text, so a UTC timestamp reads back as
            // UTC rather than as local or unspecified.
            writer.WriteElementStringAsDateTimeWithDefault("Timestamp", XmlNs, Timestamp, XmlDateTimeSerializationMode.RoundtripKind, DefaultTimestamp);
            writer.SerializeWithDefault("Quality", XmlNs, Quality, DefaultQuality);
            writer.NetSerialize("Value", XmlNs, Value);
        }

        [NotNull]
        private string XmlNs
        {
            [DebuggerStepThrough]
            get
            {
                // Read and write both take the namespace from the data contract namespace of this
                // instance, so the XML elements stay in one namespace.
                string result = ObjectUtilities.DataContractStaticNamespace(this);
#                 pragma warning disable 1720
                Contract.Ensures(result != null);
#                 pragma warning restore 1720
                return result;
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance with a null value, the default timestamp and the default quality.
        /// </summary>
        public DAVtq()
            : this(null, DefaultTimestamp, DefaultQuality)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given value, timestamp and quality.
        /// </summary>
        /// <param name="value">The data value.</param>
        /// <param name="timestamp">The timestamp, in UTC.</param>
        /// <param name="quality">The quality.</param>
        public DAVtq([CanBeNull] object value, DateTime timestamp, [NotNull] DAQuality quality)
        {
            Contract.Requires<ArgumentException>(DAUtilities.IsValidTime(timestamp), "timestamp");
            Contract.Requires<ArgumentNullException>(quality != null, "quality");

            // The invariant is checked once, after all three members are set.
            _skipInvariant = true;
            Value = value;
            Timestamp = timestamp;
            Quality = quality;
            _skipInvariant = false;
            __n0b645b34a53a190514324bd4();
        }

        /// <summary>
        /// Initializes a new instance that is a copy of the given instance.
        /// </summary>
        /// <param name="vtq">The instance to copy.</param>
        public DAVtq([NotNull] DAVtq vtq)
        {
            Contract.Requires<ArgumentNullException>(vtq != null, "vtq");

            // The quality is a new object with the same code, so changing the copy's quality does
            // not change the original. The value object itself is shared.
            _skipInvariant = true;
            Value = vtq.Value;
            Timestamp = vtq.Timestamp;
            Quality = new DAQuality(vtq.Quality.InternalValue);
            _skipInvariant = false;
            __n0b645b34a53a190514324bd4();
        }

        /// <summary>
        /// Initializes a new instance from serialized data.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization streaming context.</param>
        protected DAVtq([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");

            // The keys must match those written in GetObjectData.
            _skipInvariant = true;
            Value = info.GetValue("Value", typeof(object));
            Timestamp = info.GetDateTime("Timestamp");
            // GetObjectData stores the quality through its implicit conversion to int.
            Quality = info.GetInt32("Quality");
            _skipInvariant = false;
            __n0b645b34a53a190514324bd4();
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [NotNull]
        private DAVtq Clone()
        {
            DAVtq result = new DAVtq(this);
#             pragma warning disable 1720
            Contract.Ensures(result != null);
#             pragma warning restore 1720
            return result;
        }

        #endregion

        #region Persistence

        // The Reset and ShouldSerialize methods are found by name through reflection by the
        // component model. They stay private, but must be renamed together with their properties.
        private void ResetQuality()
        {
            Quality = DefaultQuality;
        }

        private bool ShouldSerializeQuality()
        {
            bool result = (Quality != DefaultQuality);
            return result;
        }

        private void ResetTimestamp()
        {
            Timestamp = DefaultTimestamp;
        }

        private bool ShouldSerializeTimestamp()
        {
            bool result = Timestamp != DefaultTimestamp;
            return result;
        }

        private void ResetTimestampLocal()
        {
            TimestampLocal = DefaultTimestampLocal;
        }

        private bool ShouldSerializeTimestampLocal()
        {
            // Both sides are converted with the same time zone, so this gives the same answer as
            // ShouldSerializeTimestamp.
            bool result = TimestampLocal != DefaultTimestampLocal;
            return result;
        }

        #endregion
        #region Invariant.

        // Note that there must not be any arguments to this instance method, otherwise
        // the checker will complain that there is no invariant.
        [ContractInvariantMethod]
        protected override void __n0b645b34a53a190514324bd4()
        {
            // Checks run only when no caller has suppressed them. The flag is raised during the
            // check so that nothing inside can start a nested check. Because the body is entered
            // only when the flag was false, resetting it to false in finally restores the state it
            // had on entry.
            if (!_skipInvariant)
            {
                _skipInvariant = true;
                try
                {
                    // This is here mostly to satisfy the Microsoft Static Code Checker.
                    Contract.Invariant(Formatter != null);
                    // Reads the field directly rather than through the property, so the check does
                    // not depend on the getter.
                    Contract.Invariant(DAUtilities.IsValidTime(_timestamp));
                }
                finally
                {
                    _skipInvariant = false;
                }
            }
        }

        #endregion
        #region Private Data
        private DAQuality _quality;
        [CanBeNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _value;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _timestamp;

        // When true, do not check object invariant
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected bool _skipInvariant;

        #endregion

        #endregion

        #endregion
    }

    #endregion
}
