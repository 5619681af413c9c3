namespace BriviNex.EasyOpc.DataAccess
{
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
using System.Xml.Serialization;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

    /// <summary>
    /// Access rights, which are a combination of enumerated values.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DAAccessRight))]
    [ComVisible(true)]
    [Description("Indicates if the item is read only, write only or read/write.")]
    [BriviNex.BaseLib.Annotations.Designable]
    [Guid("66D94E9E-DAAF-4CDB-9E2B-92FF8994A197")]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAAccessRightInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TypeConverter(typeof(DAAccessRightConverter))]
    public sealed partial class DAAccessRight : Info, _DAAccessRight, ICloneable, INotifyPropertyChanged, IStandardNamed
    {
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // Static field initialization sets this before any instance exists, so
            // StandardNamedValues can rely on it.
            Contract.Invariant(LazyStandardNamedValues != null);
        }


        /// <summary>
        /// The default access rights.
        /// </summary>
        [NotNull]
        public static DAAccessRight Default
        {
            get
            {
                Contract.Ensures(Contract.Result<DAAccessRight>() != null);
                // A fresh object on every call, because instances are mutable and a shared one
                // would let one caller's change reach every other caller.
                return new DAAccessRight();
            }
        }


        /// <summary>
        /// Comparison operator for <see cref="DAAccessRight"/>.
        /// </summary>
        public static bool operator ==([CanBeNull] DAAccessRight left, [CanBeNull] DAAccessRight right)
        {
            // Also covers both sides being null.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null) return false; // Handles case of one or both being null but not both.

            // By this point both sides are non-null, which the private Equals requires.
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator for <see cref="DAAccessRight"/>.
        /// </summary>
        public static bool operator !=([CanBeNull] DAAccessRight left, [CanBeNull] DAAccessRight right)
        {
            return !(left == right);
        }


        /// <summary>
        /// Converts a <see cref="DAAccessRight"/> object to a numeric value.
        /// </summary>
        /// <param name="accessRight">The object to convert.</param>
        /// <returns>
        /// A value that corresponds to the specified <see cref="DAAccessRight"/> value.
        /// </returns>
        public static implicit operator long ([CanBeNull] DAAccessRight accessRight)
        {
            return DAAccessRight.ToInt64(accessRight);
        }

        /// <summary>
        /// Converts a numeric value to a <see cref="DAAccessRight"/> object.
        /// </summary>
        /// <param name="numericalValue">The value to convert.</param>
        /// <returns>
        /// A <see cref="DAAccessRight"/> object interpreted from the given numeric value.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public static implicit operator DAAccessRight (long numericalValue)
        {
            Contract.Ensures(Contract.Result<DAAccessRight>() != null);
            return DAAccessRight.FromInt64(numericalValue);
        }

        /// <summary>
        /// Converts a <see cref="DAAccessRights"/> enumerator to a <see cref="DAAccessRight"/> object.
        /// </summary>
        /// <param name="internalValue">An enumerator to convert.</param>
        /// <returns>
        /// A <see cref="DAAccessRight"/> object that corresponds to the enumerated value.
        /// </returns>
        [NotNull]
        public static implicit operator DAAccessRight (DAAccessRights internalValue)
        {
            Contract.Ensures(Contract.Result<DAAccessRight>() != null);
            return DAAccessRight.FromDAAccessRights(internalValue);
        }

        /// <summary>
        /// Converts a <see cref="DAAccessRight"/> object to a <see cref="DAAccessRights"/> enumerator.
        /// </summary>
        /// <param name="accessRight">The info to convert.</param>
        /// <returns>
        /// An enumerator that corresponds to the <see cref="DAAccessRight"/> setting.
        /// </returns>
        public static implicit operator DAAccessRights ([CanBeNull] DAAccessRight accessRight)
        {
            return DAAccessRight.ToDAAccessRights(accessRight);
        }


        /// <summary>
        /// Creates a <see cref="DAAccessRight"/> object from enumerated value.
        /// </summary>
        /// <param name="internalValue">An enumerator to convert.</param>
        /// <returns>
        /// A <see cref="DAAccessRight"/> object that corresponds to given enumerated value.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAAccessRight FromDAAccessRights(DAAccessRights internalValue)
        {
            Contract.Ensures(Contract.Result<DAAccessRight>() != null);
            return new DAAccessRight(internalValue);
        }

        /// <summary>
        /// Converts a numeric value to a <see cref="DAAccessRight"/> object.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>
        /// A <see cref="DAAccessRight"/> object interpreted from the given numeric value.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAAccessRight FromInt64 (long value)
        {
            Contract.Ensures(Contract.Result<DAAccessRight>() != null);
            return new DAAccessRight(value);
        }


        /// <summary>
        /// Converts a <see cref="DAAccessRight"/> object into an enumerated value.
        /// </summary>
        /// <param name="accessRight">The object to convert.</param>
        /// <returns>
        /// An enumerated value that corresponds to the given <see cref="DAAccessRight"/> object.
        /// </returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAAccessRights ToDAAccessRights([CanBeNull] DAAccessRight accessRight)
        {
            // A null object converts to the enumeration's zero value, not to DefaultInternalValue.
            // Null and Default therefore give different numbers.
            return (accessRight != null) ? accessRight.InternalValue : default(DAAccessRights);
        }

        /// <summary>
        /// Converts a <see cref="DAAccessRight"/> object into a numeric value.
        /// </summary>
        /// <param name="accessRights">The object to convert.</param>
        /// <returns>
        /// A number that represents the given object.
        /// </returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static long ToInt64([CanBeNull] DAAccessRight accessRights)
        {
            // The enumeration goes through a 32-bit int before widening to long, so the numeric
            // form always lies in the int range and a negative int stays negative as a long.
            // NumericalValue and DefaultNumericalValue use the same cast, so all three agree.
            return unchecked((int) ToDAAccessRights(accessRights));
        }


        /// <summary>
        /// The collection of standard access rights name and value pairs.
        /// </summary>
        [NotNull]
        private static INamedValues StandardNamedValues
        {
            get
            {
                Contract.Ensures(Contract.Result<INamedValues>() != null);
                // Lazy<T> with the default mode builds the collection once, on first use, even
                // when several threads ask at the same time.
                INamedValues namedValues = LazyStandardNamedValues.Value;
                Contract.Assume(namedValues != null);
                return namedValues;
            }
        }

        /// <summary>
        /// Finds the standard name of the given access rights.
        /// </summary>
        /// <returns><c>true</c> if the access rights have a standard name; otherwise, <c>false</c>.</returns>
        private static bool FindStandardName([NotNull] DAAccessRight accessRight, out string standardName)
        {
            Contract.Requires<ArgumentNullException>(accessRight != null, "accessRight");
            return StandardNamedValues.TryGetName(accessRight.InternalValue, out standardName);
        }

        /// <summary>
        /// Finds the standard access rights with the given name.
        /// </summary>
        /// <returns><c>true</c> if a standard access right has the given name; otherwise, <c>false</c>.</returns>
        private static bool FindStandardAccessRight([NotNull] string standardName, out DAAccessRight accessRight)
        {
            Contract.Requires<ArgumentNullException>(standardName != null, "standardName");
            object value;
            if (StandardNamedValues.TryGetValue(standardName, out value))
            {
                accessRight = new DAAccessRight((DAAccessRights) value);
                return true;
            }
            accessRight = null;
            return false;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DAAccessRight"/> class.
        /// </summary>
        public DAAccessRight()
            : this(DAAccessRight.DefaultInternalValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAAccessRight"/> class from enumerated value.
        /// </summary>
        /// <param name="internalValue">An enumerated value to construct an instance from.</param>
        public DAAccessRight(DAAccessRights internalValue)
        {
            // Both the default and the numeric constructors end here. The value is stored as
            // given, with no check against the named values, so combinations without a name are
            // allowed.
            _internalValue = internalValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAAccessRight"/> class from numeric value.
        /// </summary>
        /// <param name="numericalValue">Number to construct an instance from.</param>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public DAAccessRight(long numericalValue)
            : this(unchecked((DAAccessRights) numericalValue))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAAccessRight"/> class from two Boolean values.
        /// </summary>
        /// <param name="allowRead">A Boolean value to be used for reading access.</param>
        /// <param name="allowWrite">A Boolean value to be used for writing access.</param>
        public DAAccessRight(bool allowRead, bool allowWrite)
        {
            // Starts from None so that only the flags requested by the two Booleans end up set.
            _internalValue = DAAccessRights.None;
            // Set through the properties so the same bit logic as the public setters applies. No
            // handler can be attached yet, so the change notices reach no one.
            this.AllowRead = allowRead;
            this.AllowWrite = allowWrite;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DAAccessRight"/> class with the same value as the given instance.
        /// </summary>
        /// <param name="accessRight">The instance to copy.</param>
        public DAAccessRight([NotNull] DAAccessRight accessRight)
        {
            Contract.Requires<ArgumentNullException>(accessRight != null, "accessRight");
            // Only the value is copied; the PropertyChanged subscribers stay with the original.
            _internalValue = accessRight._internalValue;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DAAccessRight"/> class from the serialization information.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization streaming context. This parameter is ignored.</param>
        private DAAccessRight([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");

            // Only the two flags are read back, onto a field that starts at the enumeration's zero
            // value. Bits other than Readable and Writable do not survive a binary round trip. The
            // key names must match those written in GetObjectData.
            this.AllowRead = info.GetBoolean("AllowRead");
            this.AllowWrite = info.GetBoolean("AllowWrite");
        }


        /// <summary>
        /// Creates a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [NotNull]
        private DAAccessRight Clone()
        {
            Contract.Ensures(Contract.Result<DAAccessRight>() != null);
            return new DAAccessRight(this);
        }

        /// <summary>
        /// Implementation of <see cref="ICloneable.Clone"/>.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            // Returns a new instance, so changes to the copy never reach the original or its
            // PropertyChanged handlers.
            return this.Clone();
        }


        /// <summary>
        /// Value of <see cref="AllowRead"/> by default.
        /// </summary>
        private const bool DefaultAllowRead = true;

        /// <summary>
        /// Indicates whether reading is allowed.
        /// </summary>
        [DefaultValue(DefaultAllowRead)]
        [Description("Gets or sets the Readable indicator.")]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool AllowRead
        {
            [DefaultValue(DefaultAllowRead)]
            get
            {
                return ((_internalValue & DAAccessRights.Readable) != 0);
            }
            [DefaultValue(DefaultAllowRead)]
            set
            {
                unchecked
                {
                    if (value)
                    {
                        _internalValue |= DAAccessRights.Readable;
                    }
                    else
                    {
                        // The complement clears only the Readable bit and keeps every other bit,
                        // including bits with no name.
                        _internalValue &= (DAAccessRights) ~DAAccessRights.Readable;
                    }
                }
                // Raised on every set, even when the bit already had the requested state.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AllowRead"));
            }
        }

        /// <summary>
        /// Value of <see cref="AllowWrite"/> by default.
        /// </summary>
        private const bool DefaultAllowWrite = true;

        /// <summary>
        /// Indicates whether writing is allowed.
        /// </summary>
        [DefaultValue(DefaultAllowWrite)]
        [Description("Gets or sets the Writable indicator.")]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(false)]
        [ValidValue(true)]
        public bool AllowWrite
        {
            [DefaultValue(DefaultAllowWrite)]
            get
            {
                return ((_internalValue & DAAccessRights.Writable) != 0);
            }
            [DefaultValue(DefaultAllowWrite)]
            set
            {
                unchecked
                {
                    if (value)
                    {
                        _internalValue |= DAAccessRights.Writable;
                    }
                    else
                    {
                        // The complement clears only the Writable bit and keeps every other bit.
                        _internalValue &= (DAAccessRights) ~DAAccessRights.Writable;
                    }
                }
                // Raised on every set, even when the bit already had the requested state.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AllowWrite"));
            }
        }


        /// <summary>
        /// The default access rights, as a string.
        /// </summary>
        public const string DefaultAsString = "All";

        /// <summary>
        /// Value of <see cref="InternalValue"/> by default.
        /// </summary>
        public const DAAccessRights DefaultInternalValue = DAAccessRights.Both;

        /// <summary>
        /// An internal value of the access rights - a combination of enumerated values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DAAccessRights _internalValue;

        /// <summary>
        /// An internal value of the access rights - a combination of enumerated values.
        /// </summary>
        [DefaultValue(DefaultInternalValue)]
        [Description("An internal value of the access rights - a combination of enumerated values.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [XmlIgnore]
        public DAAccessRights InternalValue
        {
            get
            {
                return _internalValue;
            }
            set
            {
                _internalValue = value;
                // Raised on every set, including when the same value is assigned again.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InternalValue"));
            }
        }


        /// <summary>
        /// Value of <see cref="NumericalValue"/> by default.
        /// </summary>
        public const long DefaultNumericalValue = unchecked((int) DefaultInternalValue);

        /// <summary>
        /// The numerical (integer) value of the access rights.
        /// </summary>
        [DefaultValue(DefaultNumericalValue)]
        [Description("The numerical (integer) value of the access rights.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [XmlIgnore]
        public long NumericalValue
        {
            get
            {
                // Unchecked, so any stored combination converts without throwing, including values
                // with no standard name.
                return unchecked((int) _internalValue);
            }
            set
            {
                // Goes long, then DAAccessRight through FromInt64, then DAAccessRights, so it
                // keeps the same unchecked rules as the long constructor. A temporary object is
                // created on every set.
                _internalValue = unchecked((DAAccessRights) (DAAccessRight) value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NumericalValue"));
            }
        }


        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            // Compares exact runtime types, so an object of any other type is never equal, even
            // when it holds the same value.
            if ((obj is null) || (GetType() != obj.GetType()))
                {
                return false;
                }
            var other = (DAAccessRight) obj;
            return this.Equals(other);
        }

        /// <summary>
        /// Determines if this instance is equivalent to another object.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns><b>true</b> if this instance is equivalent to the another object; otherwise, <b>false</b>.</returns>
        private bool Equals([NotNull] DAAccessRight other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // Only the stored flags take part, matching GetHashCode, so equal objects always hash
            // alike.
            return (other._internalValue == _internalValue);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            return _internalValue.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            string suffix;
            switch (_internalValue)
            {
                case DAAccessRights.None :
                    suffix = "None";
                    break;
                case DAAccessRights.Readable:
                    suffix = "Readable";
                    break;
                case DAAccessRights.Writable:
                    suffix = "Writeable";
                    break;
                case DAAccessRights.Both :
                    suffix = "Both";
                    break;
                default:
                    suffix = "invalid";
                    break;
            }
            // The name comes first and the enumeration value follows in parentheses. For example,
            // a Readable value gives "Readable (Readable)". Any value that is not one of the four
            // listed gives the suffix "invalid".
            string result = string.Format(CultureInfo.CurrentCulture, "{1} ({0})", _internalValue, suffix);
            return result;
        }


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Browsable(false)]
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.
        /// This parameter is ignored.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);

            NoContract.RequiresNotNull(info, "info");

            // The base data is added first, to match the base constructor call in the
            // serialization constructor.
            base.GetObjectData(info, context);

            // These keys are what the serialization constructor reads back. Renaming either one
            // breaks reading streams that are already stored.
            info.AddValue("AllowRead", this.AllowRead);
            info.AddValue("AllowWrite", this.AllowWrite);
        }


        /// <summary>
        /// A symbolic name of the current <see cref="DAAccessRight"/> if it has a standard name. Empty otherwise.
        /// </summary>
        /// <remarks>Set works only among standard names. Always use exact case. Assigned value is case
        /// insensitive for matching, but the property is always output in exactly matching case.</remarks>
        /// <seealso cref="ToString"/>
        [Category("Misc")]
        [DefaultValue("None")]
        [Description("A symbolic name of the current DAAccessRight if it has a standard name. Empty otherwise.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [IgnoreDataMember]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [InvalidValue("unk", typeof(ArgumentException))]
        [PropertyBehavior(false)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard",
            MessageId = "CheckSpelling_DAAccessRight")]
        [ValidValue("")]
        [ValidValue("None")]
        [ValidValue("Readable")]
        [ValidValue("Both")]
        [XmlIgnore]
        public string StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string standardName;
                // A value with no standard name, such as an unnamed combination of bits, gives an
                // empty string here, never null.
                if (FindStandardName(this, out standardName))
                {
                    Contract.Assert(standardName != null);
                    return standardName;
                }
                return String.Empty;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");

                // The comparison is ordinal and case sensitive, so an exact match returns early
                // with no change notice. A name in a different case goes through the lookup and
                // re-assigns the same value.
                if (value == this.StandardName)
                    return;

                DAAccessRight accessRight;
                if (!FindStandardAccessRight(value, out accessRight))
                    {
                    throw new ArgumentException(
                        String.Format(CultureInfo.CurrentCulture,
                            "The string \"{0}\" is not a name of any standard DAAccessRight.", value),
                        "value");
                    }
                    Contract.Assume(accessRight != null);
                    // Assigned through InternalValue, so the notice raised names InternalValue
                    // rather than StandardName.
                    this.InternalValue = unchecked((DAAccessRights) accessRight);
            }
        }


        //
        // _DAAccessRight implementation
        //

        string _DAAccessRight.DisplayString
        {
            get
            {
                // COM clients get the same text as ToString.
                return this.ToString();
            }
        }

        [InvalidValue(null, typeof(ArgumentNullException))]
        [InvalidValue("unk", typeof(ArgumentException))]
        [PropertyBehavior(false)]
        [ValidValue("")]
        [ValidValue("None")]
        [ValidValue("Readable")]
        [ValidValue("Both")]
        string _DAAccessRight.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return this.StandardName;
            }
            set
            {
                // A null from COM is turned into an empty string so it does not hit the
                // ArgumentNullException. An empty string ends with no change when the current
                // value has no standard name, because the getter then also returns an empty
                // string.
                this.StandardName = (value == null) ? "" : value;
            }
        }

        int _DAAccessRight.NumericalValue
        {
            get
            {
                // Narrows the long from NumericalValue back to the int that COM clients use.
                // Unchecked, so this never throws.
                return unchecked((int) this.NumericalValue);
            }
            set
            {
                // The uint cast makes the int widen to long without sign extension. For example,
                // -1 from a COM client becomes 4294967295 before it reaches the NumericalValue
                // setter, which then converts it unchecked into the enumeration.
                this.NumericalValue = unchecked((uint)value);
            }
        }

        // Gives COM clients the runtime type through the interface.
        Type _DAAccessRight.GetType()
        {
            return GetType();
        }

        //
        // Xml serialization
        //

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");

            NoContract.RequiresNotNull(reader, "reader");

            base.ReadXmlElement(reader);

            // Reads AllowRead first, then AllowWrite, the same order WriteXmlElement writes them.
            // Only the two flags are carried, because InternalValue and NumericalValue are
            // excluded from XML.
            this.AllowRead = reader.ReadElementContentAsBooleanWithDefault("AllowRead", XmlNs, DefaultAllowRead);
            this.AllowWrite = reader.ReadElementContentAsBooleanWithDefault("AllowWrite", XmlNs, DefaultAllowWrite);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");

            NoContract.RequiresNotNull(writer, "writer");

            base.WriteXmlElement(writer);

            // Written after the base element content, which ReadXmlElement reads before these two
            // flags.
            writer.WriteElementStringAsBooleanWithDefault("AllowRead", XmlNs, this.AllowRead, DefaultAllowRead);
            writer.WriteElementStringAsBooleanWithDefault("AllowWrite", XmlNs, this.AllowWrite, DefaultAllowWrite);
        }

        /// <summary>
        /// Returns the XML namespace of the current class.
        /// </summary>
        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Looked up on each access. Read and write both use this same namespace for the
                // flag elements.
                string result = this.DataContractStaticNamespace();
                return result;
            }
        }

        /// <summary>
        /// Collection of name and value pairs for the names of the enumerated values of this class.
        /// </summary>
        [NotNull]
        private static readonly Lazy<INamedValues> LazyStandardNamedValues = new Lazy<INamedValues>(() =>
                {
                    // Built from the enumeration itself, so the standard names are exactly the
                    // names defined on DAAccessRights.
                    return new EnumNamedValues(typeof (DAAccessRights));
                });
    }
}
