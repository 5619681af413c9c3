using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security;
using System.Xml;

// ReSharper disable InconsistentNaming ... because of IFoo/Foo COM interface-class convention

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    ///   Contains parameters for OPC read operations, such as the data source or value age.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_DAReadParameters))]
    [Guid("7C5D5CC3-C969-4CCC-9CCD-96E0C9D1F293")]
    [ComVisible(true)]
    [Description("Contains parameters for OPC read operations, such as the data source or value age.")]
    [Designable]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAReadParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(DAGroupParameters))]
    [KnownType(typeof(DADataSource))]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class DAReadParameters : Parameters, _DAReadParameters, ICloneable, INotifyPropertyChanged
    {
        #region Public constants
        /// <summary>
        ///   Specifies the default value of the <see cref="DataSource" /> property contained in this object.
        /// </summary>
        public const DADataSource DefaultDataSource = DADataSource.ByValueAge;

        /// <summary>
        ///   Specifies the default value of the <see cref="ValueAge" /> property contained in this object.
        /// </summary>
        public const Int32 DefaultValueAge = 1000; // ms
        #endregion

        #region Constructors
        /// <summary>
        ///   Initializes a new instance with the default data source and value age.
        /// </summary>
        public DAReadParameters()
            : this(DefaultDataSource, DefaultValueAge)
        {
        }

        /// <summary>
        ///   Initializes a new instance with the given data source and the default value age.
        /// </summary>
        /// <param name="dataSource">The data source for OPC reads.</param>
        public DAReadParameters(DADataSource dataSource)
            : this(dataSource, DefaultValueAge)
        {
        }

        /// <summary>
        ///   Initializes a new instance with the default data source (by value age) and the given value age.
        /// </summary>
        /// <param name="valueAge">The age of value you would like to obtain (in milliseconds).</param>
        public DAReadParameters(int valueAge)
            : this(DefaultDataSource, valueAge)
        {
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(valueAge), "valueAge");
        }

        /// <summary>
        ///   Initializes a new instance with the given data source and value age.
        /// </summary>
        /// <param name="dataSource">The data source for OPC reads.</param>
        /// <param name="valueAge">The age of value you would like to obtain (in milliseconds).</param>
        public DAReadParameters(DADataSource dataSource, int valueAge)
        {
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(valueAge), "valueAge");

            // Nothing can be subscribed yet, so the fields are set directly.
            _dataSource = dataSource;
            _valueAge = valueAge;
        }

        /// <summary>
        ///   Initializes a new instance that is a copy of the given instance.
        /// </summary>
        /// <param name="readParameters">The instance to copy.</param>
        public DAReadParameters([NotNull] DAReadParameters readParameters)
            : base(readParameters)
        {
            Contract.Requires<ArgumentNullException>(readParameters != null, "readParameters");
            readParameters.CopyTo(this);
        }

        /// <summary>
        ///   Initializes a new instance from serialized data.
        /// </summary>
        protected DAReadParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");

            // The keys must match those written in GetObjectData.
            DataSource = (DADataSource) info.GetValue("DataSource", typeof(DADataSource));
            ValueAge = info.GetInt32("ValueAge");
        }
        #endregion

        #region Other
        /// <summary>
        ///   Provides a shortcut for <c>new BriviNex.EasyOpc.DataAccess.DAReadParameters(BriviNex.EasyOpc.DataAccess.DADataSource.Cache)</c>.
        /// </summary>
        [NotNull]
        public static DAReadParameters CacheSource
        {
            get
            {
                Contract.Ensures(Contract.Result<DAReadParameters>() != null);
                // Each access builds a new instance, so a caller may modify the result without
                // affecting other callers. The same holds for Default and DeviceSource.
                DAReadParameters result = new DAReadParameters(DADataSource.Cache);
                return result;
            }
        }

        /// <summary>
        ///   Provides a shortcut for <c>new BriviNex.EasyOpc.DataAccess.DAReadParameters()</c>.
        /// </summary>
        [NotNull]
        public static DAReadParameters Default
        {
            get
            {
                Contract.Ensures(Contract.Result<DAReadParameters>() != null);
                DAReadParameters result = new DAReadParameters();
                return result;
            }
        }

        /// <summary>
        ///   Provides a shortcut for <c>new BriviNex.EasyOpc.DataAccess.DAReadParameters(BriviNex.EasyOpc.DataAccess.DADataSource.Device)</c>.
        /// </summary>
        [NotNull]
        public static DAReadParameters DeviceSource
        {
            get
            {
                Contract.Ensures(Contract.Result<DAReadParameters>() != null);
                DAReadParameters result = new DAReadParameters(DADataSource.Device);
                return result;
            }
        }

        /// <summary>
        ///   Implements the operator ==.
        /// </summary>
        /// <param name="left">
        ///   The left.
        /// </param>
        /// <param name="right">
        ///   The right.
        /// </param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static bool operator ==([CanBeNull] DAReadParameters left, [CanBeNull] DAReadParameters right)
        {
            // The reference test comes first, so two nulls compare equal. The next two tests mean
            // Equals(DAReadParameters), which requires a non-null argument, is reached only with
            // two non-null instances.
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            // ReSharper disable once PossibleNullReferenceException
            return left.Equals(right);
        }

        /// <summary>
        ///   Implements the operator! =.
        /// </summary>
        /// <param name="left">
        ///   The left.
        /// </param>
        /// <param name="right">
        ///   The right.
        /// </param>
        /// <returns>
        ///   The result of the operator.
        /// </returns>
        public static bool operator !=([CanBeNull] DAReadParameters left, [CanBeNull] DAReadParameters right)
        {
            // Defined through == so that the two operators can never disagree, including on nulls.
            return !(left == right);
        }

        /// <summary>
        ///   Performs an implicit conversion from <see cref="DADataSource" /> to <see cref="DAReadParameters" />.
        /// </summary>
        /// <returns>
        ///   The result of the conversion.
        /// </returns>
        [NotNull]
        public static implicit operator DAReadParameters(DADataSource dataSource)
        {
            Contract.Ensures(Contract.Result<DAReadParameters>() != null);
            DAReadParameters result = FromDADataSource(dataSource);
            return result;
        }

        /// <summary>
        ///   Performs an implicit conversion from <see cref="System.Int32" /> to <see cref="DAReadParameters" />.
        /// </summary>
        /// <returns>
        ///   The result of the conversion.
        /// </returns>
        [NotNull]
        public static implicit operator DAReadParameters(int valueAge)
        {
            // The attributes on ValueAge list -1, 0 and Int32.MaxValue as valid and -2 and
            // Int32.MinValue as invalid. An invalid age throws ArgumentOutOfRangeException here
            // rather than producing an object.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(valueAge), "valueAge");
            Contract.Ensures(Contract.Result<DAReadParameters>() != null);
            DAReadParameters result = FromInt32(valueAge);
            return result;
        }

        /// <summary>
        ///   Static method corresponding to the implicit
        ///   conversion operator from <see cref="DADataSource" />.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAReadParameters FromDADataSource(DADataSource dataSource)
        {
            Contract.Ensures(Contract.Result<DAReadParameters>() != null);
            DAReadParameters result = new DAReadParameters(dataSource);
            return result;
        }

        /// <summary>
        ///   Static method corresponding to the implicit
        ///   conversion operator from <see cref="Int32" />.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAReadParameters FromInt32(int valueAge)
        {
            // Same precondition as the implicit conversion from int, so COM callers, who cannot
            // use operators, get the same behaviour.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(valueAge), "valueAge");
            Contract.Ensures(Contract.Result<DAReadParameters>() != null);
            DAReadParameters result = new DAReadParameters(valueAge);
            return result;
        }
        #endregion

        #region CopyTo
        /// <summary>
        ///   Copies the object to another object containing object of the same type (<c>DAReadParameters</c>).
        ///   Required by OPC DCOM Toolkit.
        /// </summary>
        /// <param name="target">
        ///   Target object of the same type (<c>DAReadParameters</c>) where to copy the properties.
        /// </param>
        /// <remarks>
        ///   Note that only a "shallow copy" is made - objects referenced by properties of the source object
        ///   are the same as the objects referenced by properties of the destination object.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo([NotNull] DAReadParameters target)
        {
            Contract.Requires<ArgumentNullException>(target != null, "target");

            // Do work
            target.DataSource = DataSource;
            // Both values go through the target's setters. The target therefore raises its own
            // PropertyChanged for each value that differs, DataSource first. ValueAge already
            // satisfies the setter's precondition because of this object's invariant.
            target.ValueAge = ValueAge;
        }
        #endregion

        #region Public properties
        /// <summary>
        ///   The data source for OPC reads (from device, from OPC cache, or dynamically determined).
        /// </summary>
        [DataMember, DefaultValue(DADataSource.ByValueAge)]
        [Description("The data source for OPC reads (from device, from OPC cache, or dynamically determined).")]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(DADataSource.ByValueAge)]
        [ValidValue(DADataSource.Cache)]
        [ValidValue(DADataSource.Device)]
        public DADataSource DataSource
        {
            get { return _dataSource; }
            set
            {
                DADataSource oldValue = _dataSource;
                _dataSource = value;
                // The property is re-read after the assignment and compared with the saved old
                // value. PropertyChanged is raised only when the value really changes, so
                // assigning the current value again raises nothing.
                if (DataSource != oldValue) // avoid repeating already existing value
                {
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        ///   Determines the age of value you would like to obtain (in milliseconds).
        /// </summary>
        [DataMember, DefaultValue(DefaultValueAge)]
        [Description("Determines the age of value you would like to obtain (in milliseconds).")]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-2, typeof(ArgumentOutOfRangeException))]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(-1)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        public int ValueAge
        {
            get
            {
                Contract.Ensures(DAUtilities.IsValidValueAge(Contract.Result<int>()));
                return _valueAge;
            }
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(value), "value");
                Int32 oldValue = _valueAge;
                _valueAge = value;
                // The precondition is checked before the field is touched, so a rejected age
                // leaves the previous value in place and raises no event. As with DataSource,
                // assigning an equal value raises no PropertyChanged.
                if (ValueAge != oldValue) // avoid repeating already existing value
                {
                    OnPropertyChanged();
                }
            }
        }

        // Hidden in the debugger so that only the DataSource property is shown, not the field as
        // well.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DADataSource _dataSource; // Do not initialize

        private Int32 _valueAge; // Do not initialize
        #endregion

        #region System.ICloneable Members
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            object result = Clone();
            return result;
        }
        #endregion

        #region _DAReadParameters
        void _DAReadParameters.CopyTo(object target)
        {
            Contract.Requires<ArgumentNullException>(target != null, "target");

            // A COM caller passing any object other than a DAReadParameters gets an
            // InvalidCastException from this cast.
            CopyTo((DAReadParameters) target);
        }

        string _DAReadParameters.DisplayString
        {
            get
            {
                // DisplayString is exactly ToString, so it shares its culture-dependent
                // formatting.
                string result = ToString();
                return result;
            }
        }

        string _DAReadParameters.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The cast is required because the base implementation of StandardName is
                // reachable only through the _Parameters interface.
                string result = ((_Parameters)this).StandardName;
                return result;
            }
            set
            {
                ((_Parameters)this).StandardName = value;
            }
        }
        #endregion

        #region Clone
        [NotNull]
        private DAReadParameters Clone()
        {
            Contract.Ensures(Contract.Result<DAReadParameters>() != null);
            DAReadParameters result = new DAReadParameters(this);
            return result;
        }
        #endregion

        #region GetType
        System.Type _DAReadParameters.GetType()
        {
            // Exposes the runtime type to COM clients, which cannot call Object.GetType directly.
            Type result = base.GetType();
            return result;
        }
        #endregion

        #region Equals & GetHashCode

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // If ReferenceEquals(this, null) ...it does not happen
            if (ReferenceEquals(obj, null)) return false;
            // The runtime types must match exactly, so an instance of a derived type never equals
            // a plain DAReadParameters even with the same values. This keeps Equals symmetric.
            if (GetType() != obj.GetType()) return false;
            DAReadParameters other = ((DAReadParameters)obj);
            return Equals(other);
        }

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] DAReadParameters other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");
            // Only DataSource and ValueAge are compared. State held by the base class does not
            // take part in equality.
            if (other.DataSource != DataSource) return false;
            if (other.ValueAge != ValueAge) return false;
            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the same two values as Equals, so equal objects hash alike. Both
            // properties are mutable, so an instance used as a dictionary key or set member must
            // not be changed while stored.
            int hashCode = DataSource.GetHashCode();
            hashCode ^= ValueAge.GetHashCode();
            return hashCode;
        }
        #endregion

        #region ToString

        // ReSharper disable LocalizableElement
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // ValueAge appears only for ByValueAge; for other sources the text is just the enum
            // name. For example, ByValueAge with 1000 formats as "ByValueAge(1000 ms)". The
            // current culture is used, so the text is for display, not for parsing.
            string format = (DataSource == DADataSource.ByValueAge) ? "{0}({1} ms)" : "{0}";
            var result = string.Format(CultureInfo.CurrentCulture, format, DataSource, ValueAge);
            return result;
        }
        // ReSharper restore LocalizableElement
        #endregion

        #region Private methods

        [NotNull]
        private String XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Reads and writes both use this namespace, so the XML elements stay in the type's
                // data contract namespace.
                string result = ObjectUtilities.DataContractStaticNamespace(this);
                return result;
            }
        }
        #endregion


        #region Implementation of INotifyPropertyChanged

        /// <summary>
        ///   Occurs when a property changes its value.
        /// </summary>
        [field: NonSerialized]
        [Browsable(false)]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///   Raises event when a property is changed.
        /// </summary>
        /// <param name="propertyName">
        ///   Name of the property that was changed.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        protected void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
        {
            // The null-conditional call reads the delegate once, so a handler removed between the
            // check and the call cannot cause a null reference. CallerMemberName fills in
            // "DataSource" or "ValueAge" when called from those setters.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        ///   Populates a serialization info with the data needed to serialize the object.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A Contract.Requires without an exception type may be removed by the contract
            // rewriter depending on build settings. It cannot be relied on as the runtime argument
            // check.
            Contract.Requires(info != null);
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, "info");
            // The base class stores its members first. The key strings "DataSource" and "ValueAge"
            // are part of the stored format, so renaming them changes what existing data must
            // contain.
            base.GetObjectData(info, context);
            // Store data members below
            info.AddValue("DataSource", DataSource);
            info.AddValue("ValueAge", ValueAge);
        }

        /// <summary>
        ///   Reads the content of the element, using a reader.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");
            // XmlReader is forward-only. The base class's elements are consumed first, then
            // DataSource and ValueAge in exactly the order WriteXmlElement writes them. Assigning
            // through the properties raises PropertyChanged, and the ValueAge precondition rejects
            // an out-of-range stored age.
            base.ReadXmlElement(reader);
            // NOTE: Watch the order of element reads in situations when later elements depend on earlier ones!
            DataSource = reader.ReadElementContentAsEnumWithDefault<DADataSource>("DataSource", XmlNs, DADataSource.ByValueAge);
            ValueAge = reader.ReadElementContentAsIntWithDefault("ValueAge", XmlNs, DefaultValueAge);
        }

        /// <summary>
        ///   Writes the element, using a writer.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");
            base.WriteXmlElement(writer);
            // These defaults must stay equal to the ones ReadXmlElement passes and to the
            // DefaultValue attributes. Otherwise a value that equals the default would not come
            // back the same after a round trip.
            writer.WriteElementStringAsEnumWithDefault("DataSource", XmlNs, DataSource, DADataSource.ByValueAge);
            writer.WriteElementStringAsIntWithDefault("ValueAge", XmlNs, ValueAge, DefaultValueAge);
            // NOTE: Watch the order of element writes in situations when later elements depend on earlier ones!
        }

        #region Invariant
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Every public member relies on this. The ValueAge getter promises a valid age, and
            // CopyTo passes it on unchecked.
            Contract.Invariant(DAUtilities.IsValidValueAge(_valueAge));
        }
        #endregion
    }
}
