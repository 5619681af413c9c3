/*
 * Holds one event attribute's ID, data type and description, and checks each value as it is set:
 * AEUtilities rules apply to the ID and the data type, and null is rejected for the description
 * and the data type. The public constructor, the deserialization constructor and ReadXmlElement
 * all build state through these same properties or fields, so every entry path applies the same
 * checks. Equality, hashing and the == and != operators compare the three values. The values are
 * also written out by GetObjectData and WriteXmlElement, and are exposed to COM through the
 * _AEAttributeElement members, which map the 64-bit ID onto a 32-bit int.
 */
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
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    /// <summary>
    /// Contains information gathered about an OPC event attribute.
    /// </summary>
    /// <seealso cref="AEAttributeElementCollection"/>
    [Serializable]
    [DesignableAttribute]
    [InstancesAttribute("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AEAttributeElementInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [TesterAttribute("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Description("Contains information gathered about an OPC event attribute.")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AEAttributeElement))]
    [ComVisible(true)]
    [Guid("AFADB476-2FB2-42D5-9493-D56F8C9B8AEF")]
    [CLSCompliant(true)]
    [KnownType(typeof(VarType))]
    public sealed partial class AEAttributeElement : Info, ICloneable, _AEAttributeElement
    {
        /// <summary>
        /// Default value for the <see cref="AttributeId"/> property.
        /// </summary>
        public const long DefaultAttributeId = 0;

        /// <summary>
        /// Default value for the <see cref="Description"/> property.
        /// </summary>
        public const string DefaultDescription = "";

        // Backing value for DataType; in this class it is only assigned through the DataType
        // setter, so null or an invalid type is rejected before it is stored.
        private VarType _dataType;

        // Backing value for AttributeId; ObjectInvariant requires it to pass
        // AEUtilities.IsValidAttributeId at all times.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _attributeId;

        // Backing value for Description; the constructors assign it directly, but only after their
        // own null checks, so it is never null.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _description;

        /// <summary>
        /// Returns default value for the <see cref="DataType"/> property.
        /// </summary>
        [NotNull]
        public static VarType DefaultDataType => (VarType) VarTypes.Empty;

        /// <summary>
        /// Implements the == (equality) operator.
        /// See <see cref="object.Equals(object)"/> for semantics description.
        /// </summary>
        public static bool operator ==([CanBeNull] AEAttributeElement left, [CanBeNull] AEAttributeElement right)
        {
            // Covers the same instance and also the case where both sides are null.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            // At this point exactly one side can be null, and that side is never equal to the
            // other; the object casts keep the comparison from calling this operator again.
            if (((object) left == null) || ((object) right == null))
            {
                return false;
            }

            // Inside the class the private Equals(AEAttributeElement) overload is the better
            // match, so this compares the three values directly and skips the type check.
            return left.Equals(right);
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// See <see cref="object.Equals(object)"/> for semantics description.
        /// </summary>
        public static bool operator !=([CanBeNull] AEAttributeElement left, [CanBeNull] AEAttributeElement right)
        {
            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (ReferenceEquals(left, right))
            {
                // The same reference, including two nulls, is never unequal; this shortcut runs
                // before the == operator is called.
                return false;
            }

            // Negating == reuses its null handling, so one null side gives true here.
            return !(left == right);
        }

        /// <summary>
        /// Implicit conversion operator from <see cref="AEAttributeElement"/>
        /// to <b>string</b>.
        /// </summary>
        [CanBeNull]
        public static implicit operator string([CanBeNull] AEAttributeElement attributeElement)
        {
            // A null element converts to a null string instead of throwing on the ToString call.
            if (attributeElement == null)
            {
                return null;
            }

            // The conversion gives the same text as ToString, so the data type is not part of the
            // string.
            return attributeElement.ToString();
        }

        /// <summary>
        /// Initializes a new instance with the given attribute ID, data type and description.
        /// </summary>
        /// <param name="attributeId">The attribute ID.</param>
        /// <param name="dataType">The data type of the event attribute.</param>
        /// <param name="description">The text name or description for the event attribute.</param>
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        public AEAttributeElement(long attributeId, [NotNull] VarType dataType, [NotNull] string description)
        {
            // The null check comes before the validity check, so AEUtilities.IsValidDataType never
            // receives null.
            Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
            Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidDataType(dataType), "dataType");
            Contract.Requires<ArgumentNullException>(description != null, "description");

            // The ID goes through the property setter so its range check runs; the description is
            // written to the field because its null check already ran above.
            AttributeId = attributeId;
            _description = description;
            // The data type also goes through its setter, which repeats both the null check and
            // the validity check.
            DataType = dataType;
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        private AEAttributeElement([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key names read here must match those written by GetObjectData, or a binary round
            // trip fails.
            Contract.Requires<ArgumentNullException>(info != null, "info");

            // The ID goes through the setter, so an out-of-range value in the stream throws during
            // deserialization.
            AttributeId = info.GetInt64("AttributeId");
            _description = info.GetStringNotNull("Description");
            // The data type is read as a VarType object and passed through the setter, so an
            // invalid type in the stream is rejected.
            DataType = info.GetObjectNotNull<VarType>("DataType");
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            // This null check runs before the base class writes anything into info.
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, "info");

            // The base class stores its own data first; the three keys then go next to it under
            // the names the deserialization constructor reads back.
            base.GetObjectData(info, context);
            info.AddValue("AttributeId", AttributeId);
            info.AddValue("Description", Description);
            info.AddValue("DataType", DataType);
        }

        /// <summary>
        /// Attribute ID.
        /// </summary>
        [DefaultValue(DefaultAttributeId)]
        [Description("Attribute ID.")]
        [InvalidValue(long.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-2000, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(4294967296L, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(long.MaxValue, typeof(ArgumentOutOfRangeException))]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [ValidValue(0L)]
        [ValidValue(1L)]
        [ValidValue(1000L)]
        [ValidValue(99999999L)]
        [ValidValue(4294967294L)]
        [ValidValue(4294967295L)]
        public long AttributeId
        {
            get
            {
                long result = _attributeId;
                // This restates the invariant as a postcondition. Because every write passes
                // through the setter or the checked constructors, the getter can promise a valid
                // ID.
                Contract.Ensures(AEUtilities.IsValidAttributeId(result));
                return result;
            }
            set
            {
                // The property's test attributes list 0, 1000 and 4294967295 as accepted and -1
                // and 4294967296 as rejected, so the allowed range is checked here rather than by
                // the long type.
                Contract.Requires<ArgumentOutOfRangeException>(AEUtilities.IsValidAttributeId(value), "value");
                _attributeId = value;
            }
        }

        /// <summary>
        /// Text name or description for the event attribute.
        /// </summary>
        [DefaultValue(DefaultDescription)]
        [Description("Text name or description for the event attribute.")]
        [InvalidValue((string) null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues(typeof(string))]
        [ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Description
        {
            get
            {
                string result = _description;
                Contract.Ensures(result != null);
                return result;
            }
            set
            {
                // Null is refused with ArgumentNullException; any non-null string is accepted.
                Contract.Requires<ArgumentNullException>(value != null, "value");
                _description = value;
            }
        }

        /// <summary>
        /// Data type of the event attribute (a VARTYPE).
        /// </summary>
        [Description("Data type of the event attribute (a VARTYPE).")]
        [InvalidValue((string) null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [RefreshProperties(RefreshProperties.All)]
        [ValidValues("BriviNex.BaseLibFactory.ComInterop.VarTypeInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public VarType DataType
        {
            get
            {
                VarType result = _dataType;
                Contract.Ensures((object) result != null);
                // Callers can rely on getting a non-null type that AEUtilities accepts.
                Contract.Ensures(AEUtilities.IsValidDataType(result));
                return result;
            }
            set
            {
                Contract.Requires<ArgumentNullException>((object) value != null, "value");
                // An invalid type here raises ArgumentException, whereas the public constructor
                // reports the same check as ArgumentOutOfRangeException before this setter is ever
                // reached.
                Contract.Requires<ArgumentException>(AEUtilities.IsValidDataType(value));
                _dataType = value;
            }
        }

        /// <summary>
        /// Compares for equality with another object.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        public override bool Equals(object obj)
        {
            // Exact runtime type match is required, so objects of any other type compare unequal.
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }
            var other = (AEAttributeElement) obj;
            // The cast is safe after the type check above; the field comparison itself is done by
            // the private overload.
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash XORs the hashes of the same three values that Equals compares; the trailing
            // XOR with 0 does not change the result.
            int result =
                AttributeId.GetHashCode() ^
                Description.GetHashCode() ^
                DataType.GetHashCode() ^
                0;
            return result;
        }

        /// <summary>
        /// Returns a string representing this instance.
        /// </summary>
        [NotNull]
        // ReSharper disable once RedundantNameQualifier
        public override string ToString()
        {
            // The ID is printed twice, first in decimal and then as eight hex digits. For example,
            // ID 1000 with description Speed gives 1000 (0x000003E8), "Speed" in quotes; the
            // current culture formats the decimal part.
            string result = string.Format(
                CultureInfo.CurrentCulture,
                "{0} (0x{0:X8}), \"{1}\"",
                AttributeId, Description);
            Contract.Ensures(result != null);
            Contract.Ensures(result != null);
            return result;
        }

        #region ICloneable Members

        /// <summary>
        /// Supports cloning, which creates a new instance of a class
        /// with the same value as an existing instance.
        /// </summary>
        object ICloneable.Clone()
        {
            // The public interface returns the result of the private typed Clone, which copies
            // through the constructor that takes an element.
            object result = Clone();
            Contract.Ensures(result != null);
            return result;
        }

        #endregion

        #region _AEAttributeElement Members

        // COM clients get the same text as ToString.
        string _AEAttributeElement.DisplayString
        {
            get
            {
                string result = ToString();
                return result;
            }
        }

        /// <summary>
        /// See the similar property in <see cref="AEAttributeElement"/> for description.
        /// </summary>
        [Description("Attribute ID.")]
        int _AEAttributeElement.AttributeId
        {
            // ReSharper disable once RedundantCast
            get
            {
                // In an unchecked context, IDs above int.MaxValue wrap to negative values. For
                // example, 4294967295 comes out as -1.
                int result = (int) AttributeId;
                return result;
            }
            // Going through uint reverses the getter's wrap. For example, -1 becomes 4294967295
            // and is then widened to long, so COM clients can still reach the full 32-bit unsigned
            // range.
            set { AttributeId = (uint) value; }
        }

        /// <summary>
        /// See the similar property in <see cref="AEAttributeElement"/> for description.
        /// </summary>
        string _AEAttributeElement.Description
        {
            get
            {
                string result = Description;
                Contract.Ensures(result != null);
                return result;
            }
            // A null from COM is replaced by DefaultDescription instead of failing the setter's
            // null precondition.
            set { Description = value ?? DefaultDescription; }
        }

        /// <summary>
        /// See the similar property in <see cref="AEAttributeElement"/> for description.
        /// </summary>
        Type _AEAttributeElement.GetType()
        {
            // This gives COM clients the runtime type; object.GetType is not virtual, so the
            // result is AEAttributeElement.
            Type result = base.GetType();
            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads XML for type-specific content. Counterpart to the <see cref="IXmlSerializable.ReadXml"/> method.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void ReadXmlElement([NotNull] XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");

            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");

            // The reader consumes elements in sequence, so the base content and then AttributeId,
            // Description and DataType must be read in the same order WriteXmlElement writes them.
            base.ReadXmlElement(reader);
            // Each read passes the same default constant that WriteXmlElement uses for that
            // element, so changing one side means changing the other. Values go through the
            // setters, so an invalid value in the XML throws.
            AttributeId = reader.ReadElementContentAsLongWithDefault("AttributeId", XmlNs, DefaultAttributeId);
            Description = reader.ReadElementContentAsStringWithDefault("Description", XmlNs, DefaultDescription);
            // The data type read from the XML goes through the DataType setter, so null or an
            // invalid type is rejected here too.
            DataType = reader.DeserializeWithDefault("DataType", XmlNs, DefaultDataType);
        }

        /// <summary>
        /// Serializes the type-specific data to XML. Counterpart to the <see cref="IXmlSerializable.WriteXml"/> method.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        protected override void WriteXmlElement([NotNull] XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");

            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");

            // The base class writes first; the element order that follows is the one
            // ReadXmlElement expects.
            base.WriteXmlElement(writer);
            writer.WriteElementStringAsLongWithDefault("AttributeId", XmlNs, AttributeId, DefaultAttributeId);
            writer.WriteElementStringWithDefault("Description", XmlNs, Description, DefaultDescription);
            writer.SerializeWithDefault("DataType", XmlNs, DataType, DefaultDataType);
        }

        /// <preliminary/>
        [NotNull]
        private string XmlNs
        {
            get
            {
                // Both reading and writing use this namespace for the three elements, so the two
                // stay consistent.
                string result = ObjectUtilities.DataContractStaticNamespace<AEAttributeElement>(this);
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Creates a new <see cref="AEAttributeElement"/> which is a copy of itself.
        /// </summary>
        [NotNull]
        private AEAttributeElement Clone()
        {
            // The copy is built by the constructor that takes an existing element, and the
            // returned instance is a separate object.
            var result = new AEAttributeElement(this);

            Contract.Ensures(result != null);

            return result;
        }

        /// <summary>
        /// Compares for equality with another element instance.
        /// </summary>
        private bool Equals([NotNull] AEAttributeElement other)
        {
            Contract.Requires<ArgumentNullException>((object) other != null, "other");

            // All three values must match. Description uses string equality and DataType uses the
            // VarType == operator.
            return
                (other.AttributeId == AttributeId) &&
                (other.Description == Description) &&
                (other.DataType == DataType);
        }

        // ReSharper disable UnusedMember.Local

        /// <summary>
        /// Resets <see cref="DataType"/> to default value.
        /// </summary>
        private void ResetDataType() { DataType = DefaultDataType; }

        /// <summary>
        /// Returns whether the value of the <see cref="DataType"/> property is different from
        /// its default value.
        /// </summary>
        private bool ShouldSerializeDataType() { bool result = DataType != DefaultDataType; return result; }

        // ReSharper restore UnusedMember.Local

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Together with the getter postconditions, these invariants describe the state that
            // the setters and constructors maintain.
            Contract.Invariant(AEUtilities.IsValidAttributeId(_attributeId));
            Contract.Invariant(_description != null);
        }

        #endregion
    }
}
