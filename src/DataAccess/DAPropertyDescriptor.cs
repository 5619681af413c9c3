/*
 * Identifies one OPC Data Access property by a numeric Property Id, an XML qualified name, or
 * both, and supports equality, conversions, cloning, change notification and binary and XML
 * serialization. Every public constructor passes through the private two-argument constructor,
 * which stores both values through the PropertyId and QualifiedName setters, so their null checks
 * and change wiring always apply. The instance owns a private DAPropertyId that it watches; any
 * change to it is re-raised as a "PropertyId" change on this object's PropertyChanged event. The
 * static factory properties, implicit conversions and From methods all build new instances through
 * these constructors, and the serialization paths write and read the same two values under
 * matching keys and defaults.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.Serialization;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics.Contracts;

using JetBrains.Annotations;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.BaseLib.Annotations;

#endregion


namespace BriviNex.EasyOpc.DataAccess
{
#pragma warning disable 1591

    // ReSharper disable once RedundantCatchClause
    public partial class DAPropertyDescriptor
    {
        #region Public static extended members

        /// <summary>
        /// Returns XmlQualifiedName.Empty, whose Name and Namespace are both empty strings. It is
        /// the "no name" marker: constructors that take only a Property Id use it,
        /// ShouldSerializeQualifiedName and the XML writer compare against it, and
        /// ResetQualifiedName restores it.
        /// </summary>
        [NotNull]
        public static XmlQualifiedName DefaultQualifiedName
        {
            get
            {
                Contract.Ensures(Contract.Result<XmlQualifiedName>() != null);
                XmlQualifiedName value = System.Xml.XmlQualifiedName.Empty;
                Contract.Assert(value != null);
                return value;
            }
        }

        /// <summary>
        /// Each access runs the parameterless constructor and returns a fresh object, so PropertyId
        /// comes from DefaultPropertyId and the qualified name is empty. Because instances are
        /// mutable, changing the returned object never affects later calls. Two results compare
        /// equal with == but are never the same reference.
        /// </summary>
        [NotNull]
        public static DAPropertyDescriptor Null
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor();
            }
        }



        /// <summary>
        /// These well-known descriptors go through the (Property Id, string) constructor, which
        /// parses the string with ParseQualifiedName. The result carries both a Property Id and a
        /// qualified name, and each access builds a new object.
        /// </summary>
        [NotNull]
        public static DAPropertyDescriptor DataType
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.DataType, "dataType");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor Value
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.Value, "value");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor Quality
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.Quality, "quality");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor Timestamp
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.Timestamp, "timestamp");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor AccessRights
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.AccessRights, "accessRights");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor ScanRate
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.ScanRate, "scanRate");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor EUType
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.EUType, "euType");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor EUInfo
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.EUInfo, "euInfo");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor EUUnits
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                // The qualified-name string here is "engineeringUnits", not a camel-cased form of
                // the member name EUUnits.
                return new DAPropertyDescriptor(DAPropertyIds.EUUnits, "engineeringUnits");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor Description
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.Description, "description");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor HighEU
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.HighEU, "highEU");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor LowEU
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.LowEU, "lowEU");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor HighIR
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.HighIR, "highIR");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor LowIR
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.LowIR, "lowIR");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor CloseLabel
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.CloseLabel, "closeLabel");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor OpenLabel
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.OpenLabel, "openLabel");
            }
        }



        /// <summary>
        /// Like the group above, this descriptor carries both a Property Id and a parsed qualified
        /// name.
        /// </summary>
        [NotNull]
        public static DAPropertyDescriptor TimeZone
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.TimeZone, "timeZone");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor MinimumValue
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.MinimumValue, "minimumValue");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor MaximumValue
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.MaximumValue, "maximumValue");
            }
        }

        [NotNull]
        public static DAPropertyDescriptor ValuePrecision
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.ValuePrecision, "valuePrecision");
            }
        }



        /// <summary>
        /// From here to the end of the region, descriptors are built from a Property Id alone, so
        /// their QualifiedName stays DefaultQualifiedName. MakeArgumentString and ToString then
        /// describe them only by the Property Id.
        /// </summary>
        [NotNull]
        public static DAPropertyDescriptor ConditionStatus
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.ConditionStatus);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor AlarmQuickHelp
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.AlarmQuickHelp);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor AlarmAreaList
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.AlarmAreaList);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor PrimaryAlarmArea
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.PrimaryAlarmArea);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor ConditionLogic
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.ConditionLogic);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor LimitExceeded
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.LimitExceeded);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor Deadband
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.Deadband);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor HighHighLimit
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.HighHighLimit);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor HighLimit
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.HighLimit);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor LowLimit
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.LowLimit);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor LowLowLimit
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.LowLowLimit);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor ChangeRateLimit
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.ChangeRateLimit);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor DeviationLimit
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.DeviationLimit);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor SoundFile
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.SoundFile);
            }
        }



        /// <summary>
        /// These descriptors are likewise identified by Property Id only and carry an empty
        /// qualified name.
        /// </summary>
        [NotNull]
        public static DAPropertyDescriptor TypeSystemId
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.TypeSystemId);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor DictionaryId
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.DictionaryId);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor TypeId
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.TypeId);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor Dictionary
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.Dictionary);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor TypeDescription
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.TypeDescription);
            }
        }



        /// <summary>
        /// These descriptors are also built from a Property Id alone. Each access returns a new
        /// instance.
        /// </summary>
        [NotNull]
        public static DAPropertyDescriptor ConsistencyWindow
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.ConsistencyWindow);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor WriteBehavior
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.WriteBehavior);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor UnconvertedItemId
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.UnconvertedItemId);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor UnfilteredItemId
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.UnfilteredItemId);
            }
        }

        [NotNull]
        public static DAPropertyDescriptor DataFilterValue
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
                return new DAPropertyDescriptor(DAPropertyIds.DataFilterValue);
            }
        }

        #endregion

        #region Public overloaded static operators

        /// <summary>
        /// ReferenceEquals covers the same object and also both operands null, which gives true.
        /// The casts to object stop the null test from calling this operator again and recursing.
        /// When both operands are non-null, the result comes from the virtual Equals, so a mix of
        /// types gives false.
        /// </summary>
        public static bool operator ==([CanBeNull] DAPropertyDescriptor id1, [CanBeNull] DAPropertyDescriptor id2)
        {
            if (ReferenceEquals(id1, id2))
                return true;
            if (((object)id1 == null) || ((object)id2 == null))
                return false;
            return id1.Equals((object)id2);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null handling and the value comparison stay in one
        /// place.
        /// </summary>
        public static bool operator !=([CanBeNull] DAPropertyDescriptor id1, [CanBeNull] DAPropertyDescriptor id2)
        {
            return !(id1 == id2);
        }

        /// <summary>
        /// Lets a DAPropertyElement be used wherever a descriptor is expected, copying its
        /// PropertyId and QualifiedName. A null element converts to null rather than throwing.
        /// </summary>
        [CanBeNull]
        public static implicit operator DAPropertyDescriptor([CanBeNull] DAPropertyElement propertyElement)
        {
            Contract.Ensures((propertyElement == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((propertyElement != null) || Contract.Result<DAPropertyDescriptor>() == null);
            return FromDAPropertyElement(propertyElement);
        }

        /// <summary>
        /// A null DAPropertyId converts to null. Any other value yields a descriptor with that
        /// Property Id and an empty qualified name.
        /// </summary>
        [CanBeNull]
        public static implicit operator DAPropertyDescriptor([CanBeNull] DAPropertyId propertyId)
        {
            Contract.Ensures((propertyId == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((propertyId != null) || Contract.Result<DAPropertyDescriptor>() == null);
            return FromDAPropertyId(propertyId);
        }

        /// <summary>
        /// An enum value can never be null, so this conversion always yields a new descriptor. This
        /// is why `DAPropertyDescriptor d = DAPropertyIds.Value;` compiles.
        /// </summary>
        [NotNull]
        public static implicit operator DAPropertyDescriptor(DAPropertyIds propertyIds)
        {
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            return FromDAPropertyIds(propertyIds);
        }

        /// <summary>
        /// Wraps a raw numeric Property Id. Every long value gives a new descriptor with an empty
        /// qualified name.
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [NotNull]
        public static implicit operator DAPropertyDescriptor(Int64 value)
        {
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            return FromInt64(value);
        }

        /// <summary>
        /// A string is treated as a qualified name, not as a number. For example, assigning "value"
        /// gives a descriptor whose Property Id is built from DAPropertyIds.Null and whose name
        /// comes from ParseQualifiedName("value"). A null string converts to null.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        [CanBeNull]
        public static implicit operator DAPropertyDescriptor([CanBeNull] string propertyString)
        {
            Contract.Ensures((propertyString == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((propertyString != null) || Contract.Result<DAPropertyDescriptor>() == null);
            return FromString(propertyString);
        }

        /// <summary>
        /// A null name converts to null. Any other name is stored as given, with the Property Id
        /// built from DAPropertyIds.Null.
        /// </summary>
        [CanBeNull]
        public static implicit operator DAPropertyDescriptor([CanBeNull] XmlQualifiedName qualifiedName)
        {
            Contract.Ensures((qualifiedName == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((qualifiedName != null) || Contract.Result<DAPropertyDescriptor>() == null);
            return FromXmlQualifiedName(qualifiedName);
        }

        #endregion

        #region Public extended static methods

        /// <summary>
        /// The null check comes before the constructor, because that constructor dereferences the
        /// element to read its PropertyId and QualifiedName.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAPropertyDescriptor FromDAPropertyElement([CanBeNull] DAPropertyElement propertyElement)
        {
            Contract.Ensures((propertyElement == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((propertyElement != null) || Contract.Result<DAPropertyDescriptor>() == null);
            DAPropertyDescriptor instance = (propertyElement != null) ? new DAPropertyDescriptor(propertyElement) : null;
            return instance;
        }

        /// <summary>
        /// Maps null to null. Otherwise it calls the single-argument constructor, which pairs the
        /// id with DefaultQualifiedName.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAPropertyDescriptor FromDAPropertyId([CanBeNull] DAPropertyId propertyId)
        {
            Contract.Ensures((propertyId == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((propertyId != null) || Contract.Result<DAPropertyDescriptor>() == null);
            DAPropertyDescriptor instance = (propertyId != null) ? new DAPropertyDescriptor(propertyId) : null;
            return instance;
        }

        /// <summary>
        /// An enum value can never be null, so unlike the reference-type factories this one always
        /// returns an instance.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAPropertyDescriptor FromDAPropertyIds(DAPropertyIds propertyIds)
        {
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            return new DAPropertyDescriptor(propertyIds);
        }

        /// <summary>
        /// Accepts any long, including zero and negative values, and leaves any range checking to
        /// the DAPropertyId(long) constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [NotNull]
        public static DAPropertyDescriptor FromInt64(long value)
        {
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            return new DAPropertyDescriptor(value);
        }

        /// <summary>
        /// The string is parsed as a qualified name. Because null is filtered out here, the parsing
        /// constructor never receives null through this path.
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        [CanBeNull]
        public static DAPropertyDescriptor FromString([CanBeNull] string propertyString)
        {
            Contract.Ensures((propertyString == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((propertyString != null) || Contract.Result<DAPropertyDescriptor>() == null);
            DAPropertyDescriptor instance = (propertyString != null) ? new DAPropertyDescriptor(propertyString) : null;
            return instance;
        }

        /// <summary>
        /// Returns null for null and otherwise stores the given name unchanged beside a Property Id
        /// built from DAPropertyIds.Null.
        /// </summary>
        [CanBeNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        public static DAPropertyDescriptor FromXmlQualifiedName([CanBeNull] XmlQualifiedName qualifiedName)
        {
            Contract.Ensures((qualifiedName == null) || Contract.Result<DAPropertyDescriptor>() != null);
            Contract.Ensures((qualifiedName != null) || Contract.Result<DAPropertyDescriptor>() == null);
            DAPropertyDescriptor instance = (qualifiedName != null) ? new DAPropertyDescriptor(qualifiedName) : null;
            return instance;
        }

        /// <summary>
        /// Delegates to XmlQualifiedNameUtilities.Parse with DefaultNamespace as the namespace
        /// argument. Every string-taking constructor and the QualifiedNameString setter use it, so
        /// all of them interpret strings the same way.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s")]
        public static XmlQualifiedName ParseQualifiedName([NotNull] string s)
        {
            Requires.NotNull(s, "s");
            Contract.Ensures(Contract.Result<XmlQualifiedName>() != null);
            return XmlQualifiedNameUtilities.Parse(s, DefaultNamespace);
        }

        #endregion

        #region Protected extended methods and properties

        /// <summary>
        /// This is false only while an instance is being built. The private and deserialization
        /// constructors assign PropertyId while the field still holds its default null, so the
        /// setter must skip unsubscribing the first time.
        /// </summary>
        [ContractVerification(false)]
        private bool HasPropertyId()
        {
            return _propertyId != null;
        }

        /// <summary>
        /// Follows the ComponentModel ShouldSerialize convention and pairs with ResetQualifiedName.
        /// XmlQualifiedName's != compares Name and Namespace, so a name with an empty Name but a
        /// non-empty namespace still counts as set.
        /// </summary>
        protected bool ShouldSerializeQualifiedName()
        {
            return QualifiedName != DefaultQualifiedName;
        }

        #endregion

        #region Private extended properties

        // ReSharper disable ExceptionNotDocumented

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Supplies the namespace of the PropertyId and QualifiedName elements written by
                // WriteXmlElement and read by ReadXmlElement. Both methods use this one value, so
                // the element names they write and read agree.
                return ObjectUtilities.DataContractStaticNamespace<DAPropertyDescriptor>(this);
            }
        }

        // ReSharper restore ExceptionNotDocumented

        [NotNull]
        private DAPropertyDescriptor Clone()
        {
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            // Goes through the copy constructor and then the private constructor. The clone
            // therefore receives its own DAPropertyId from the setter and its own change
            // subscription. The immutable XmlQualifiedName is shared by reference.
            return new DAPropertyDescriptor(this);
        }

        #endregion
    }



    // ReSharper disable ExceptionNotDocumented

    [Serializable]
    [Description("Contains information necessary to identify an OPC property, such as its Property Id.")]
    [Editor("BriviNex.EasyOpc.Design.DataAccess.DAPropertyDescriptorEditor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [Designable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7838BAB7-D2A5-4860-9B3F-87E4A8298823")]
    [ComDefaultInterface(typeof(_DAPropertyDescriptor))]
    [ComVisible(true)]
    [CLSCompliant(true)]
    [KnownType(typeof(DAPropertyId))]
    [KnownType(typeof(XmlQualifiedName))]
    [Instances(typeof(DAPropertyDescriptor))]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.DAPropertyDescriptorInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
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
    [TypeConverter(typeof(DAPropertyDescriptorConverter))]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    // ReSharper restore ExceptionNotDocumented
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public partial class DAPropertyDescriptor : Info, _DAPropertyDescriptor, ICloneable, INotifyPropertyChanged
    {
        #region Public extended constants

        // ReSharper disable once RedundantExplicitPublicAccessSpecifier
        public const string DefaultAsString = "";
        
        // ParseQualifiedName passes this namespace to the parser. ToString omits it and prints
        // only the local name when QualifiedName is in this namespace.
        public const string DefaultNamespace = "http://opcfoundation.org/DataAccess/";

        // Used by the parameterless constructor and as the default on both the XML write and read
        // side, so a default Property Id round-trips through XML.
        public const DAPropertyIds DefaultPropertyId = DAPropertyIds.None;

        // Matches the string form of DefaultQualifiedName, since XmlQualifiedName.Empty.ToString()
        // is "". The DefaultValue attribute on QualifiedNameString relies on that match.
        public const string DefaultQualifiedNameString = "";

        #endregion

        #region Private extended fields

        // The DAPropertyId owned by this descriptor. It is created inside the setter and watched
        // for PropertyChanged, and it is non-null after construction, as ObjectInvariant states.
        [NotNull] private DAPropertyId _propertyId;

        // Stored as given, with no copy. It is never null after construction, and
        // XmlQualifiedName.Empty stands for "no name".
        [NotNull] private XmlQualifiedName _qualifiedName;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance that specifies no property (see <see cref="IsNull"/>).
        /// </summary>
        public DAPropertyDescriptor()
            : this(new DAPropertyId(DefaultPropertyId), DefaultQualifiedName)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given Property Id, and no qualified name.
        /// </summary>
        public DAPropertyDescriptor([NotNull] DAPropertyId propertyId)
            : this(propertyId, DefaultQualifiedName)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given Property Id, and no qualified name.
        /// </summary>
        public DAPropertyDescriptor(DAPropertyIds propertyIds)
            : this(new DAPropertyId(propertyIds), DefaultQualifiedName)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given numerical Property Id, and no qualified name.
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public DAPropertyDescriptor(long value)
            : this(new DAPropertyId(value), DefaultQualifiedName)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given qualified name (in string form), and no Property Id.
        /// </summary>
        public DAPropertyDescriptor([NotNull] string qualifiedNameString)
            : this(new DAPropertyId(DAPropertyIds.Null), ParseQualifiedName(qualifiedNameString))
        {
        }

        /// <summary>
        /// Initializes a new instance with the given qualified name, and no Property Id.
        /// </summary>
        public DAPropertyDescriptor([NotNull] XmlQualifiedName qualifiedName)
            : this(new DAPropertyId(DAPropertyIds.Null), qualifiedName)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given Property Id and qualified name (in string form).
        /// </summary>
        public DAPropertyDescriptor([NotNull] DAPropertyId propertyId, [NotNull] string qualifiedNameString)
            : this(propertyId, ParseQualifiedName(qualifiedNameString))
        {
        }

        /// <summary>
        /// Initializes a new instance identifying the property of the given property element.
        /// </summary>
        public DAPropertyDescriptor([NotNull] DAPropertyElement propertyElement)
            : this(propertyElement.PropertyId, propertyElement.QualifiedName)
        {
        }

        /// <summary>
        /// Initializes a new instance that is a copy of the given instance.
        /// </summary>
        public DAPropertyDescriptor([NotNull] DAPropertyDescriptor propertyDescriptor)
            : this(propertyDescriptor.PropertyId, propertyDescriptor.QualifiedName)
        {
        }

        /// <summary>
        /// Constructor for use in deserialization.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected DAPropertyDescriptor([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Requires.NotNull(info, "info");

            // The keys must match those written in GetObjectData.
            PropertyId = (DAPropertyId) info.GetValue("PropertyId", typeof(DAPropertyId));
            QualifiedName = (XmlQualifiedName) info.GetValue("QualifiedName", typeof(XmlQualifiedName));
        }

        // Every public constructor funnels here. Because both fields are assigned through their
        // setters, null arguments are rejected and the PropertyId subscription is set up. No
        // handler can be attached yet, so PropertyChanged events raised here reach no one.
        private DAPropertyDescriptor([NotNull] DAPropertyId propertyId, [NotNull] XmlQualifiedName qualifiedName)
        {
            Requires.NotNull(propertyId, "propertyId");
            Requires.NotNull(qualifiedName, "qualifiedName");

            // The PropertyId setter stores a copy of the given Property Id.
            PropertyId = propertyId;
            // Set after PropertyId, although the two setters do not depend on each other.
            QualifiedName = qualifiedName;
        }

        #endregion

        #region _DAPropertyDescriptor explicit members

        // COM callers reach the private Clone through this explicit interface member. It returns
        // the typed descriptor rather than object.
        DAPropertyDescriptor _DAPropertyDescriptor.Clone()
        {
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            return Clone();
        }

        string _DAPropertyDescriptor.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // COM clients get the same text as ToString, which is empty for a null descriptor.
                return ToString();
            }
        }

        string _DAPropertyDescriptor.QualifiedNameString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return QualifiedNameString;
            }
            set
            {
                // A null from COM is turned into "" before it reaches the public setter, so the
                // setter's null check is never hit on this path. ParseQualifiedName then receives
                // "".
                QualifiedNameString = value ?? "";
            }
        }

        // Exposes the runtime type through the COM interface. Without it, the interface's GetType
        // would hide object.GetType.
        Type _DAPropertyDescriptor.GetType()
        {
            return base.GetType();
        }

        #endregion

        #region Public properties

        // The object returned here is the internal copy. Mutating it raises
        // PropertyChanged("PropertyId") on this descriptor through _propertyId_PropertyChanged.
        [DataMember]
        [Description("The Property ID of the OPC property.")]
        [DefaultValue(typeof (DAPropertyId), "")]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAPropertyIdInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof (DAPropertyId))]
        [InvalidValue(null, typeof (ArgumentNullException))]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        public DAPropertyId PropertyId
        {
            get
            {
                Contract.Ensures(Contract.Result<DAPropertyId>() != null);
                Contract.Assert(_propertyId != null);
                return _propertyId;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
            set
            {
                Requires.NotNull(value, "value");
                Contract.Ensures(_propertyId != null);

                // The old reference is captured before the field is overwritten, so the comparison
                // below can decide whether a change notification is needed.
                DAPropertyId originalValue = _propertyId;

                // Stop watching the old value
                if (HasPropertyId())
                    _propertyId.PropertyChanged -= _propertyId_PropertyChanged;
                // Make a copy
                DAPropertyId newVal = new DAPropertyId(value);
                // Store the value
                _propertyId = newVal;
                // Watch the new value
                _propertyId.PropertyChanged += _propertyId_PropertyChanged;

                // Make sure that property changed is fired to trigger dependent validation
                if (_propertyId != originalValue)
                {
                    // This is reached only when the DAPropertyId inequality operator reports a
                    // difference. On the first assignment during construction, originalValue is
                    // null.
                    OnPropertyChanged("PropertyId");
                }
            }
        }

        [DataMember]
        [Description("The qualified name for this property (used with OPC XML-DA).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotNull]
        [InvalidValue(null, typeof (ArgumentNullException))]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        public XmlQualifiedName QualifiedName
        {
            get
            {
                Contract.Ensures(Contract.Result<XmlQualifiedName>() != null);
                Contract.Assert(_qualifiedName != null);
                return _qualifiedName;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
            set
            {
                Requires.NotNull(value, "value");
                Contract.Ensures(_qualifiedName != null);

                // Captured so that assigning an equal name raises no event. XmlQualifiedName's !=
                // compares Name and Namespace, not references.
                XmlQualifiedName originalValue = _qualifiedName;

                _qualifiedName = value;

                // Make sure that property changed is fired to trigger dependent validation
                if (_qualifiedName != originalValue)
                {
                    // Raised through the same OnPropertyChanged path that QualifiedNameString and
                    // ResetQualifiedName also reach, since both assign through this setter.
                    OnPropertyChanged("QualifiedName");
                }
            }
        }

        [NotNull]
        [DefaultValue(DefaultQualifiedNameString)]
        [Description("The string form of the qualified name for this property (used with OPC XML-DA).")]
        [InvalidValue(null, typeof (ArgumentNullException))]
        [PropertyBehavior(false)]
        [RefreshProperties(RefreshProperties.All)]
        [XmlIgnore]
        public string QualifiedNameString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // XmlQualifiedName.ToString gives "namespace:name" when the namespace is non-empty
                // and the bare name otherwise. For example, namespace "urn:x" and name "Foo" give
                // "urn:x:Foo".
                string value = QualifiedName.ToString();
                return value;
            }
            set
            {
                Requires.NotNull(value, "value");

                // Assigns through QualifiedName, so the null check and the change notification
                // there apply.
                QualifiedName = ParseQualifiedName(value);
            }
        }

        [Description("Determines whether the property descriptor is null, i.e. specifies neither property ID.")]
        [DefaultValue(true)]
        [XmlIgnore]
        public bool IsNull
        {
            get
            {
                // Both parts must be empty: a descriptor with only a qualified name, or only a
                // Property Id other than None, is not null. XmlQualifiedName.IsEmpty is true only
                // when Name and Namespace are both empty.
                return (_propertyId == DAPropertyIds.None) && _qualifiedName.IsEmpty;
            }
        }

        #endregion

        #region Public notifications

        // ReSharper disable once ExplicitCallerInfoArgument
        [Browsable(false)]
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public object methods

        // This requires the exact same runtime type, so an instance of a derived type never equals
        // a base instance even with the same values. Null gives false.
        public override bool Equals(object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            // The cast cannot fail after the type check. It selects the protected overload that
            // compares the two properties.
            return Equals((DAPropertyDescriptor) obj);
        }

        public override int GetHashCode()
        {
            // Combines the hashes of the same two values that Equals compares, so equal
            // descriptors hash alike. Since both values are settable, the hash changes whenever
            // either property is set, and XOR with 0 leaves it unchanged.
            return (PropertyId.GetHashCode() ^ QualifiedName.GetHashCode() ^ 0);
        }

        /// <summary>
        /// Generates the argument string of this property descriptor.
        /// </summary>
        /// <returns>The argument string, consisting of comma-separated arguments.
        /// </returns>
        [NotNull]
        public string MakeArgumentString(bool informativeOnly)
        {
            // Worked example: with a non-null PropertyId and QualifiedName "urn:x:Foo",
            // informativeOnly false gives "PropertyId=<id>,QualifiedName=urn:x:Foo". With
            // informativeOnly true the result is just "PropertyId=<id>". When both are empty, the
            // result is "".
            Contract.Ensures(Contract.Result<string>() != null);

            // argument string is composed of pairs of an argument name and argument value
            List<string> argumentElements = new List<string>();

            // The Property Id is left out whenever DAPropertyId reports IsNull. It is formatted
            // with DAPropertyId's own ToString under the invariant culture.
            if (!PropertyId.IsNull)
                argumentElements.Add(string.Format(CultureInfo.InvariantCulture, "PropertyId={0}", PropertyId));

            if (!QualifiedName.IsEmpty)
            {
                // In informative mode, the qualified name is added only when there is no Property
                // Id. This keeps the string short when the numeric id already identifies the
                // property.
                if ((!informativeOnly || PropertyId.IsNull))
                    argumentElements.Add(string.Format(CultureInfo.InvariantCulture, "QualifiedName={0}", QualifiedName));
            }

            // string.Join over an empty list yields "", so a null descriptor produces an empty
            // argument string rather than null.
            string result = string.Join(",", argumentElements);
            return result;
        }

        // Chooses one representation in priority order: empty for IsNull, then the numeric
        // Property Id, then the qualified name.
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            string result;
            if (IsNull)
                result = string.Empty;
            else if (!PropertyId.IsNull)
            {
                // The numeric value is formatted with the invariant culture, so a Property Id of 5
                // always prints "5" in any locale, and the qualified name is ignored.
                result = PropertyId.NumericalValue.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Names in DefaultNamespace print as the bare local name, for example "dataType".
                // Names in any other namespace print in XmlQualifiedName form, for example
                // "urn:x:Foo".
                if (QualifiedName.Namespace != DefaultNamespace)
                    result = QualifiedName.ToString();
                else
                    result = QualifiedName.Name ?? "";
            }
            return result;
        }

        #endregion

        #region Public methods

        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            // Returns the same deep-enough copy as the private Clone. The caller gets it typed as
            // object.
            object result = Clone();
            return result;
        }

        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This line serves static checking only. The runtime null check follows on the next
            // line.
            Contract.Requires(info != null); // For CodeContracts static checking

            NoContract.RequiresNotNull((object)info, "info");

            // The base class writes its own data first, and the two values below are then added as
            // boxed objects. These key names must stay in step with the deserialization
            // constructor.
            base.GetObjectData(info, context);

            //Property: PropertyId
            info.AddValue("PropertyId", (object)PropertyId);
            //Property: QualifiedName
            info.AddValue("QualifiedName", (object)QualifiedName);
        }

        #endregion

        #region Public methods

        // Compares PropertyId with DAPropertyId's == and QualifiedName by Name and Namespace. The
        // public Equals(object) has already checked the type.
        [ContractVerification(false)]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        protected bool Equals(
            [NotNull] DAPropertyDescriptor propertyDescriptor)
        {
            Requires.NotNull(propertyDescriptor, "propertyDescriptor");

            return ((propertyDescriptor.PropertyId == PropertyId) &&
                    (propertyDescriptor.QualifiedName == QualifiedName));
        }

        // The null-conditional invoke reads the delegate once, so nothing is raised when there are
        // no subscribers. Every property change in this class is reported through this method.
        protected void OnPropertyChanged([NotNull] string propertyName)
        {
            Requires.NotNull(propertyName, "propertyName");
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Requires.NotNull(reader, "reader");

            NoContract.RequiresNotNull((object)reader, "reader");

            // The base elements are read first, and the two values follow in the same order that
            // WriteXmlElement writes them. The defaults passed here are the ones the writer uses,
            // so omitted values read back correctly.
            base.ReadXmlElement(reader);

            // Assigning through the setters replaces the watched DAPropertyId and raises change
            // events where the values differ.
            PropertyId = reader.DeserializeWithDefault<DAPropertyId>("PropertyId", XmlNs, DefaultPropertyId);
            QualifiedName = reader.DeserializeWithDefault<XmlQualifiedName>("QualifiedName", XmlNs,
                DefaultQualifiedName);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Requires.NotNull(writer, "writer");

            NoContract.RequiresNotNull((object)writer, "writer");

            base.WriteXmlElement(writer);

            // Passes DefaultPropertyId and DefaultQualifiedName as the defaults, which matches
            // ReadXmlElement. If either side changes, the other must change with it for
            // round-trips to hold.
            writer.SerializeWithDefault<DAPropertyId>("PropertyId", XmlNs, PropertyId, DefaultPropertyId);
            writer.SerializeWithDefault<XmlQualifiedName>("QualifiedName", XmlNs, QualifiedName,
                DefaultQualifiedName);
        }

        #endregion

        #region Must be in the class

        // Pairs with ShouldSerializeQualifiedName under the ComponentModel Reset convention.
        // Assigning through the setter raises QualifiedName only if the name was not already
        // empty.
        protected void ResetQualifiedName()
        {
            QualifiedName = DefaultQualifiedName;
        }

        #endregion

        #region Notification handlers

        // Any change inside the owned DAPropertyId is reported as a "PropertyId" change, whichever
        // inner property changed. The setter attaches this handler to the current copy and
        // detaches it from the old one.
        private void _propertyId_PropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
        {
            Requires.NotNull(sender, "sender");
            Requires.NotNull(propertyChangedEventArgs, "propertyChangedEventArgs");
            OnPropertyChanged("PropertyId");
        }

        #endregion

        #region Invariants

        // States that both fields are non-null after construction. Both setters enforce this with
        // Requires.NotNull before they assign.
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(_propertyId != null);
            Contract.Invariant(_qualifiedName != null);
        }

        #endregion
    }
}
