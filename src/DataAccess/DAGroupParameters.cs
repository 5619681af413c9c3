namespace BriviNex.EasyOpc.DataAccess
{
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

#endregion


/// <summary>
/// Contains subscription parameters, for example, requested update rate.
/// </summary>
[Serializable]
[Description("Contains subscription parameters, such as the requested update rate.")]
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_DAGroupParameters))]
[Guid("9404DAE4-BC34-452D-BE95-DEB4DBEDFFE1")]
[Designable]
[Instances(typeof(DAGroupParameters))]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAGroupParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAGroupParameters: Parameters, _DAGroupParameters, ICloneable, INotifyPropertyChanged
{
    #region Defaults

    /// <summary>
    /// Default locale of the newly created group.
    /// </summary>
    /// <seealso cref="Locale"/>
    public const long DefaultLocale = 0;

    /// <summary>
    /// Default percent deadband of the newly created group.
    /// </summary>
    /// <seealso cref="PercentDeadband"/>
    public const float DefaultPercentDeadband = 0;

    /// <summary>
    /// Default requested update rate of the newly created group.
    /// </summary>
    /// <seealso cref="RequestedUpdateRate"/>
    public const int DefaultRequestedUpdateRate = -1; // Infinite

    /// <summary>
    /// A new instance with default values.
    /// </summary>
    /// <seealso cref="DefaultLocale"/>
    /// <seealso cref="DefaultPercentDeadband"/>
    /// <seealso cref="DefaultRequestedUpdateRate"/>
    [NotNull]
    public static DAGroupParameters Default
    {
        get
        {
            Contract.Ensures(Contract.Result<DAGroupParameters>() != null);
            // Returns a fresh instance on every call, so a caller may change it without affecting
            // anyone else.
            var result = new DAGroupParameters();
            return result;
        }
    } // Default

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance with default values.
    /// </summary>
    public DAGroupParameters()
        : this(DefaultRequestedUpdateRate, DefaultPercentDeadband, DefaultLocale)
    {
    } // DAGroupParameters

    /// <summary>
    /// Initializes a new instance with the given requested update rate, and default values of the other members.
    /// </summary>
    /// <param name="requestedUpdateRate">The requested update rate, in milliseconds.</param>
    public DAGroupParameters(int requestedUpdateRate)
        : this(requestedUpdateRate, DefaultPercentDeadband, DefaultLocale)
    {
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
    } // DAGroupParameters

    /// <summary>
    /// Initializes a new instance with the given requested update rate and percent deadband, and the default locale.
    /// </summary>
    /// <param name="requestedUpdateRate">The requested update rate, in milliseconds.</param>
    /// <param name="percentDeadband">The percent change in an item value that will cause an update.</param>
    public DAGroupParameters(int requestedUpdateRate, float percentDeadband)
        : this(requestedUpdateRate, percentDeadband, DefaultLocale)
    {
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidPercentDeadband(percentDeadband));
    } // DAGroupParameters

    /// <summary>
    /// Initializes a new instance with the given values.
    /// </summary>
    /// <param name="requestedUpdateRate">The requested update rate, in milliseconds.</param>
    /// <param name="percentDeadband">The percent change in an item value that will cause an update.</param>
    /// <param name="locale">The language to be used by the server when returning values.</param>
    [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
    public DAGroupParameters(int requestedUpdateRate, float percentDeadband, long locale)
    {
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidPercentDeadband(percentDeadband));
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidLocale(locale));

        // Nothing can be subscribed yet, so the fields are set directly.
        _requestedUpdateRate = requestedUpdateRate;
        _percentDeadband = percentDeadband;
        _locale = locale;
    } // DAGroupParameters

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance.
    /// </summary>
    /// <param name="groupParameters">The instance to copy.</param>
    public DAGroupParameters([NotNull] DAGroupParameters groupParameters)
        : base(groupParameters)
    {
        Contract.Requires<ArgumentNullException>(groupParameters != null);
        groupParameters.CopyTo(this);
    } // DAGroupParameters

    /// <summary>
    /// Initializes a new instance from serialized data.
    /// </summary>
    protected DAGroupParameters([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null);

        // The keys must match those written in GetObjectData.
        PercentDeadband = info.GetSingle("PercentDeadband");
        RequestedUpdateRate = info.GetInt32("RequestedUpdateRate");
        Locale = info.GetInt64("Locale");
    } // DAGroupParameters

    #endregion

    #region Public Methods

    /// <summary>
    /// Compares two instances for value equality.
    /// </summary>
    /// <param name="left">First operand.</param>
    /// <param name="right">Second operand.</param>
    /// <returns>
    /// Returns true if the objects are equal; false otherwise.
    /// </returns>
    public static bool operator ==([CanBeNull] DAGroupParameters left, [CanBeNull] DAGroupParameters right)
    {
        // ReferenceEquals avoids calling this operator recursively. Two nulls are equal.
        if (ReferenceEquals(left, right))
        {
            return true;
        }
        // Exactly one side is null here, so they cannot be equal.
        if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
        {
            return false;
        }
        return left.Equals(right);
    } // operator ==

    /// <summary>
    /// Compares two instances for value inequality.
    /// </summary>
    /// <param name="left">First operand.</param>
    /// <param name="right">Second operand.</param>
    /// <returns>
    /// Returns true if the objects are not equal; false otherwise.
    /// </returns>
    public static bool operator !=([CanBeNull] DAGroupParameters left, [CanBeNull] DAGroupParameters right)
    {
        // Defined through == so the two operators can never disagree.
        return !(left == right);
    } // operator !=

    /// <summary>
    /// Creates a DAGroupParameters structure from a value of "requested update rate".
    /// </summary>
    /// <param name="requestedUpdateRate">The value of "requested update rate".</param>
    /// <returns>
    /// DAGroupParameters structure with the return values.
    /// </returns>
    /// <seealso cref="M:BriviNex.EasyOpc.DataAccess.DAGroupParameters.FromInt32(System.Int32)"/>
    [NotNull]
    public static implicit operator DAGroupParameters(int requestedUpdateRate)
    {
        // Only -1 and non-negative rates pass. Anything else throws ArgumentOutOfRangeException
        // before conversion.
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
        Contract.Ensures(Contract.Result<DAGroupParameters>() != null);
        // Lets a plain int stand for the parameters, e.g. DAGroupParameters p = 1000 gives a rate
        // of 1000 ms. The locale and the deadband keep their default values.
        var result = FromInt32(requestedUpdateRate);
        return result;
    } // implicit operator DAGroupParameters

    /// <summary>
    /// Helper static method to create a new instance of the DAGroupParameters structure.
    /// </summary>
    /// <param name="requestedUpdateRate">The <see cref="RequestedUpdateRate"/> to set to the new instance.
    /// The <see cref="Locale"/> and <see cref="PercentDeadband"/> is set to default values.</param>
    /// <returns>The new instance of DAGroupParameters set to the given values.</returns>
    /// <seealso cref="P:BriviNex.EasyOpc.DataAccess.DAGroupParameters.Default"/>
    /// <seealso cref="M:BriviNex.EasyOpc.DataAccess.DAGroupParameters.op_Implicit(System.Int32)~BriviNex.EasyOpc.DataAccess.DAGroupParameters"/>
    [NotNull]
    [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
    public static DAGroupParameters FromInt32(int requestedUpdateRate)
    {
        Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
        Contract.Ensures(Contract.Result<DAGroupParameters>() != null);
        var result = new DAGroupParameters(requestedUpdateRate);
        return result;
    } // FromInt32

    /// <summary>
    /// Copies its values to a target instance of this structure.
    /// </summary>
    /// <param name="target">The target to which the values will be written to.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void CopyTo([NotNull] DAGroupParameters target)
    {
        Contract.Requires<ArgumentNullException>(target != null);

        // This method purposely doesn't reference any private fields or private Set methods.

        target.Locale = Locale;
        // Goes through the public setters, so the target re-validates each value and raises
        // PropertyChanged only for the values that actually differ.
        target.PercentDeadband = PercentDeadband;
        target.RequestedUpdateRate = RequestedUpdateRate;
    } // CopyTo

    /// <summary>
    /// Returns true if the given object is a value instance of this type and it has the same value as this instance.
    /// </summary>
    /// <param name="obj">Object to compare with.</param>
    /// <returns>
    /// Returns true if the given object is a value instance of this type and it has the same value as this instance;
    /// false otherwise.
    /// </returns>
    public override bool Equals(object obj)
    {
        // Exact type match rather than "is". A derived instance never equals a base instance with
        // the same values, which keeps Equals symmetric.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        var typedObj = (DAGroupParameters) obj;
        return Equals(typedObj);
    } // Equals

    /// <summary>
    /// Works as a hash function for types that override Equals().
    /// </summary>
    /// <returns>
    /// Returns the hash code for this instance.
    /// </returns>
    public override int GetHashCode()
    {
        // Equal instances always hash equally because the same three values decide Equals. The
        // setters reject NaN, so NaN never breaks this.
        return Locale.GetHashCode() ^ RequestedUpdateRate.GetHashCode() ^ PercentDeadband.GetHashCode();
    } // GetHashCode

    /// <summary>
    /// Returns a formatted string containing the value of all the fields of this instance.
    /// </summary>
    /// <returns>
    /// Formatted string containing the value of all the fields of this instance.
    /// </returns>
    /// <remarks>This method is intended to be useful for clients (as opposed to a formatting method primarily
    /// intended to be used to create a program-readable value like Load/Save).</remarks>
    [NotNull]
    public override string ToString()
    {
        Contract.Ensures(Contract.Result<string>() != null);
        // -1 means infinite and is shown as a word. Other rates are shown in ms, e.g. rate 1000
        // and deadband 12.345 give "1000 ms, 12.3 %". Uses the current culture, so the text is for
        // display only and not for parsing back.
        string requestedUpdateRateString = (RequestedUpdateRate == -1) ? "Infinite" : string.Format(CultureInfo.CurrentCulture, "{0} ms", RequestedUpdateRate);
        string displayString = string.Format(CultureInfo.CurrentCulture, "{0}, {1:G3} %", requestedUpdateRateString, PercentDeadband);
        return displayString;
    } // ToString

    object ICloneable.Clone()
    {
        // Returns a separate copy, so changes to the clone never reach this instance.
        Contract.Ensures(Contract.Result<object>() != null);
        object result = Clone();
        return result;
    } // ICloneable.Clone

    // The backing field is NonSerialized so that subscribers are not written out with the
    // parameters in binary form.
    [Browsable(false)]
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    [SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(!(info == null));

        // Checks info explicitly, apart from the contract above.
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, "info");
        // The base class's values go first. The key names below are part of the saved binary form,
        // so renaming one breaks data saved earlier.
        base.GetObjectData(info, context);
        info.AddValue("PercentDeadband", PercentDeadband);
        info.AddValue("RequestedUpdateRate", RequestedUpdateRate);
        info.AddValue("Locale", Locale);
    } // GetObjectData

    #endregion

    #region _DAGroupParameters Members

    void _DAGroupParameters.CopyTo(object target)
    {
        Contract.Requires<ArgumentNullException>(target != null);

        // A target of any other type fails the cast with InvalidCastException.
        CopyTo((DAGroupParameters) target);
    } // _DAGroupParameters.CopyTo

    string _DAGroupParameters.DisplayString
    {
        get
        {
            // COM clients get the same text as ToString.
            string result = ToString();
            return result;
        }
    } // _DAGroupParameters.DisplayString

    int _DAGroupParameters.Locale
    {
        get
        {
            // Locale is valid from 0 to 4294967295, which does not fit an int, so COM sees it in
            // two's complement: 4294967295 comes out as -1 and 4294967294 as -2.
            int result = (int) Locale;
            return result;
        }
        set
        {
            // This reverses the getter's cast, so -1 from COM becomes 4294967295 and round-trips.
            // Every int maps to a value in 0..4294967295.
            Locale = (uint) value;
        }
    } // _DAGroupParameters.Locale

    string _DAGroupParameters.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Forwards to the base class's explicit member, because _DAGroupParameters redeclares
            // StandardName for COM clients.
            return ((_Parameters)this).StandardName;
        }
        set
        {
            ((_Parameters)this).StandardName = value;
        }
    } // _DAGroupParameters.StandardName

    // Lets COM clients, which cannot reach Object.GetType, obtain the runtime type.
    Type _DAGroupParameters.GetType()
    {
        Type result = GetType();
        return result;
    } // _DAGroupParameters.GetType

    #endregion

    #region Protected and Private Methods

    /// <summary>
    /// The first invariant method.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // This class adds no invariant of its own. The range checks sit in the property contracts.
        base.ObjectInvariant();
    } // ObjectInvariant

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="other">The object to compare with the current object.</param>
    /// <returns>
    /// true if the specified object is equal to the current object; otherwise, false.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] DAGroupParameters other)
    {
        Contract.Requires<ArgumentNullException>(other != null);

        // Floats are compared exactly. This is reflexive only because PercentDeadband can never
        // hold NaN.
        return other.Locale == Locale && other.RequestedUpdateRate == RequestedUpdateRate
            && other.PercentDeadband == PercentDeadband;
    } // Equals

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // The namespace comes from the data contract of this type and is used for every
            // element read or written.
            string result = ObjectUtilities.DataContractStaticNamespace<DAGroupParameters>(this);
            return result;
        }
    } // XmlNs

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null);

        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");
        base.ReadXmlElement(reader);
        // Elements must be read in the order WriteXmlElement writes them, after the base class's
        // elements. A missing element falls back to -1, 0 or 0, which must stay the same as the
        // Default constants. Values go through the setters, so an out-of-range value in the XML
        // throws ArgumentOutOfRangeException and a changed value raises PropertyChanged.
        RequestedUpdateRate = reader.ReadElementContentAsIntWithDefault("RequestedUpdateRate", XmlNs, -1);
        PercentDeadband = reader.ReadElementContentAsFloatWithDefault("PercentDeadband", XmlNs, 0);
        Locale = reader.ReadElementContentAsLongWithDefault("Locale", XmlNs, 0);
    } // ReadXmlElement

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null);

        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");
        base.WriteXmlElement(writer);
        // Same order and same defaults as ReadXmlElement. Changing either side alone breaks
        // reading previously written XML.
        writer.WriteElementStringAsIntWithDefault("RequestedUpdateRate", XmlNs, RequestedUpdateRate, -1);
        writer.WriteElementStringAsFloatWithDefault("PercentDeadband", XmlNs, PercentDeadband, 0);
        writer.WriteElementStringAsLongWithDefault("Locale", XmlNs, Locale, 0);
    } // WriteXmlElement

    /// <summary>
    /// Called by property setters to indicate that a property value has changed.
    /// </summary>
    /// <remarks>
    /// This implementation forwards notification to the registered event handlers.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
    {
        // A null handler means no subscribers, and then nothing is raised.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    } // OnPropertyChanged

    [NotNull]
    private DAGroupParameters Clone()
    {
        Contract.Ensures(Contract.Result<DAGroupParameters>() != null);
        var result = new DAGroupParameters(this);
        return result;
    } // Clone

    #endregion

    #region Properties

    /// <summary>
    /// The language to be used by the server when returning values.
    /// </summary>
    [DefaultValue(DefaultLocale)]
    [Description("The language to be used by the server when returning values.")]
    [DataMember]
    [ValidValue(0L)]
    [ValidValue(1L)]
    [ValidValue(1000L)]
    [ValidValue(99999999L)]
    [ValidValue(4294967294L)]
    [ValidValue(4294967295L)]
    [InvalidValue(-9223372036854775808, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(4294967296, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(9223372036854775807, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-2000, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [RefreshProperties(RefreshProperties.All)]
    [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
    public long Locale
    {
        get
        {
            Contract.Ensures(DAUtilities.IsValidLocale(Contract.Result<long>()));
            var result = _locale;
            return result;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidLocale(value));

            // The event fires only on a real change. Assigning the current value is silent.
            var previousValue = _locale;
            _locale = value;
            if (_locale != previousValue)
            {
                OnPropertyChanged();
            }
        }
    } // Locale

    /// <summary>
    /// The requested update rate (how often should the updates be received). In milliseconds.
    /// </summary>
    [DefaultValue(DefaultRequestedUpdateRate)]
    [Description("The requested update rate (how often should the updates be received). In milliseconds.")]
    [DataMember]
    [ValidValue(-1)]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(2147483647)]
    [InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-2, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [RefreshProperties(RefreshProperties.All)]
    [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    public int RequestedUpdateRate
    {
        get
        {
            Contract.Ensures(DAUtilities.IsValidUpdateRate(Contract.Result<int>()));
            var result = _requestedUpdateRate;
            return result;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(value));

            // The same change-only rule applies as for Locale. Valid rates are -1 (infinite) and 0
            // up to Int32.MaxValue ms.
            var previousValue = _requestedUpdateRate;
            _requestedUpdateRate = value;
            if (_requestedUpdateRate != previousValue)
            {
                OnPropertyChanged();
            }
        }
    } // RequestedUpdateRate

    /// <summary>
    /// The percent change in an item value that will cause an update.
    /// </summary>
    [DefaultValue(DefaultPercentDeadband)]
    [Description("The percent change in an item value that will cause an update.")]
    [DataMember]
    [ValidValue(0F)]
    [ValidValue(1e-45F)]
    [ValidValue(0.001F)]
    [ValidValue(55.5555F)]
    [ValidValue(99.9999F)]
    [ValidValue(100F)]
    [InvalidValue(-3.40282346638528859E+38F, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1F, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1e-45F, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(100.001F, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(222222, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(3.40282346638528859E+38F, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(Single.NegativeInfinity, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(Single.PositiveInfinity, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(Single.NaN, typeof(ArgumentOutOfRangeException))]
    [PropertyBehavior(true)]
    [RefreshProperties(RefreshProperties.All)]
    public float PercentDeadband
    {
        get
        {
            Contract.Ensures(DAUtilities.IsValidPercentDeadband(Contract.Result<float>()));
            var result = _percentDeadband;
            return result;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidPercentDeadband(value));

            // 0.0 and -0.0 compare equal, so switching between them raises no event. Valid values
            // lie from 0 to 100 inclusive.
            var previousValue = _percentDeadband;
            _percentDeadband = value;
            if (_percentDeadband != previousValue)
            {
                OnPropertyChanged();
            }
        }
    } // PercentDeadband

    #endregion

    #region Private Fields

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long _locale;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float _percentDeadband;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _requestedUpdateRate;

    #endregion
} // class DAGroupParameters
} // namespace BriviNex.EasyOpc.DataAccess
