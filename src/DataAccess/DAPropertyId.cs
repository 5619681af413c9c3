using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.DataAccess;
using Contracts = System.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.DataAccess
{
    #region DAPropertyId class

    /// <summary>
    /// The identifying number assigned by the OPC server to the property.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(_DAPropertyId))]
    [Guid("558D42E1-1548-4E77-B81C-D5D1B3B8E290")]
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
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAPropertyIdInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(DAPropertyId))]
    [BaseLib.Annotations.Designable]
    [Editor("BriviNex.EasyOpc.Design.DataAccess.DAPropertyIdEditor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [TypeConverter(typeof(DAPropertyIdConverter))]
    [Description("The identifying number assigned by the OPC server to the property.")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public sealed partial class DAPropertyId: Info, _DAPropertyId, ICloneable, INotifyPropertyChanged, IStandardNamed
    {
        // private static

        #region Static constructor

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static DAPropertyId()
        {
            // dictionary
            LazyStandardNamedValues = new Lazy<INamedValues>(
                () => new EnumNamedValues(typeof(DAPropertyIds)));
            // Add throws on a duplicate key. A repeated entry would fail the static constructor,
            // and every later use of the type would then throw TypeInitializationException. The
            // Name strings set here are what GetName and ToString show. StandardName gets its
            // names from the enumeration through StandardNamedValues instead.
            PropertyInfoDictionary = new Dictionary<DAPropertyIds, DAPropertyInfo>();
            PropertyInfoDictionary.Add(DAPropertyIds.DataType, new DAPropertyInfo {Type = typeof(Int16), Name = "DataType"} );
            PropertyInfoDictionary.Add(DAPropertyIds.Value, new DAPropertyInfo {Type = typeof(Object), Name = "Value"} );
            PropertyInfoDictionary.Add(DAPropertyIds.Quality, new DAPropertyInfo {Type = typeof(Int16), Name = "Quality"} );
            PropertyInfoDictionary.Add(DAPropertyIds.Timestamp, new DAPropertyInfo {Type = typeof(DateTime), Name = "Timestamp"} );
            PropertyInfoDictionary.Add(DAPropertyIds.AccessRights, new DAPropertyInfo {Type = typeof(Int32), Name = "AccessRights"} );
            PropertyInfoDictionary.Add(DAPropertyIds.ScanRate, new DAPropertyInfo {Type = typeof(Single), Name = "ScanRate"} );
            PropertyInfoDictionary.Add(DAPropertyIds.EUType, new DAPropertyInfo {Type = typeof(Int32), Name = "EUType"} );
            PropertyInfoDictionary.Add(DAPropertyIds.EUInfo, new DAPropertyInfo {Type = typeof(String[]), Name = "EUInfo"} );
            PropertyInfoDictionary.Add(DAPropertyIds.EUUnits, new DAPropertyInfo {Type = typeof(String), Name = "EUUnits"} );
            PropertyInfoDictionary.Add(DAPropertyIds.Description, new DAPropertyInfo {Type = typeof(String), Name = "Description"} );
            PropertyInfoDictionary.Add(DAPropertyIds.HighEU, new DAPropertyInfo {Type = typeof(Double), Name = "HighEU"} );
            PropertyInfoDictionary.Add(DAPropertyIds.LowEU, new DAPropertyInfo {Type = typeof(Double), Name = "LowEU"} );
            PropertyInfoDictionary.Add(DAPropertyIds.HighIR, new DAPropertyInfo {Type = typeof(Double), Name = "HighIR"} );
            PropertyInfoDictionary.Add(DAPropertyIds.LowIR, new DAPropertyInfo {Type = typeof(Double), Name = "LowIR"} );
            PropertyInfoDictionary.Add(DAPropertyIds.CloseLabel, new DAPropertyInfo {Type = typeof(String), Name = "CloseLabel"} );
            PropertyInfoDictionary.Add(DAPropertyIds.OpenLabel, new DAPropertyInfo {Type = typeof(String), Name = "OpenLabel"} );
            PropertyInfoDictionary.Add(DAPropertyIds.TimeZone, new DAPropertyInfo {Type = typeof(Int32), Name = "TimeZone"} );
            PropertyInfoDictionary.Add(DAPropertyIds.ConditionStatus, new DAPropertyInfo {Type = typeof(String), Name = "ConditionStatus"} );
            PropertyInfoDictionary.Add(DAPropertyIds.AlarmQuickHelp, new DAPropertyInfo {Type = typeof(String), Name = "AlarmQuickHelp"} );
            PropertyInfoDictionary.Add(DAPropertyIds.AlarmAreaList, new DAPropertyInfo {Type = typeof(String[]), Name = "AlarmAreaList"} );
            PropertyInfoDictionary.Add(DAPropertyIds.PrimaryAlarmArea, new DAPropertyInfo {Type = typeof(String), Name = "PrimaryAlarmArea"} );
            PropertyInfoDictionary.Add(DAPropertyIds.ConditionLogic, new DAPropertyInfo {Type = typeof(String), Name = "ConditionLogic"} );
            PropertyInfoDictionary.Add(DAPropertyIds.LimitExceeded, new DAPropertyInfo {Type = typeof(String), Name = "LimitExceeded"} );
            PropertyInfoDictionary.Add(DAPropertyIds.Deadband, new DAPropertyInfo {Type = typeof(Double), Name = "Deadband"} );
            PropertyInfoDictionary.Add(DAPropertyIds.HighHighLimit, new DAPropertyInfo {Type = typeof(Double), Name = "HighHighLimit"} );
            PropertyInfoDictionary.Add(DAPropertyIds.HighLimit, new DAPropertyInfo {Type = typeof(Double), Name = "HighLimit"} );
            PropertyInfoDictionary.Add(DAPropertyIds.LowLimit, new DAPropertyInfo {Type = typeof(Double), Name = "LowLimit"} );
            PropertyInfoDictionary.Add(DAPropertyIds.LowLowLimit, new DAPropertyInfo {Type = typeof(Double), Name = "LowLowLimit"} );
            PropertyInfoDictionary.Add(DAPropertyIds.ChangeRateLimit, new DAPropertyInfo {Type = typeof(Double), Name = "ChangeRateLimit"} );
            PropertyInfoDictionary.Add(DAPropertyIds.DeviationLimit, new DAPropertyInfo {Type = typeof(Double), Name = "DeviationLimit"} );
            PropertyInfoDictionary.Add(DAPropertyIds.SoundFile, new DAPropertyInfo {Type = typeof(String), Name = "SoundFile"} );
            PropertyInfoDictionary.Add(DAPropertyIds.TypeSystemId, new DAPropertyInfo {Name = "TypeSystemId"} );
            PropertyInfoDictionary.Add(DAPropertyIds.DictionaryId, new DAPropertyInfo {Name = "DictionaryId"} );
            PropertyInfoDictionary.Add(DAPropertyIds.TypeId, new DAPropertyInfo {Name = "TypeId"} );
            PropertyInfoDictionary.Add(DAPropertyIds.Dictionary, new DAPropertyInfo {Name = "Dictionary"} );
            PropertyInfoDictionary.Add(DAPropertyIds.TypeDescription, new DAPropertyInfo {Name = "TypeDescription"} );
            PropertyInfoDictionary.Add(DAPropertyIds.ConsistencyWindow, new DAPropertyInfo {Name = "ConsistencyWindow"} );
            PropertyInfoDictionary.Add(DAPropertyIds.WriteBehavior, new DAPropertyInfo {Name = "WriteBehavior"} );
            PropertyInfoDictionary.Add(DAPropertyIds.UnconvertedItemId, new DAPropertyInfo {Name = "UnconvertedItemId"} );
            PropertyInfoDictionary.Add(DAPropertyIds.UnfilteredItemId, new DAPropertyInfo {Name = "UnfilteredItemId"} );
            PropertyInfoDictionary.Add(DAPropertyIds.DataFilterValue, new DAPropertyInfo {Name = "DataFilterValue"} );
        }

        #endregion

        // public constants

        #region Public constants

        /// <summary>
        /// The default value of the <b>DAPropertyId</b> class as a string.
        /// </summary>
        /// <seealso cref="Default"/>
        public const string DefaultAsString = "";

        /// <summary>
        /// The default value of the <b>DAPropertyId</b> class as internal (enumeration) value.
        /// </summary>
        /// <seealso cref="Default"/>
        public const DAPropertyIds DefaultInternalValue = DAPropertyIds.Null;

        /// <summary>
        /// The value indicating whether the property Id defined by the default constructor is null.
        /// </summary>
        /// <seealso cref="Default"/>
        public const bool DefaultIsNull = true;

        /// <summary>
        /// The default value of the <b>DAPropertyId</b> class as an integer.
        /// </summary>
        /// <seealso cref="Default"/>
        public const long DefaultNumericalValue = -1;

        #endregion

        // private static fields

        #region Private static fields

        [NotNull]
        private static readonly Lazy<INamedValues> LazyStandardNamedValues;

        [NotNull]
        private static readonly Dictionary<DAPropertyIds, DAPropertyInfo> PropertyInfoDictionary;

        // Per-id metadata used by GetPropertyType and GetName. Ids without an entry fall back to
        // Object and an empty name.
        class DAPropertyInfo
        {
            [InvalidValue(null, typeof(ArgumentNullException)), NotNull]
            public System.Type Type = typeof(Object);

            [CanBeNull]
            public string Name;

            [Contracts.ContractInvariantMethod]
            private void ObjectInvariant()
            {
                Contracts.Contract.Invariant(Type != null);
            }
        }

        #endregion

        // private instance fields

        #region Private instance fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DAPropertyIds _internalValue;

        #endregion

        // public static

        #region Public static

        /// <summary>
        /// Gets the DAPropertyId structure with the property Id that represents the default property Id.
        /// </summary>
        /// <value>A new instance of <see cref="DAPropertyId"/> having an internal value equal to
        /// <see cref="DefaultInternalValue"/>.</value>
        /// <seealso cref="DefaultAsString"/>
        /// <seealso cref="DefaultInternalValue"/>
        /// <seealso cref="DefaultNumericalValue"/>
        [NotNull]
        public static DAPropertyId Default
        {
            get
            {
                Contracts.Contract.Ensures(Contracts.Contract.Result<DAPropertyId>() != null);
                // Returns a new instance on every call, so a caller that changes the result does
                // not affect any other caller's default.
                return new DAPropertyId();
            }
        }

        /// <summary>
        /// Indicates whether two <see cref="DAPropertyId"/> instances are equal.
        /// </summary>
        /// <param name="propertyId1">The first <see cref="DAPropertyId"/> structure to compare.</param>
        /// <param name="propertyId2">The second <see cref="DAPropertyId"/> structure to compare.</param>
        /// <returns><b>true</b> if the two <see cref="DAPropertyId"/> parameters have the same value; otherwise, <b>false</b>.</returns>
        public static bool operator==([CanBeNull] DAPropertyId propertyId1, [CanBeNull] DAPropertyId propertyId2)
        {
            // Also covers both sides being null, which counts as equal. After this line at most
            // one side can be null.
            if (ReferenceEquals(propertyId1, propertyId2)) return true;
            // One is null, the other is not.
            if (ReferenceEquals(propertyId1, null) || ReferenceEquals(propertyId2, null)) return false;
            // Both are non-null, compare internal values.
            return propertyId1.Equals(propertyId2);
        }

        /// <summary>
        /// Indicates whether two <see cref="DAPropertyId"/> instances are not equal.
        /// </summary>
        /// <param name="propertyId1">The first <see cref="DAPropertyId"/> structure to compare.</param>
        /// <param name="propertyId2">The second <see cref="DAPropertyId"/> structure to compare.</param>
        /// <returns><b>true</b> if the two <see cref="DAPropertyId"/> parameters do not have the same value; otherwise, <b>false</b>.</returns>
        public static bool operator!=([CanBeNull] DAPropertyId propertyId1, [CanBeNull] DAPropertyId propertyId2)
        {
            // Defined through == so the two operators can never disagree.
            return !(propertyId1 == propertyId2);
        }

        /// <summary>
        /// Converts a <see cref="DAPropertyId"/> to a long integer.
        /// </summary>
        /// <param name="propertyId">The <see cref="DAPropertyId"/> to convert.</param>
        /// <returns>The numeric value of the given <see cref="DAPropertyId"/>.</returns>
        public static implicit operator long([CanBeNull] DAPropertyId propertyId)
        {
            return ToInt64(propertyId);
        }

        /// <summary>
        /// Converts a number to a <see cref="DAPropertyId"/>.
        /// </summary>
        /// <param name="numericalValue">The value to be converted.</param>
        /// <returns>The <see cref="DAPropertyId"/> whose numerical value is equal to the given number.</returns>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public static implicit operator DAPropertyId(Int64 numericalValue)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<DAPropertyId>() != null);
            // Accepts any long, and the result is never null.
            return FromInt64(numericalValue);
        }

        /// <summary>
        /// Converts an <see cref="DAPropertyIds"/> value to a <see cref="DAPropertyId"/>.
        /// </summary>
        /// <param name="internalValue">An object that internally maintains the <see cref="DAPropertyId"/> value.</param>
        /// <returns>The <see cref="DAPropertyId"/> whose internal value is represented by the given object.</returns>
        [NotNull]
        public static implicit operator DAPropertyId(DAPropertyIds internalValue)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<DAPropertyId>() != null);
            // Each conversion creates a new instance, so two conversions of the same value are
            // equal under == and Equals but are not the same reference.
            return FromDAPropertyIds(internalValue);
        }

        /// <summary>
        /// Converts a <see cref="DAPropertyId"/> to an <see cref="DAPropertyIds"/>.
        /// </summary>
        /// <param name="propertyId">The <see cref="DAPropertyId"/> to convert.</param>
        /// <returns>The <see cref="DAPropertyIds"/> value represented by the given <see cref="DAPropertyId"/>.</returns>
        public static implicit operator DAPropertyIds([CanBeNull] DAPropertyId propertyId)
        {
            return ToDAPropertyIds(propertyId);
        }

        /// <summary>
        /// Converts given <see cref="DAPropertyIds"/> value to a <see cref="DAPropertyId"/>.
        /// </summary>
        /// <param name="internalValue">The value in the <see cref="DAPropertyIds"/> to convert to a <see cref="DAPropertyId"/>.</param>
        /// <returns>The <see cref="DAPropertyId"/> created from the given <see cref="DAPropertyIds"/> value.</returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [NotNull]
        public static DAPropertyId FromDAPropertyIds(DAPropertyIds internalValue)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<DAPropertyId>() != null);
            // Never returns a shared instance. The object is always new and starts with no
            // PropertyChanged subscribers.
            return new DAPropertyId(internalValue);
        }

        /// <summary>
        /// Converts a number to a <see cref="DAPropertyId"/>.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The <see cref="DAPropertyId"/> whose numerical value is equal to the given number.</returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public static DAPropertyId FromInt64(Int64 value)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<DAPropertyId>() != null);
            return new DAPropertyId(value);
        }

        /// <summary>
        /// Gets the data type of the value of the property specified by its identifier.
        /// </summary>
        /// <param name="propertyId">The identifier of the OPC property.</param>
        /// <returns>The data type of the value of the property specified by its identifier.</returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [NotNull]
        public static System.Type GetPropertyType(DAPropertyIds propertyId)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<System.Type>() != null);
            // Passing Guid.Empty gives exactly the result of the two-argument overload, because
            // that overload ignores the CLSID.
            return GetPropertyType(propertyId, System.Guid.Empty);
        }

        /// <summary>
        /// Gets the data type of the value of the property specified by its identifier.
        /// </summary>
        /// <param name="propertyId">The identifier of the OPC property.</param>
        /// <param name="serverClsid">Currently not used.</param>
        /// <returns>The data type of the value of the property specified by its identifier.</returns>
        /// <remarks>
        /// The <paramref name="serverClsid"/> parameter is not currently used. If you call this method on a standard
        /// property or on a custom property belonging to an OPC 3.00+ server, the behavior of this method will be
        /// the same as if <see cref="System.Guid.Empty"/> would have been passed as the <paramref name="serverClsid"/> parameter.
        /// </remarks>
        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static System.Type GetPropertyType(DAPropertyIds propertyId, Guid serverClsid)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<System.Type>() != null);

            // Note that serverClsid is not used
            System.Type result;
            DAPropertyInfo propertyInfo;
            if (PropertyInfoDictionary.TryGetValue(propertyId, out propertyInfo))
            {
                // The dictionary invariant keeps every stored value non-null. This line only tells
                // the static checker so.
                Contracts.Contract.Assume(propertyInfo != null);
                result = propertyInfo.Type;
            }
            else
            {
                // An id not in the dictionary reports Object, which is the same type the Value
                // entry uses.
                result = typeof(Object);
            }

            return result;
        }

        /// <summary>
        /// Gets the name of the OPC property specified by its identifier.
        /// </summary>
        /// <param name="propertyId">The identifier of the OPC property.</param>
        /// <returns>The name of the OPC property specified by its <paramref name="propertyId"/>, including the namespace name prefix if it has one.
        /// In case there is no OPC property assigned to this identifier, an empty string ("") is returned.</returns>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static string GetName(DAPropertyIds propertyId)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);
            // Passing Guid.Empty gives exactly the result of the two-argument overload, because
            // that overload ignores the CLSID.
            return GetName(propertyId, System.Guid.Empty);
        }

        /// <summary>
        /// Gets the name of the OPC property specified by its identifier.
        /// </summary>
        /// <param name="propertyId">The identifier of the OPC property.</param>
        /// <param name="serverClsid">Currently not used.</param>
        /// <returns>The name of the OPC property specified by its <paramref name="propertyId"/>, including the namespace name prefix if it has one.
        /// In case there is no OPC property assigned to this identifier, an empty string ("") is returned.</returns>
        /// <remarks>
        /// The <paramref name="serverClsid"/> parameter is not currently used. If you call this method on a standard
        /// property or on a custom property belonging to an OPC 3.00+ server, the behavior of this method will be
        /// the same as if <see cref="System.Guid.Empty"/> would have been passed as the <paramref name="serverClsid"/> parameter.
        /// </remarks>
        [NotNull]
        [SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static string GetName(DAPropertyIds propertyId, Guid serverClsid)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);

            // Note that serverClsid is not used
            string result;
            DAPropertyInfo propertyInfo;

            // Null is tested before zero, and both are tested before the dictionary lookup. Null
            // gives an empty name, and zero gives "None" even though zero has no dictionary entry.
            // Any other id not in the dictionary also gives an empty string.
            if (propertyId == DAPropertyIds.Null)
            {
                result = "";
            }
            else if ((long)propertyId == 0)
            {
                result = "None";
            }
            else if (PropertyInfoDictionary.TryGetValue(propertyId, out propertyInfo))
            {
                Contracts.Contract.Assume(propertyInfo != null);
                // An entry may carry a null Name. It is turned into an empty string so the
                // non-null postcondition holds.
                result = propertyInfo.Name ?? "";
            }
            else
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Converts a <see cref="DAPropertyId"/> to an <see cref="DAPropertyIds"/>.
        /// </summary>
        /// <param name="propertyId">The <see cref="DAPropertyId"/> to convert.</param>
        /// <returns>The <see cref="DAPropertyIds"/> value represented by the given <see cref="DAPropertyId"/>.</returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAPropertyIds ToDAPropertyIds([CanBeNull] DAPropertyId propertyId)
        {
            // A null reference converts to DAPropertyIds.Null. This lets the implicit conversions
            // to DAPropertyIds and long accept null without throwing. A null reference and Default
            // therefore give the same number, but == still reports them unequal, because one side
            // is null.
            return ReferenceEquals(propertyId, null) ? DAPropertyIds.Null : propertyId.InternalValue;
        }

        /// <summary>
        /// Performs conversion of a <see cref="DAPropertyId"/> to a long integer.
        /// </summary>
        /// <param name="propertyId">The <see cref="DAPropertyId"/> to be converted.</param>
        /// <returns>The numeric value of the parameter passed in.</returns>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public static long ToInt64([CanBeNull] DAPropertyId propertyId)
        {
            // Goes through ToDAPropertyIds, so a null reference yields the numeric value of
            // DAPropertyIds.Null rather than throwing.
            return (long) ToDAPropertyIds(propertyId);
        }

        #endregion

        // private static properties

        #region Private static properties

        [NotNull]
        private static INamedValues StandardNamedValues
        {
            get
            {
                Contracts.Contract.Ensures(Contracts.Contract.Result<INamedValues>() != null);
                // The enumeration name table is built on first access, not in the static
                // constructor. Lazy's default mode builds it once, even when several threads reach
                // it together.
                Contracts.Contract.Assume(LazyStandardNamedValues.Value != null);
                var result = LazyStandardNamedValues.Value;
                return result;
            }
        }

        // private static methods

        /// <summary>
        /// Finds the standard name of the given property Id.
        /// </summary>
        private static bool FindStandardName([NotNull] DAPropertyId propertyId, out string standardName)
        {
            Contracts.Contract.Requires<ArgumentNullException>(propertyId != null, "propertyId");
            return StandardNamedValues.TryGetName(propertyId.InternalValue, out standardName);
        }

        /// <summary>
        /// Finds the standard property Id with the given name.
        /// </summary>
        private static bool FindStandardPropertyId([NotNull] string standardName, out DAPropertyId propertyId)
        {
            Contracts.Contract.Requires<ArgumentNullException>(standardName != null, "standardName");
            object value;
            if (StandardNamedValues.TryGetValue(standardName, out value))
            {
                propertyId = new DAPropertyId((DAPropertyIds) value);
                return true;
            }
            propertyId = null;
            return false;
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of a <see cref="DAPropertyId"/> structure.
        /// </summary>
        public DAPropertyId()
            : this(DefaultInternalValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAPropertyId"/> structure.
        /// </summary>
        /// <param name="internalValue">An <see cref="DAPropertyIds"/> value used to initialize the property Id.</param>
        public DAPropertyId(DAPropertyIds internalValue)
        {
            // No event is raised here, since nothing can have subscribed before construction
            // finishes.
            _internalValue = internalValue;
        }


        /// <summary>
        /// Initializes a new instance of a <see cref="DAPropertyId"/> structure.
        /// </summary>
        /// <param name="numericalValue">An integer that presents the value to use to initialize the property Id.</param>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public DAPropertyId(Int64 numericalValue)
            : this((DAPropertyIds)numericalValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="DAPropertyId"/> structure with the same value as the given instance.
        /// </summary>
        /// <param name="propertyId">The instance to copy.</param>
        public DAPropertyId([NotNull] DAPropertyId propertyId)
        {
            Contracts.Contract.Requires<ArgumentNullException>(propertyId != null, "propertyId");
            // Only the value is copied; the PropertyChanged subscribers stay with the original.
            _internalValue = propertyId._internalValue;
        }

        private DAPropertyId(
            [NotNull] SerializationInfo info,
            StreamingContext context
            )
            : base(info, context)
        {
            Contracts.Contract.Requires<ArgumentNullException>(info != null, "info");

            // The key "NumericalValue" must match the one written in GetObjectData. Setting the
            // property here raises PropertyChanged, but the event field is NonSerialized and has
            // no subscribers yet, so the null-conditional call does nothing.
            NumericalValue = info.GetInt64("NumericalValue");
        }


        /// <summary>
        /// Creates an exact copy of this object.
        /// </summary>
        /// <returns>The <b>DAPropertyId</b> this method creates, cast as an object.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [NotNull]
        private DAPropertyId Clone()
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result< DAPropertyId>() != null);
            return new DAPropertyId(this);
        }

        /// <summary>
        /// Implements the equality comparison for the <b>DAPropertyId</b> structure.
        /// </summary>
        /// <param name="other">Another <b>DAPropertyId</b> object to compare with this current one.</param>
        /// <returns><b>true</b> if the two objects are equal, otherwise <b>false</b>.</returns>
        private bool Equals([NotNull] DAPropertyId other)
        {
            Contracts.Contract.Requires<ArgumentNullException>(other != null, "other");

            // Equality depends only on the enumeration value. Subscribers and base-class state
            // play no part.
            return other._internalValue == _internalValue;
        }

        /// <summary>
        /// Implements the equality comparison for the <b>DAPropertyId</b> structure.
        /// </summary>
        /// <param name="obj">An object to compare with this object
        /// .</param>
        /// <returns><b>true</b> if the object is an instance of <b>DAPropertyId</b> and is equal to this object, otherwise <b>false</b>.</returns>
        public override bool Equals(object obj)
        {
            // Requires the exact runtime type. The class is sealed, so this accepts the same
            // objects as an "is" test. The cast after it cannot fail, and null gives false.
            return obj != null
                && (GetType() == obj.GetType())
                && Equals((DAPropertyId) obj);
        }

        /// <summary>
        /// Gets the hash code of this property Id.
        /// </summary>
        /// <returns>Hash code for the current <b>DAPropertyId</b> object.</returns>
        public override int GetHashCode()
        {
            // The hash uses only _internalValue, matching Equals. Because InternalValue and
            // NumericalValue are settable, an instance used as a dictionary key or set member must
            // not be changed while it is stored there, or it can no longer be found.
            return _internalValue.GetHashCode();
        }

        /// <summary>
        /// Gets the name of the current OPC property.
        /// </summary>
        /// <returns>The name of the current OPC property, including the namespace name prefix if it has one. In case there is no OPC property assigned to this identifier, an empty string ("") is returned.</returns>
        [NotNull]
        public string GetName()
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);
            string result;
            result = GetName(_internalValue);
            // Delegates to the static lookup, so the same Null, zero and unknown-id rules apply.
            return result;
        }

        /// <summary>
        /// Gets the name of the current OPC property.
        /// </summary>
        /// <param name="serverClsid">The CLSID of the OPC server from which the custom property information is being retrieved.</param>
        /// <returns>The name of the current OPC property, including the namespace name prefix if it has one. In case there is no OPC property assigned to this identifier, an empty string ("") is returned.</returns>
        [NotNull]
        public string GetName(Guid serverClsid)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);

            string result;
            result = GetName(_internalValue, serverClsid);
            return result;
        }

        /// <summary>
        /// Gets the data type of a value corresponding to the current OPC property.
        /// </summary>
        /// <returns>The data type of a value corresponding to the current OPC property.</returns>
        [NotNull]
        public System.Type GetPropertyType()
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<System.Type>() != null);

            System.Type result;
            result = GetPropertyType(_internalValue);
            // Delegates to the static lookup, so ids without an entry report Object.
            return result;
        }

        /// <summary>
        /// Gets the data type of a value corresponding to the current OPC property.
        /// </summary>
        /// <param name="serverClsid">The CLSID of the OPC server from which the custom property information is being retrieved.</param>
        /// <returns>The data type of a value corresponding to the current OPC property.</returns>
        [NotNull]
        public System.Type GetPropertyType(Guid serverClsid)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<System.Type>() != null);

            System.Type result;
            result = GetPropertyType(_internalValue, serverClsid);
            return result;
        }

        /// <summary>
        /// Converts the current <see cref="DAPropertyId"/> to a string representation of the format "&lt;Numeric value&gt;(&lt;Name&gt;)".
        /// </summary>
        /// <returns>A string representation of the format "&lt;Numeric value&gt;(&lt;Name&gt;)".</returns>
        [NotNull]
        public override string ToString()
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);

            string result;

            // A null id always prints as an empty string, whatever its number. Otherwise the
            // output is "number(name)", such as "0(None)" for zero. An id without a name prints
            // the digits alone.
            if (IsNull)
            {
                result = "";
            }
            else
            {
                // Uses the current culture, so the text is meant for display. It is not a stable
                // format for parsing back.
                var numericalValueString = NumericalValue.ToString(CultureInfo.CurrentCulture);
                var nameString = GetName();

                if (!nameString.IsEmpty())
                {
                    result = String.Format(CultureInfo.CurrentCulture, "{0}({1})", numericalValueString, nameString);
                }
                else
                {
                    result = numericalValueString;
                }
            }

            return result;
        }

        #region Implementation of ICloneable

        // The explicit interface method exposes the private Clone, so the copy is available only
        // through ICloneable.
        object ICloneable.Clone()
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<object>() != null);
            return Clone();
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [field: NonSerialized]
        [Browsable(false)]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (<see cref="StreamingContext"/>) for this serialization.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contracts.Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");

            // The base state is added first under its own keys, so this class's key must not
            // collide with any key the base class writes.
            base.GetObjectData(info, context);

            // Writes the value as a long under the same key the deserialization constructor reads.
            // Renaming the key breaks reading of existing streams.
            info.AddValue("NumericalValue", NumericalValue);
        }

        #region Standard name support

        /// <summary>
        /// Gets or sets a symbolic name of the current <see cref="DAPropertyId"/> if it has a standard name.
        /// </summary>
        /// <value>A symbolic name of the current <see cref="DAPropertyId"/> if it has a standard name.
        /// In case the value cannot be represented by a standard name, an empty string is returned.</value>
        /// <exception cref="ArgumentNullException">
        ///  <paramref name="value"/> is <b>null</b>.</exception>
        /// <exception cref="ArgumentException">
        /// The given value is not a name of any standard DAPropertyId.</exception>
        [Description("A symbolic name of the current DAPropertyId if it has a standard name. Empty otherwise.")]
        [DefaultValue("Null")]
        [RefreshProperties(RefreshProperties.All)]
        [PropertyBehavior(false)]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAPropertyId")]
        [ValidValue("Null")]
        [ValidValue("None")]
        [ValidValue("")]
        [ValidValue("Value")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [InvalidValue("unk", typeof(ArgumentException))]
        [Category("Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XmlIgnore]
        [IgnoreDataMember]
        public string StandardName
        {
            get
            {
                Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);
                string standardName;
                if (FindStandardName(this, out standardName))
                {
                    Contracts.Contract.Assert(standardName != null);
                    return standardName;
                }
                return String.Empty;
            }
            set
            {
                Contracts.Contract.Requires<ArgumentNullException>(value != null, "value");

                // Returning early here means assigning the current name raises no PropertyChanged.
                // It also means an empty string is accepted without a lookup whenever the id has
                // no standard name, for example an id missing from the enumeration.
                if (value == StandardName) return;
                DAPropertyId propertyId;
                if (!FindStandardPropertyId(value, out propertyId))
                    throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "The string \"{0}\" is not a name of any standard DAPropertyId.", value), "value");
                Contracts.Contract.Assume(propertyId != null);
                // Assigning InternalValue raises PropertyChanged with "InternalValue".
                InternalValue = propertyId;
            }
        }

        [ValidValue("Null")]
        [ValidValue("None")]
        [ValidValue("")]
        [ValidValue("Value")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [InvalidValue("unk", typeof(ArgumentException))]
        [PropertyBehavior(false)]
        string _DAPropertyId.StandardName
        {
            get
            {
                Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);
                return StandardName;
            }
            set
            {
                // A COM null becomes an empty string, so COM callers never get the
                // ArgumentNullException that the class setter raises for null.
                StandardName = value ?? "";
            }
        }

        #endregion

        #region _DAPropertyId interface methods

        string _DAPropertyId.DisplayString
        {
            // Gives COM clients the same text as ToString, including the empty string for a null
            // id.
            get { return ToString(); }
        }

        string _DAPropertyId.GetName(string serverClsidString)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);
            // A non-null string must be a GUID that Guid.Parse accepts, otherwise FormatException
            // is thrown. Null selects the overload without a CLSID. Both paths end in the static
            // GetName, which ignores the CLSID, so they return the same name.
            return
                serverClsidString != null
                    ? GetName(Guid.Parse(serverClsidString))
                    : GetName();
        }

        System.Type _DAPropertyId.GetPropertyType(string serverClsidString)
        {
            Contracts.Contract.Ensures(Contracts.Contract.Result<System.Type>() != null);
            // Same rules as GetName: a malformed CLSID string throws FormatException, and null
            // uses the overload without a CLSID.
            return
                serverClsidString != null
                    ? GetPropertyType(Guid.Parse(serverClsidString))
                    : GetPropertyType();
        }

        int _DAPropertyId.NumericalValue
        {
            get { return (int) NumericalValue; }
            set { NumericalValue = value; }
        }

        #endregion

        #region Auxiliary - Xml serialization

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contracts.Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");
            base.ReadXmlElement(reader);
            // Elements are read in the order they were written: base content first, then
            // NumericalValue. A missing element yields DefaultNumericalValue. WriteXmlElement
            // passes the same default, so the constant must stay shared between the two methods.
            NumericalValue = reader.ReadElementContentAsLongWithDefault("NumericalValue", XmlNs, DefaultNumericalValue);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contracts.Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");
            base.WriteXmlElement(writer);
            // Must write in the same order and with the same element name, namespace and default
            // that ReadXmlElement expects.
            writer.WriteElementStringAsLongWithDefault("NumericalValue", XmlNs, NumericalValue, DefaultNumericalValue);
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contracts.Contract.Ensures(Contracts.Contract.Result<string>() != null);
                // Both reading and writing use this namespace, so the NumericalValue element is
                // matched only when both sides resolve the same data-contract namespace for the
                // type.
                return ObjectUtilities.DataContractStaticNamespace<DAPropertyId>(this);
            }
        }

        #endregion

        // public instance properties

        #region Public instance properties

        /// <summary>
        /// Gets or sets the internal (enumerated) value of the property Id.
        /// </summary>
        /// <value>The internal (enumerated) value of the property Id.</value>
        /// <seealso cref="NumericalValue"/>
        [XmlIgnore]
        [Description("The internal (enumerated) value of the property Id.")]
        [DefaultValue(DefaultInternalValue)]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DAPropertyIds InternalValue
        {
            get { return _internalValue; }
            set
            {
                _internalValue = value;
                // Raised on every assignment, even one that leaves the value unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("InternalValue"));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the property Id is null.
        /// </summary>
        /// <value><b>true</b> if the property Id is null; otherwise, <b>false</b>.</value>
        [Description("Determines whether the property Id is null.")]
        [DefaultValue(DefaultIsNull)]
        [Category("Classification")]
        public bool IsNull
        {
            // Only DAPropertyIds.Null counts as null. Zero, which GetName reports as "None", is
            // not null.
            get { return _internalValue == DAPropertyIds.Null; }
        }

        /// <summary>
        /// Gets or sets the numerical (integer) value of the property Id.
        /// </summary>
        /// <value>The numerical (integer) value of the property Id.</value>
        /// <seealso cref="InternalValue"/>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [Description("The numerical (integer) value of the property Id.")]
        [DefaultValue(DefaultNumericalValue)]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        public long NumericalValue
        {
            get { return (long) _internalValue; }
            set
            {
                // The cast runs through the implicit long-to-DAPropertyId operator and then the
                // implicit DAPropertyId-to-DAPropertyIds operator. The stored result is the same
                // as casting value straight to DAPropertyIds. Any number is accepted with no range
                // check, so values that match no named member are kept as they are.
                _internalValue = (DAPropertyId)value;
                // Raised with "NumericalValue" on every assignment, even one that leaves the value
                // unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NumericalValue"));
            }
        }

        #endregion

        #region _DAPropertyId type

        // The COM interface declares its own GetType. This explicit implementation returns the
        // runtime type, the same as Object.GetType.
        System.Type _DAPropertyId.GetType()
        {
            return GetType();
        }

        #endregion

        [Contracts.ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contracts.Contract.Invariant(LazyStandardNamedValues != null);
            // The static tables are assigned only in the static constructor, so they are set
            // before any instance exists.
            Contracts.Contract.Invariant(PropertyInfoDictionary != null);
            Contracts.Contract.Invariant(PropertyInfoDictionary == null || Contracts.Contract.ForAll(PropertyInfoDictionary, pair => pair.Value != null));
        }
    }
    #endregion
}
