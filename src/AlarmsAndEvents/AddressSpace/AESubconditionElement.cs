namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    #region Using Directives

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
    using BaseLib;
    using BaseLib.Annotations;
    using BaseLib.Diagnostics.Contracts;
    using BaseLib.Extensions;
    using BaseLib.Runtime.Serialization.Extensions;
    using BaseLib.Utilities;
    using BaseLib.Xml;
    using BaseLib.Testing;
    using JetBrains.Annotations;

    #endregion


    /// <summary>
    /// This type contains details about a sub-condition in a condition class in an OPC A&amp;E server.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_AESubconditionElement))]
    [ComVisible(true)]
    [Description("Contains information about an OPC event subcondition.")]
    [DesignableAttribute]
    [Guid("3879AF0A-4D69-497A-9CF5-FA192B166AA1")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AESubconditionElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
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
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed partial class AESubconditionElement : Info, _AESubconditionElement, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Creates and initializes the instance.
        /// </summary>
        public AESubconditionElement()
            : this("", "", DefaultSeverity, "")
        {
        }


        /// <summary>
        /// Creates and initializes the instance.
        /// </summary>
        public AESubconditionElement([NotNull] string name, [NotNull] string definition, int severity, [NotNull] string description)
        {
            // Null strings throw, but empty strings are accepted. The default constructor relies
            // on this: it passes "" for every text and 0 for severity.
            Contract.Requires<ArgumentNullException>(name != null, nameof(name));
            Contract.Requires<ArgumentNullException>(definition != null, nameof(definition));
            Contract.Requires<ArgumentNullException>(description != null, nameof(description));

            _definition = definition;
            _description = description;
            _name = name;

            // Severity goes through the property so the range check applies here too. Going by the
            // ValidValue and InvalidValue attributes, 0 to 1000 is accepted and -1 or 1001 is not.
            // The string fields are assigned directly because the preconditions above have already
            // rejected null.
            Severity = severity;
        }
        #endregion


        #region De-serializing Constructor

        /// <summary>
        /// De-serializes the instance from the provided serialization info and context.
        /// </summary>
        /// <param name="info">Serialization info. See <see cref="ISerializable"/> for details.</param>
        /// <param name="context">Serialization context. See <see cref="ISerializable"/> for details.</param>
        private AESubconditionElement([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These key names must match those written in GetObjectData, or reading fails for data
            // written by it.
            Contract.Requires<ArgumentNullException>(info != null, nameof(info));

            _name = info.GetStringNotNull("Name");
            _definition = info.GetStringNotNull("Definition");
            // Severity is set through the property, so a stored value outside the accepted range
            // throws during deserialization instead of producing an invalid instance.
            Severity = info.GetInt32("Severity");
            _description = info.GetStringNotNull("Description");
        }
        #endregion


        #region Default Constants

        /// <summary>
        /// A default value for the <see cref="Definition"/> property.
        /// </summary>
        public const string DefaultDefinition = "";

        /// <summary>
        /// A default value for the <see cref="Description"/> property.
        /// </summary>
        public const string DefaultDescription = "";

        /// <summary>
        /// A default value for the <see cref="Name"/> property.
        /// </summary>
        public const string DefaultName = "";

        /// <summary>
        /// A default value for the <see cref="Severity"/> property.
        /// </summary>
        public const int DefaultSeverity = 0;

        #endregion


        #region Equality Operators

        /// <summary>
        /// Determines whether two specified <see cref="AESubconditionElement"/> instances have the same value.
        /// </summary>
        /// <param name="subconditionElement1">The first instance.</param>
        /// <param name="subconditionElement2">The second instance.</param>
        /// <returns>True if the value of arg1 is the same as the value of arg2; otherwise false.</returns>
        public static bool operator ==([CanBeNull] AESubconditionElement subconditionElement1, [CanBeNull] AESubconditionElement subconditionElement2)
        {
            // Also covers both sides being null, which counts as equal.
            if (ReferenceEquals(subconditionElement1, subconditionElement2))
            {
                return true;
            }

            // The casts to object keep this comparison from calling this operator again and
            // recursing without end.
            if ((object)subconditionElement1 == null || (object)subconditionElement2 == null)
            {
                return false;
            }

            return subconditionElement1.Equals(subconditionElement2);
        }


        /// <summary>
        /// Determines whether two specified <see cref="AESubconditionElement"/> instances have different values.
        /// </summary>
        /// <param name="subconditionElement1">The first instance.</param>
        /// <param name="subconditionElement2">The second instance.</param>
        /// <returns>True if the value of arg1 is different from the value of arg2; otherwise false.</returns>
        public static bool operator !=([CanBeNull] AESubconditionElement subconditionElement1, [CanBeNull] AESubconditionElement subconditionElement2)
        {
            // Defined through == so the two operators can never disagree.
            return !(subconditionElement1 == subconditionElement2);
        }

        #endregion


        #region Cast Operator(s)

        /// <summary>
        /// Defines an implicit conversion of a <see cref="AESubconditionElement"/> to a <see cref="String"/>.
        /// </summary>
        /// <param name="subconditionElement">The <see cref="AESubconditionElement"/> to be converted.</param>
        /// <returns>
        /// A conversion <see cref="string"/> value that can be used for identification of the element.
        /// </returns>
        /// <remarks>
        /// Currently, this method simply calls <see cref="ToString()"/>.
        /// </remarks>
        [CanBeNull]
        public static implicit operator string([CanBeNull] AESubconditionElement subconditionElement)
        {
            // A null element converts to null, not "". An element with an empty name converts to
            // "" through ToString.
            return subconditionElement == null ? null : subconditionElement.ToString();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// The name assigned to the sub-condition, e.g. "HighAlarm" for a sub-condition of "LevelAlarm".
        /// </summary>
        [DefaultValue("")]
        [Description("The name assigned to the sub-condition, e.g. \"HighAlarm\" for a sub-condition of \"LevelAlarm\".")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehaviorAttribute(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_HighAlarm")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId="CheckSpelling_LevelAlarm")]
        [ValidValues(typeof(string))]
        [ValidValues(
            "BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _name;
            }
            set
            {
                // Null is rejected here. The COM-facing setter maps null to "" before it gets
                // here.
                Contract.Requires<ArgumentNullException>(value != null, nameof(value));

                _name = value;
            }
        }


        /// <summary>
        /// An expression which defines the sub-state represented by the sub-condition.
        /// </summary>
        [DefaultValue("")]
        [Description("An expression which defines the sub-state represented by the sub-condition.")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehaviorAttribute(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(string))]
        [ValidValues(
            "BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Definition
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _definition;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, nameof(value));

                _definition = value;
            }
        }


        /// <summary>
        /// The severity of any event notifications generated on behalf of this sub-condition.
        /// </summary>
        [DefaultValue(DefaultSeverity)]
        [Description("The severity of any event notifications generated on behalf of this sub-condition.")]
        [InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-222222, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(1001, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(333333333, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(int.MaxValue, typeof(ArgumentOutOfRangeException))]
        [PropertyBehaviorAttribute(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2)]
        [ValidValue(500)]
        [ValidValue(999)]
        [ValidValue(1000)]
        public int Severity
        {
            get
            {
                Contract.Ensures(AEUtilities.IsValidEventSeverity(Contract.Result<int>(), allowZero:true));
                return _severity;
            }
            set
            {
                // allowZero permits 0, which is the default severity, so a freshly built instance
                // satisfies this check.
                Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidEventSeverity(value, allowZero:true));

                _severity = value;
            }
        }


        /// <summary>
        /// The text string to be included in any event notification generated on behalf of this sub-condition.
        /// </summary>
        [DefaultValue("")]
        [Description("The text string to be included in any event notification generated on behalf of this sub-condition.")]
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehaviorAttribute(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(string))]
        [ValidValues(
            "BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Description
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _description;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, nameof(value));

                _description = value;
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Checks if the specified object is the same as the current object.
        /// </summary>
        /// <param name="obj">Argument to test.</param>
        /// <returns>True if the argument is the same as the current object, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Compares exact runtime types, so an instance of any other type is never equal, even
            // if it converts to the same string.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            AESubconditionElement op = (AESubconditionElement)obj;
            return Equals(op);
        }


        /// <summary>
        /// Returns a hash code for the object.
        /// </summary>
        /// <returns>A hash code for the object.</returns>
        public override int GetHashCode()
        {
            // Built from the same four properties that Equals compares, so equal instances hash
            // alike. The properties are mutable, so an instance must not be changed while it is a
            // key in a hash-based container. The trailing ^ 0 does not change the result.
            return
                Name.GetHashCode() ^
                Definition.GetHashCode() ^
                Severity.GetHashCode() ^
                Description.GetHashCode() ^
                0;
        }


        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>A <see cref="String"/> representation of the object.</returns>
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            // An element without a name shows as "" whatever its description. Otherwise, Name
            // "HighAlarm" with Description "Level high" gives: HighAlarm, "Level high"
            if (Name.IsEmpty())
            {
                return "";
            }

            return
                String.Format(
                    CultureInfo.CurrentCulture,
                    "{0}, \"{1}\"",
                    Name,
                    Description);
        }
        #endregion


        #region ICloneable Members

        // Explicit so that the public surface has no object-returning Clone. The copy is made by
        // the private Clone below.
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            object result = Clone();
            return result;
        }
        #endregion


        #region Implementation of ISerializable

        /// <summary>
        /// Populates a <see cref="SerializationInfo" /> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext" />) for this serialization.</param>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0"), SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is added first, then the four fields under the key names that the
            // deserializing constructor reads.
            NoContract.RequiresNotNull(info, nameof(info));
            base.GetObjectData(info, context);
            info.AddValue("Name", Name);
            info.AddValue("Definition", Definition);
            info.AddValue("Severity", Severity);
            info.AddValue("Description", Description);
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Creates a clone of the instance.
        /// </summary>
        /// <returns>
        /// A clone of the instance.
        /// </returns>
        [NotNull]
        private AESubconditionElement Clone()
        {
            Contract.Ensures(Contract.Result<AESubconditionElement>() != null);
            // Returns a new instance, so later changes to the clone do not touch this one and vice
            // versa.
            AESubconditionElement result = new AESubconditionElement(this);
            return result;
        }


        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        private bool Equals([NotNull] AESubconditionElement other)
        {
            // String == is an ordinal, case-sensitive comparison, so "HighAlarm" and "highalarm"
            // are different names.
            Contract.Requires<ArgumentNullException>((object)other != null, nameof(other));

            return
                other.Name == Name &&
                other.Definition == Definition &&
                other.Severity == Severity &&
                other.Description == Description;
        }
        #endregion


        #region Interface Implementations

        #region _AESubconditionElement

        /// <summary>
        ///  Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        string _AESubconditionElement.DisplayString
        {
            get
            {
                // Same text as ToString, so COM clients see "" for an element without a name.
                string result = ToString();
                return result;
            }
        }


        /// <summary>
        /// An expression which defines the sub-state represented by the sub-condition.
        /// </summary>
        string _AESubconditionElement.Definition
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = Definition;
                return result;
            }
            set
            {
                // COM clients may pass null. It is turned into the default "" instead of reaching
                // the throwing setter.
                Definition = value ?? DefaultDefinition;
            }
        }


        /// <summary>
        /// The text string to be included in any event notification generated on behalf of this sub-condition.
        /// </summary>
        string _AESubconditionElement.Description
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = Description;
                return result;
            }
            set
            {
                // Null from COM becomes "" for the same reason as in Definition.
                Description = value ?? DefaultDescription;
            }
        }


        /// <summary>
        /// The name assigned to the sub-condition, e.g. "HighAlarm" for a sub-condition of "LevelAlarm".
        /// </summary>
        string _AESubconditionElement.Name
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                string result = Name;
                return result;
            }
            set
            {
                // Null from COM becomes "", which is also the collection key for an unnamed
                // element.
                Name = value ?? DefaultName;
            }
        }


        /// <summary>
        /// Gets the <see cref="Type" /> of the current instance.
        /// </summary>
        /// <returns>
        /// The exact runtime type of the current instance.
        /// </returns>
        Type _AESubconditionElement.GetType()
        {
            Type result = base.GetType();
            return result;
        }

        #endregion
        #endregion
        #region Utilities

        /// <summary>
        /// Reads the specified element from the Xml reader.
        /// </summary>
        /// <param name="reader">The Xml reader to use for the operation.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            NoContract.RequiresNotNull(reader, "reader");

            // The base elements are read first, matching the order in WriteXmlElement. XmlReader
            // is forward-only, so the four elements below must stay in the same order as they are
            // written.
            base.ReadXmlElement(reader);

            Name = reader.ReadElementContentAsStringWithDefault("Name", XmlNs, DefaultName);
            Definition = reader.ReadElementContentAsStringWithDefault("Definition", XmlNs, DefaultDefinition);
            // Goes through the property, so a severity outside the accepted range in the XML
            // throws.
            Severity = reader.ReadElementContentAsIntWithDefault("Severity", XmlNs, DefaultSeverity);
            Description = reader.ReadElementContentAsStringWithDefault("Description", XmlNs, DefaultDescription);
        }


        /// <summary>
        /// Writes the specified element using the specified Xml writer.
        /// </summary>
        /// <param name="writer">The Xml writer to use for the operation.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0"), SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            NoContract.RequiresNotNull(writer, "writer");

            base.WriteXmlElement(writer);

            // Each call gets the same default that ReadXmlElement uses for that element, and the
            // order must match the read order.
            writer.WriteElementStringWithDefault("Name", XmlNs, Name, DefaultName);
            writer.WriteElementStringWithDefault("Definition", XmlNs, Definition, DefaultDefinition);
            writer.WriteElementStringAsIntWithDefault("Severity", XmlNs, Severity, DefaultSeverity);
            writer.WriteElementStringWithDefault("Description", XmlNs, Description, DefaultDescription);
        }


        /// <summary>
        /// The XML namespace.
        /// </summary>
        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The same namespace as the type's data contract, so XML and data contract output
                // agree on it.
                string result = ObjectUtilities.DataContractStaticNamespace(this);
                return result;
            }
        }
        #endregion
        #region Contracts

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Every path that sets these fields checks for null first or substitutes "". Severity
            // is left out because its default of 0 is itself valid.
            Contract.Invariant(_definition != null);
            Contract.Invariant(_description != null);
            Contract.Invariant(_name != null);
        }
        #endregion
        #region Field Declarations

        private int _severity;
        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _definition;
        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _description;
        [NotNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        #endregion
    }
}
