using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Facets;
using BriviNex.BaseLib.Runtime.Serialization;
using BriviNex.BaseLib.Runtime.Serialization.Extensions;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Contains information gathered about an OPC event condition.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////

[Serializable]
[ClassInterface(ClassInterfaceType.None)]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_AEConditionElement))]
[ComVisible(true)]
[Description("Contains information gathered about an OPC event condition.")]
[Designable]
#pragma warning disable 618
[Facet(
    "BriviNex.EasyOpc.AlarmsAndEvents.Forms.AEConditionElementContent, BriviNex.EasyOpcClassicForms, "+
        "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
    typeof(IContent), "{A1DB0591-3E22-43A2-A072-2B76C04BE0C0}")]
#pragma warning restore 618
[Guid("B25B39BE-F13F-42F3-972C-9AF835A4E383")]
[Instances(
    "BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AEConditionElementInstances, " +
        "BriviNex.EasyOpcClassicFactory, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(string[]))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[Tester(
    "BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public sealed partial class AEConditionElement : Info, _AEConditionElement, ICloneable
{
    /// <summary>
    /// Initializes a new instance with the given condition name and subcondition names.
    /// </summary>

    public AEConditionElement([NotNull] string name, [NotNull] string[] subconditionNames)
    {
        Contract.Requires<ArgumentNullException>(name != null, "name");
        Contract.Requires<ArgumentNullException>(subconditionNames != null, "subconditionNames");
        Contract.Requires<ArgumentException>(
            (subconditionNames == null) || Contract.ForAll(0, subconditionNames.Length,
            i => subconditionNames[i] != null),
            "At least one String in 'subconditionNames' is a null reference.");

        Name = name;
        SubconditionNames = subconditionNames;
        Contract.Assert(_subconditionNames != null);
    }

    private AEConditionElement([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        Name = info.GetStringNotNull("Name");
        SubconditionNames = info.GetObjectNotNull<string[]>("SubconditionNames");
        Contract.Assert(_subconditionNames != null);
    }

    /// <summary>
    /// Default value of the <see cref="SubconditionNames"/> property.
    /// </summary>
#if CODE_ANALYSIS
    [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
#endif
    [NotNull]
    public static string[] DefaultSubconditionNames
    {
        get
        {
            Contract.Ensures(Contract.Result<string[]>() != null);
            return new string[0];
        }
    }

    /// <summary>
    /// Determines whether two specified <see cref="AEConditionElement"/>
    /// objects have the same value.
    /// </summary>

    public static bool operator ==([CanBeNull] AEConditionElement conditionElement1,
        [CanBeNull] AEConditionElement conditionElement2)
    {
        // If both are null, or both are same instance, return true.
        if (ReferenceEquals(conditionElement1, conditionElement2))
        {
            return true;
        }

        // If one is null, but not both, return false.
        if (((object) conditionElement1 == null) || ((object) conditionElement2 == null))
        {
            return false;
        }

        return conditionElement1.Equals(conditionElement2);
    }

    /// <summary>
    /// Determines whether two specified <see cref="AEConditionElement"/>
    /// objects have different values.
    /// </summary>

    public static bool operator !=([CanBeNull] AEConditionElement conditionElement1,
        [CanBeNull] AEConditionElement conditionElement2)
    {
        return !(conditionElement1 == conditionElement2);
    }

    /// <summary>
    /// Calls the <see cref="ToString()"/> method explicitly.
    /// </summary>

    [CanBeNull]
    public static implicit operator string([CanBeNull] AEConditionElement conditionElement)
    {
        if (conditionElement == null)
            return null;
        return conditionElement.ToString();
    }

    /// <summary>
    /// Condition name. This is the string to be used for display purposes.
    /// </summary>
    [DefaultValue(DefaultName)]
    [Description("Condition name. This is the string to be used for display purposes.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [NotNull]
    [PropertyBehavior(true)]
    [RefreshProperties(RefreshProperties.All)]
    [ValidValues(typeof(string))]
    [ValidValues(
        "BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public string Name
    {
        get
        {
            var result = _name;
            Contract.Ensures(result != null);
            return result;
        }
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            // Assignment
            _name = value;
        }
    }

    /// <summary>
    /// An array of subcondition names.
    /// </summary>
    [Description("An array of subcondition names.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [NotNull]
    [PropertyBehavior(true)]
    [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    public string[] SubconditionNames
    {
        get
        {
            var result = _subconditionNames;
            Contract.Ensures(result != null);
            Contract.Ensures((result == null) ||
                // ReSharper disable once AccessToModifiedClosure
                // ReSharper disable once PossibleNullReferenceException
                Contract.ForAll(0, result.Length, i => result[i] != null));
            return result;
        }
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            Contract.Requires<ArgumentException>((value == null) ||
                Contract.ForAll(0, value.Length, i => value[i] != null));
            // Assignment
            _subconditionNames = value;
        }
    }

    /// <summary>
    /// Determines whether this info is equal to a given object.
    /// </summary>

    public override bool Equals(object obj)
    {
        // If there is no object, or the objects have different type, they are not equivalent.
        if ((obj == null) || (GetType() != obj.GetType()))
            return false;
        var other = (AEConditionElement) obj;
        return Equals(other);
    }

    /// <summary>
    /// Returns hash code corresponding to this object.
    /// </summary>

    public override int GetHashCode()
    {
        int result =
            Name.GetHashCode() ^
            SubconditionNames.HashCodeOfElements() ^
            0;
        return result;
    }

    /// <summary>
    /// Returns a string representation for the current <see cref="AEConditionElement"/>.
    /// </summary>

    [NotNull]
    public override string ToString()
    {
        // This property is guaranteed to be non-null.
        string result = Name;
        Contract.Ensures(result != null);

        Contract.Ensures(Contract.Result<string>() != null);
        return result;
    }

    #region Private and Protected Methods

    object ICloneable.Clone()
    {
        object result = Clone();
        Contract.Ensures(Contract.Result<object>() != null);
        return result;
    }

    [SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
        MessageId="0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(info != null);

        // The code performs object validation.
        NoContract.RequiresNotNull(info, "info");

        base.GetObjectData(info, context);
        info.AddValue("Name", Name);
        info.AddValue("SubconditionNames", SubconditionNames);
    }

    string _AEConditionElement.DisplayString
    {
        get
        {
            var result = ToString();
            return result;
        }
    }

    string _AEConditionElement.Name
    {
        get
        {
            var result = Name;
            Contract.Ensures(result != null);
            return result;
        }
        set { Name = value ?? DefaultName; }
    }

    object[] _AEConditionElement.SubconditionNames
    {
        get
        {
            var value = SubconditionNames.Cast<object>().ToArray();
            Contract.Ensures(value != null);
            Contract.Ensures((value == null) ||
                Contract.ForAll(0, value.Length, i => value[i] != null));
            return value;
        }
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            Contract.Requires<ArgumentException>((value == null) ||
                Contract.ForAll(0, value.Length, i => value[i] != null));
            SubconditionNames = value.Cast<string>().ToArray();
        }
    }

#if CODE_ANALYSIS
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
        MessageId = "0")]
#endif
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        // The code performs object validation.
        NoContract.RequiresNotNull(reader, "reader");

        base.ReadXmlElement(reader);
        Name = reader.ReadElementContentAsStringWithDefault("Name", XmlNs, DefaultName);
        if (reader.IsStartElement("SubconditionNames", XmlNs))
        {
            SubconditionNames = reader.DeserializeNotNull<string[]>("SubconditionNames", XmlNs);
        }
        else
        {
            SubconditionNames = new string[0];
        }
    }

#if CODE_ANALYSIS
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
        MessageId = "0")]
#endif
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");

        // The code performs object validation.
        NoContract.RequiresNotNull(writer, "writer");

        base.WriteXmlElement(writer);
        writer.WriteElementStringWithDefault("Name", XmlNs, Name, DefaultName);
        if (ShouldSerializeSubconditionNames())
        {
            writer.Serialize("SubconditionNames", XmlNs, SubconditionNames);
        }
    }

    #endregion

    [NotNull]
    private AEConditionElement Clone()
    {
        var result = new AEConditionElement(this);
        Contract.Ensures(Contract.Result<AEConditionElement>() != null);
        return result;
    }

    private bool Equals([NotNull] AEConditionElement other)
    {
        Contract.Requires<ArgumentNullException>(other != null, "other");
        return (other.Name == Name) &&
            other.SubconditionNames.SequenceEqual(SubconditionNames);
    }

    private void ResetSubconditionNames()
    {
        SubconditionNames = DefaultSubconditionNames;
    }

    private bool ShouldSerializeSubconditionNames()
    {
        return SubconditionNames.Length != 0;
    }

    [NotNull]
    private string XmlNs
    {
        get
        {
            var result = ObjectUtilities.DataContractStaticNamespace<AEConditionElement>(this);
            Contract.Ensures(result != null);
            return result;
        }
    }

    #region Explicit _AEConditionElement Members

    Type _AEConditionElement.GetType()
    {
        var result = base.GetType();
        return result;
    }

    #endregion

    #region Object Invariant

    [ContractInvariantMethod]
    private void ObjectInvariant()
    {
        Contract.Invariant(_name != null);
        Contract.Invariant(_subconditionNames != null);
        Contract.Invariant(Contract.ForAll(_subconditionNames, s => s != null));
    }

    #endregion

    /// <summary>
    /// Backing store for the <see cref="SubconditionNames"/> property.
    /// </summary>

    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string[] _subconditionNames;

    /// <summary>
    /// Default value of the <see cref="Name"/> property.
    /// </summary>

    public const string DefaultName = "";

    /// <summary>
    /// Backing store for the <see cref="Name"/> property.
    /// </summary>

    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _name;

}

}
