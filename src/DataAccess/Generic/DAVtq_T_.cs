using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.Utilities;


namespace BriviNex.EasyOpc.DataAccess.Generic
{

/// <summary>
/// Represents a Value-Time Quality (VTQ) result from an OPC Data Access operation related to a single OPC data item.
/// </summary>
[ComVisible(false)]
[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
[Serializable]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAVtq<T> : DAVtq
{
    /// <summary>
    /// Initializes a new instance with a null value, the default timestamp and the default quality.
    /// </summary>
    public DAVtq()
    {
    }

    /// <summary>
    /// Initializes a new instance from a non-generic <see cref="DAVtq"/>.
    /// </summary>
    /// <param name="vtq">The non-generic <see cref="DAVtq"/> to copy. Its value must be null or a <typeparamref name="T"/>.</param>
    public DAVtq([NotNull] DAVtq vtq)
        : base(vtq)
    {
        // The base constructor assigns Value through CheckValue, which rejects a value that is not a T.
    }

    /// <summary>
    /// Initializes a new instance from serialized data.
    /// </summary>
    protected DAVtq([NotNull] System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// Gets the null instance, i.e. a VTQ with no value, no timestamp and no quality.
    /// </summary>

    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
    public static DAVtq<T> Null
    {
        get
        {
            Contract.Ensures(Contract.Result<DAVtq<T>>() != null);
            // Each access returns a new instance, so changing one never affects another, and two
            // Null values are distinct references.
            return new DAVtq<T>();
        }
    }

    /// <summary>
    /// Creates an instance of the <see cref="DAVtq{T}"/> class from a non-generic <see cref="DAVtq"/> class.
    /// </summary>
    /// <param name="vtq">The non-generic <see cref="DAVtq"/> class to create instance from.</param>

    [CanBeNull]
    [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
    public static DAVtq<T> FromDAVtq([CanBeNull] DAVtq vtq)
    {
        // Null passes through as null; any other vtq must be valid for T or ArgumentException is
        // thrown.
        Contract.Requires<ArgumentException>((vtq == null) || DAVtqUtilities.IsValid<T>(vtq));

        return (vtq == null)
            ? null
            : new DAVtq<T>(vtq);
    }


    /// <summary>
    /// Gets or sets the data value.
    /// <para>
    /// Same as <see cref="DAVtq.Value"/>, but with a more specific data type.
    /// </para>
    /// </summary>

    // ReSharper disable once PossibleNullReferenceException
    [CanBeNull]
    [Description("Gets or sets the data value.")]
    [PropertyBehavior(true)]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    public T TypedValue
    {
        // For a value type T, a null Value gives default(T), e.g. 0 for int. A boxed value of
        // another type, e.g. an int when T is long, throws InvalidCastException on unboxing.
        get {return ((Value == null) ? default(T) : (T)Value);}     // Nice thing about this is: ((T)null) is not allowed in C#, (T)(object)null is (and the cast by a value type will fail), which is just what we want.
        set
        {
            Value = value;
        }
    }

    /// <summary>
    /// Checks the validity of a value to be assigned to the Value property.
    /// </summary>
    /// <param name="value">The value to check.</param>

    protected override void CheckValue(object value)
    {
        // Perform base class check first.
        base.CheckValue(value);

        // Perform our check.
        // ReSharper disable once AssignNullToNotNullAttribute
        if (value != null && !(value is T))
        {
            // ReSharper disable once LocalizableElement
            throw new ArgumentException(Resource1.DAVtq_CheckValue_IncompatibleType, "value");
        }
    }

    // ReSharper disable once UnusedMember.Local
    private void ResetTypedValue()
    {
        // For a reference type T this sets Value to null.
        TypedValue = default(T);
    }

    // ReSharper disable once UnusedMember.Local
    private bool ShouldSerializeTypedValue()
    {
        // Handle both kinds (e.g. null and string etc.) of empty values. Since the property is not "AutoHidden",
        // we should not produce unnecessary output.

        return (! Equals(TypedValue, default(T)));
    }

    /// <summary>
    /// Defines invariants that must hold for the properties of the type.
    /// </summary>

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // Only the base invariants apply; the type check on Value is enforced in CheckValue
        // instead.
        base.ObjectInvariant();
    }
}

}
