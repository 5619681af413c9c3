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


namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

/// <summary>
/// Abstract OPC property mapping.
/// </summary>

[ComVisible(false)]
// ReSharper disable once AutoPropertyCanBeMadeGetOnly.Local
[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
public abstract class DAPropertyMapping : AbstractMapping
{
    /// <summary>
    /// Gets the default value for the Kind property.
    /// </summary>

    public const DAPropertyMappingKind DefaultKind = DAPropertyMappingKind.Value;

    private DAPropertyMappingKind kind;

    private Type propertyType;

    /// <summary>
    /// Creates a mapping of the given kind for a property of the given type.
    /// </summary>
    protected DAPropertyMapping([NotNull] Type propertyType, DAPropertyMappingKind kind)
    {
        PropertyType = propertyType;
        Kind = kind;
    }


    /// <summary>
    /// Gets the kind of property mapping.
    /// </summary>

    [DefaultValue(DAPropertyMappingKind.Value)]
    [Description("Specifies how the OPC Data Access property will be mapped.")]
    public DAPropertyMappingKind Kind {get {return kind;} private set {kind = value;}}

    /// <summary>
    /// Gets or sets the associated mapping source.
    /// </summary>

    [CanBeNull]
    [DefaultValue(null)]
    public // ReSharper disable once MemberCanBePrivate.Global
        new DAPropertySource MappingSource
    {
        get
        {
            // This throws InvalidCastException if the base source is not a DAPropertySource.
            return (DAPropertySource)base.MappingSource;
        }
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal set
        {
            base.MappingSource = value;
        }
    }


    /// <summary>
    /// Gets the type of OPC property.
    /// </summary>

    [NotNull]
    [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
    [Description("The type of OPC property.")]
    public Type PropertyType {get {return propertyType;} private set {propertyType = value;}}


    /// <summary>
    /// Sets the mapping result from an OPC operation result.
    /// </summary>

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void SetResult([NotNull] ValueResult valueResult)
    {
        Contract.Requires<ArgumentNullException>(valueResult != null, "valueResult");
        Contract.Requires<InvalidOperationException>(LinkingTarget != null, Resource1.DAPropertyMapping_SetResult_ValueResult_LinkingTarget_Null);

        // Every listed kind writes to the target unconditionally, except Value on failure.
        switch (Kind)
        {
            case DAPropertyMappingKind.Result:
                // For example, PropertyType string gives ValueResult<string>, while object gives
                // the plain ValueResult, which needs a constructor taking ValueResult.
                Type resultType = (PropertyType == typeof(object))
                   ? typeof(ValueResult)
                   : typeof(ValueResult<>).MakeGenericType(new[] {PropertyType});
                // Create a generic instance of ValueResult<> using Reflection, using a constructor that takes ValueResult.
                ConstructorInfo resultCtorInfo = resultType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new[] { typeof(ValueResult) }, null);
                Contract.Assume(resultCtorInfo != null, "Internal error: Reflection cannot get ValueResult ctor.");
                // ReSharper disable once PossibleNullReferenceException
                object resultOut = resultCtorInfo.Invoke(new object[] { valueResult });
                SetTargetValue(resultType, resultOut);
                break;
            case DAPropertyMappingKind.ErrorCode:
                SetTargetValue(typeof(int), valueResult.ErrorCode);
                break;
            case DAPropertyMappingKind.Exception:
                SetTargetValue(typeof(Exception), valueResult.Exception);
                break;
            case DAPropertyMappingKind.ErrorMessage:
                SetTargetValue(typeof(string), valueResult.ErrorMessage);
                break;
            case DAPropertyMappingKind.StatusInfo:
                // Only Succeeded is used, so any failure becomes Failed. Finer status is not
                // carried over, unlike item mappings, which copy StatusInfo.
                StatusInfo statusInfo = (valueResult.Succeeded) ? StatusInfo.Succeeded : StatusInfo.Failed;
                SetTargetValue(typeof(StatusInfo), statusInfo);
                break;
            case DAPropertyMappingKind.Value:
                // On failure the target keeps its previous value.
                if (valueResult.Exception == null)
                {
                    // It is possible that returned value is incompatible, if arrays are requested, which are essentially not supported anyway.
                    SetTargetValue(PropertyType, valueResult.Value);
                }
                break;
        }
    }


    // ReSharper disable once UnusedMember.Local
    private bool ShouldSerializePropertyType()
    {
        // PropertyType is serialized only when it differs from object.
        return (PropertyType != typeof(Object));
    }


    /// <summary>
    /// Defines invariants that must hold for the properties of the type.
    /// </summary>

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // ReSharper disable once AssignNullToNotNullAttribute
        base.ObjectInvariant();
        // The Result and Value branches call PropertyType without a null check and rely on this.
        Contract.Invariant(propertyType != null);
    }
}

}
