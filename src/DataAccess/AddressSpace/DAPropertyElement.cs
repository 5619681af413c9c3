/*
 * Declares the class that records what was gathered about one OPC property: its property id,
 * qualified name, data type, description, item id and item path, plus the empty-string defaults
 * for the text values. The class is exposed to COM through _DAPropertyElement, supports binary,
 * data contract and XML serialization, and can be cloned through a copy constructor. Each setter
 * checks its value and then runs ObjectInvariant. Constructors and serialization raise the
 * _initializing flag so that fields can be filled one at a time, and the invariant is checked once
 * the object is complete.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BriviNex.BaseLib.ComInterop;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{

// With ClassInterfaceType.None, COM clients see only the members of _DAPropertyElement, the
// default interface. KnownType lists DAPropertyId and VarType so the data contract serializer can
// handle the values held in those fields. Equality compares all six values, but the hash code
// depends only on PropertyId and QualifiedName, so elements that differ only in description, item
// id, item path or data type may share a hash code without being equal. The
// ExpandableObjectConverter lets property grids expand the element into its members.
[Serializable]
[ClassInterface(ClassInterfaceType.None)]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_DAPropertyElement))]
[ComVisible(true)]
[Description("Contains information gathered about an OPC property.")]
[BriviNex.BaseLib.Annotations.Designable]
[Guid("33FF8F12-EF7B-4C54-9467-579C6ABC3EB0")]
[BriviNex.BaseLib.Testing.Instances(
    "BriviNex.EasyOpcClassicFactory.DataAccess.AddressSpace.DAPropertyElementInstances, " +
    "BriviNex.EasyOpcClassicFactory, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(DAPropertyId))]
[KnownType(typeof(VarType))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.Tester(
    "BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, " +
    "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public sealed partial class DAPropertyElement : BriviNex.BaseLib.Info, _DAPropertyElement, ICloneable
{

#region Constants (public)

/// <summary>Default value of the <see cref="Description" /> property.</summary>
public const string DefaultDescription = "";

/// <summary>Default value of the <see cref="ItemId" /> property.</summary>
public const string DefaultItemId = "";

/// <summary>Default value of the <see cref="ItemPath" /> property.</summary>
public const string DefaultItemPath = "";

/// <summary>Default value of the <see cref="Name" /> property.</summary>
public const string DefaultName = "";

/// <summary>
/// Default value of the <see cref="QualifiedNameString" /> property.
/// </summary>
public const string DefaultQualifiedNameString = "";

#endregion

}

}
