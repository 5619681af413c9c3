using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// A collection of condition elements (<see cref="AEConditionElement"/>), keyed by their
/// names.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////

[Serializable]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_AEConditionElementCollection))]
[ComVisible(true)]
[Description("A collection of condition elements (AEConditionElement), keyed by their names.")]
[Designable]
[Guid("9562BDBC-D3AB-48A1-870E-E89F2DCBEBF0")]
[Instances(
    "BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AddressSpace.AEConditionElementCollectionInstances, " +
        "BriviNex.EasyOpcClassicFactory, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, " + "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Tester(
    "BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard",
    MessageId = "CheckSpelling_AEConditionElement")]
[SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
public sealed class AEConditionElementCollection :
    KeyedCollection<string, AEConditionElement>, _AEConditionElementCollection
{
    /// <summary>
    /// Initializes a new, empty collection.
    /// </summary>

    public AEConditionElementCollection()
    {
    }

    /// <summary>
    /// Copy Ctor.
    /// </summary>

    public AEConditionElementCollection([NotNull] IEnumerable<AEConditionElement> elements)
    {
        Contract.Requires<ArgumentNullException>(elements != null, "elements");

        elements.ForEach(element => Add(new AEConditionElement(element)));
    }

    /// <summary>
    /// Determines whether two specified <see cref="AEConditionElementCollection"/>
    /// objects have the same value.
    /// </summary>

    public static bool operator ==([CanBeNull] AEConditionElementCollection conditionElementCollection1,
        [CanBeNull] AEConditionElementCollection conditionElementCollection2)
    {
        // If both are null, or both are same instance, return true.
        if (ReferenceEquals(conditionElementCollection1, conditionElementCollection2))
        {
            return true;
        }

        // If one is null, but not both, return false.
        if (((object) conditionElementCollection1 == null) || ((object) conditionElementCollection2 == null))
        {
            return false;
        }

        return conditionElementCollection1.Equals(conditionElementCollection2);
    }

    /// <summary>
    /// Determines whether two specified <see cref="AEConditionElementCollection"/>
    /// objects have different values.
    /// </summary>

    public static bool operator !=([CanBeNull] AEConditionElementCollection conditionElementCollection1,
        [CanBeNull] AEConditionElementCollection conditionElementCollection2)
    {
        return !(conditionElementCollection1 == conditionElementCollection2);
    }

    /// <summary>
    /// A collection of condition names that are keys to the condition elements in the dictionary.
    /// </summary>
    [CanBeNull]
    [Description("A collection of condition names that are keys to the condition elements in the " +
        "dictionary.")]
    [DefaultValue(null)]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    [XmlIgnore]
    public ICollection<string> Keys
    {
        get
        {
            if (Dictionary != null)
            {
                return Dictionary.Keys;
            }
            return null;
        }
    }

    /// <summary>
    /// Determines whether this collection is equal to a specified object.
    /// </summary>

    public override bool Equals([CanBeNull] object obj)
    {
        // If there is no object, or the objects have different types, they are not
        // equivalent.
        if ((obj == null) || (GetType() != obj.GetType()))
            return false;
        var other = (AEConditionElementCollection)obj;
        return this.SequenceEqual(other);
    }

    /// <summary>
    /// Returns hash code corresponding to this object.
    /// </summary>

    public override int GetHashCode()
    {
        return this.HashCodeOfElements();
    }

    AEConditionElement _AEConditionElementCollection.this[string key]
    {
        get
        {
            var value = this[key ?? AEConditionElement.DefaultName];
            Contract.Assume(value != null);
            Contract.Ensures(Contract.Result<AEConditionElement>() != null);
            return value;
        }
    }

    System.Collections.IEnumerator _AEConditionElementCollection.GetEnumerator()
    {
        var result = GetEnumerator();
        Contract.Ensures(Contract.Result<System.Collections.IEnumerator>() != null);
        return result;
    }

    void _AEConditionElementCollection.Add(object item)
    {
        Contract.Requires<ArgumentNullException>(item != null, "item");
        Add((AEConditionElement) item);
    }

    bool _AEConditionElementCollection.Contains(string key)
    {
        return Contains(key ?? AEConditionElement.DefaultName);
    }

    bool _AEConditionElementCollection.Remove(string key)
    {
        return Remove(key ?? AEConditionElement.DefaultName);
    }

#if CODE_ANALYSIS
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
        MessageId="0")]
#endif
    [NotNull]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    protected override string GetKeyForItem([NotNull] AEConditionElement item)
    {
        // The code performs object validation.
        NoContract.RequiresNotNull(item, "item");

        string result = item.Name;
        Contract.Ensures(result != null);

        return result;
    }
}

}
