/*
 * Routes the outcome of an OPC Data Access read into a linked target member, picking which part of
 * the outcome to deliver by Kind. ItemType and Kind are fixed at construction.
 * SetResult(DAVtqResult) handles the value, timestamp, quality, status and whole-result kinds. For
 * the whole VTQ or whole result it builds a typed wrapper through reflection. Any other kind is
 * handed to SetResult(OperationResult), which delivers error code, exception or message. Both
 * overloads require LinkingTarget to be set first, and each delivery goes through SetTargetValue
 * together with the type the target should have.
 */
using System;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using JetBrains.Annotations;

using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.OperationModel.Generic;
using BriviNex.EasyOpc.DataAccess.Generic;
using BriviNex.EasyOpc.DataAccess.OperationModel;


namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

/// <summary>
/// Abstract OPC item mapping.
/// </summary>

[ComVisible(false)]
// ReSharper disable once AutoPropertyCanBeMadeGetOnly.Local
[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
public abstract class DAItemMapping : AbstractMapping
{
    /// <summary>
    /// Gets the default value for the Kind property.
    /// </summary>

    public const DAItemMappingKind DefaultKind = DAItemMappingKind.Value;

    /// <summary>
    /// Backing field for ItemType; the invariant requires it to be non-null, and typeof(object)
    /// selects the non-generic DAVtq and DAVtqResult types below.
    /// </summary>
    private Type itemType;

    private DAItemMappingKind kind;

    /// <summary>
    /// Creates a mapping of the given kind for an item of the given type.
    /// </summary>
    protected DAItemMapping([NotNull] Type itemType, DAItemMappingKind kind)
    {
        // No null check is made here, but the object invariant demands a non-null type.
        ItemType = itemType;
        Kind = kind;
    }


    /// <summary>
    /// Gets the type of OPC item.
    /// </summary>

    [NotNull]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    [Description("The type of OPC item.")]
    public Type ItemType {get {return itemType;} private set {itemType = value;}}


    /// <summary>
    /// Gets the kind of item mapping.
    /// </summary>

    [DefaultValue(DAItemMappingKind.Value)]
    [Description("Specifies how the OPC Data Access item will be mapped.")]
    public DAItemMappingKind Kind {get {return kind;} private set {kind = value;}}


    /// <summary>
    /// Sets the mapping result from a VTQ.
    /// </summary>

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void SetResult([NotNull] DAVtqResult vtqResult)
    {
        Contract.Requires<ArgumentNullException>(vtqResult != null, "vtqResult");
        // A mapping must be linked to a target before any result can be delivered.
        Contract.Requires<InvalidOperationException>(LinkingTarget != null, Resource1.DAItemMapping_SetResult_DAVtqResult_LinkingTarget_Null);

        // Kinds that read Vtq skip delivery when the result carries an exception, so the target
        // keeps its previous value on failure; StatusInfo and Result are delivered either way.
        switch (Kind)
        {
            case DAItemMappingKind.StatusInfo:
                SetTargetValue(typeof(StatusInfo), vtqResult.StatusInfo);
                break;
            case DAItemMappingKind.Vtq:
                if (vtqResult.Exception == null)
                {
                    Contract.Assume(vtqResult.Vtq != null);
                    // For example, ItemType int gives DAVtq<int>, while ItemType object gives
                    // plain DAVtq.
                    Type vtqType = GetVtqType();
                    // Create a generic instance of DAVtq<> using Reflection, using a constructor that takes DAVtq.
                    ConstructorInfo ctorInfo = vtqType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                        null, new[] { typeof(DAVtq) }, null);
                    Contract.Assume(ctorInfo != null, "Internal error: Reflection cannot get DAVtq ctor.");
                    // Copies the untyped VTQ through the DAVtq-taking constructor, so the target
                    // receives an instance of exactly vtqType.
                    object vtqOut = ctorInfo.Invoke(new object[] {vtqResult.Vtq});
                    SetTargetValue(vtqType, vtqOut);
                }
                break;
            case DAItemMappingKind.Value:
                if (vtqResult.Exception == null)
                {
                    Contract.Assume(vtqResult.Vtq != null);
                    // The raw value is passed with ItemType as the declared type; it is not
                    // converted here.
                    SetTargetValue(ItemType, vtqResult.Vtq.Value);
                }
                break;
            case DAItemMappingKind.Timestamp:
                if (vtqResult.Exception == null)
                {
                    Contract.Assume(vtqResult.Vtq != null);
                    SetTargetValue(typeof(DateTime), vtqResult.Vtq.Timestamp);
                }
                break;
            case DAItemMappingKind.TimestampLocal:
                if (vtqResult.Exception == null)
                {
                    Contract.Assume(vtqResult.Vtq != null);
                    // Same as the Timestamp case, but delivers the TimestampLocal property
                    // instead.
                    SetTargetValue(typeof(DateTime), vtqResult.Vtq.TimestampLocal);
                }
                break;
            case DAItemMappingKind.Quality:
                if (vtqResult.Exception == null)
                {
                    Contract.Assume(vtqResult.Vtq != null);
                    SetTargetValue(typeof(DAQuality), vtqResult.Vtq.Quality);
                }
                break;
            case DAItemMappingKind.Result:
                // For example, ItemType string gives DAVtqResult<string>, constructed from the
                // untyped result via its DAVtqResult constructor.
                Type resultType = (ItemType == typeof(object))
                    ? typeof(DAVtqResult)
                    : typeof(DAVtqResult<>).MakeGenericType(new[] {ItemType});
                // Create a generic instance of DAVtqResult<> using Reflection, using a constructor that takes DAVtqResult.
                ConstructorInfo resultCtorInfo = resultType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new[] { typeof(DAVtqResult) }, null);
                Contract.Assume(resultCtorInfo != null, "Internal error: Reflection cannot get DAVtqResult ctor.");
                object resultOut = resultCtorInfo.Invoke(new object[] { vtqResult });
                SetTargetValue(resultType, resultOut);
                break;
            default:
                // The cast makes the call bind to the OperationResult overload; without it the
                // call would resolve to this same method and recurse. ErrorCode, Exception and
                // ErrorMessage kinds are served there.
                SetResult((OperationResult)vtqResult);
                break;
        }
    }

    /// <summary>
    /// Sets the mapping result from an OPC operation result.
    /// </summary>

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void SetResult([NotNull] OperationResult operationResult)
    {
        Contract.Requires<ArgumentNullException>(operationResult != null, "operationResult");
        Contract.Requires<InvalidOperationException>(LinkingTarget != null, Resource1.DAItemMapping_SetResult_OperationResult_LinkingTarget_Null);

        // Kinds not listed here, such as Value or Quality, do nothing in this overload. The Result
        // case here is reached only when this overload is called directly, since the DAVtqResult
        // overload handles Result itself.
        switch (Kind)
        {
            case DAItemMappingKind.Result:
                SetTargetValue(typeof(OperationResult), operationResult);
                break;
            case DAItemMappingKind.ErrorCode:
                SetTargetValue(typeof(int), operationResult.ErrorCode);
                break;
            case DAItemMappingKind.Exception:
                SetTargetValue(typeof(Exception), operationResult.Exception);
                break;
            case DAItemMappingKind.ErrorMessage:
                SetTargetValue(typeof(string), operationResult.ErrorMessage);
                break;
        }
    }

    [NotNull]
    internal Type GetVtqType()
    {
        Contract.Ensures(Contract.Result<Type>() != null);
        // Shared by the Vtq case of SetResult to decide which VTQ type to build and report.
        return (ItemType == typeof(object))
            ? typeof(DAVtq)
            : typeof(DAVtq<>).MakeGenericType(new[] {ItemType});
    }

    // ReSharper disable once UnusedMember.Local
    private bool ShouldSerializeItemType()
    {
        // Follows the ShouldSerialize naming pattern of System.ComponentModel, so typeof(Object)
        // is treated as the default and left out of serialized output.
        return (ItemType != typeof(Object));
    }

    /// <summary>
    /// Defines invariants that must hold for the properties of the type.
    /// </summary>

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // ReSharper disable once AssignNullToNotNullAttribute
        base.ObjectInvariant();
        // Matches the NotNull promise on ItemType, which the constructor and private setter do not
        // enforce themselves.
        Contract.Invariant(itemType != null);
    }
}

}
