using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

using BriviNex.BaseLib.LiveMapping;
using BriviNex.EasyOpc.DataAccess.OperationModel;


namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

/// <summary>
/// Provides source property for mapping OPC Data Access properties.
/// </summary>

[ComVisible(false)]
// ReSharper disable once AutoPropertyCanBeMadeGetOnly.Local
[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
public abstract class DAPropertySource : DAMappingSource
{
    private DAPropertyMappingKind kind;

    private DAPropertyDescriptor propertyDescriptor;

    /// <summary>
    /// Creates a source for the given property of the given node of the given server.
    /// </summary>
    protected DAPropertySource([NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor,
        [NotNull] DAPropertyDescriptor propertyDescriptor)
        : base(serverDescriptor, nodeDescriptor)
    {
        PropertyDescriptor = propertyDescriptor;
    }

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="left">The expression on the left side of the operator.</param>
    /// <param name="right">The expression on the right side of the operator.</param>

    public static bool operator ==([CanBeNull] DAPropertySource left, [CanBeNull] DAPropertySource right)
    {
        // The static object.Equals returns true when both sides are null and false when only one
        // is; otherwise it calls the virtual Equals(object) below.
        return Equals(left, right);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="left">The expression on the left side of the operator.</param>
    /// <param name="right">The expression on the right side of the operator.</param>

    public static bool operator !=([CanBeNull] DAPropertySource left, [CanBeNull] DAPropertySource right)
    {
        return !Equals(left, right);
    }


    /// <summary>
    /// Gets or sets the kind of data property mapping.
    /// </summary>

    [Category("Binding")]
    [Description("Specifies how the OPC Data Access property will be mapped.")]
    [DefaultValue(DAPropertyMappingKind.Result)]
    public DAPropertyMappingKind Kind { get {return kind;} set {kind = value;} }


    /// <summary>
    /// Gets the <see cref="BriviNex.EasyOpc.DataAccess.DAPropertyDescriptor"/> associated with this source.
    /// </summary>
    [NotNull]
    [Category("Source")]
    [Description("The descriptor of the OPC property involved in the operation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
    public DAPropertyDescriptor PropertyDescriptor
    {
        get
        {
            // This holds only because the invariant keeps the field non-null and the setter
            // rejects null.
            Contract.Ensures(Contract.Result<DAPropertyDescriptor>() != null);
            return propertyDescriptor;
        }
        private set
        {
            Contract.Requires(value != null);
            propertyDescriptor = value;
        }
    }


    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The object to compare with the current object.</param>

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // Types must match exactly, so a derived source never equals a base-typed one with the
        // same descriptor; this keeps equality symmetric.
        if (obj.GetType() != GetType())
            return false;
        return Equals((DAPropertySource)obj);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>

    public override int GetHashCode()
    {
        unchecked
        {
            // This must stay in step with Equals, which combines base equality and the descriptor;
            // Kind is used by neither. The arithmetic is unchecked, so overflow wraps. Example: a
            // base hash of 10 and a descriptor hash of 3 give 10*397 = 3970, and 3970 ^ 3 = 3969.
            int result = base.GetHashCode();
            result = (result * 397) ^ PropertyDescriptor.GetHashCode();
            return result;
        }
    }



    /// <summary>
    /// Gets the read-only iterator for the property mappings associated with this property source.
    /// </summary>

    [NotNull]
    protected IEnumerable<DAPropertyMapping> Mappings
    {
        get
        {
            // Cast is lazy, so a base mapping that is not a DAPropertyMapping throws
            // InvalidCastException only when the sequence is enumerated.
            Contract.Ensures(Contract.Result<IEnumerable<DAPropertyMapping>>() != null);
            // ReSharper disable once AssignNullToNotNullAttribute
            return base.Mappings.Cast<DAPropertyMapping>();
        }
    }


    /// <summary>
    /// Determines whether the specified objects is equal to the current objects.
    /// </summary>
    /// <param name="other">The object to compare with the current object.</param>

    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] DAPropertySource other)
    {
        Contract.Requires<ArgumentNullException>(other != null, "other");
        if (ReferenceEquals(this, other))
            return true;
        // Kind is not compared, so sources that differ only in Kind are equal.
        return base.Equals(other) && Equals(other.PropertyDescriptor, PropertyDescriptor);
    }

    /// <summary>
    /// Defines invariants that must hold for the properties of the type.
    /// </summary>

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
        // PropertyDescriptor's non-null guarantee rests on this.
        Contract.Invariant(propertyDescriptor != null);
    }
}

}
