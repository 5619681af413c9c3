/*
 * Adds the node descriptor to a mapping source and includes it in equality and hashing. The
 * descriptor is set once, in the constructor, and must not be null. Two sources are equal only
 * when they have the same runtime type, are equal under the base class, and have equal node
 * descriptors. The == and != operators use the same rule through Equals(object).
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.EasyOpc.LiveMapping;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
/// <summary>
/// Represents an (internal) OPC DA object being subject of live mapping.
/// </summary>
[ComVisible(false)]
[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
public abstract class DAMappingSource : CommonMappingSource
{
    private DANodeDescriptor _nodeDescriptor;

    /// <summary>
    /// Creates a source for the given node of the given server.
    /// </summary>
    protected DAMappingSource([NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor)
        : base(serverDescriptor)
    {
        // Goes through the private setter so that its non-null requirement is checked when the
        // object is built; the invariant in ObjectInvariant relies on this.
        NodeDescriptor = nodeDescriptor;
    }

    /// <summary>
    /// The descriptor of the OPC node involved in the operation.
    /// </summary>
    [Description("The descriptor of the OPC node involved in the operation.")]
    [NotNull]
    [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
    public DANodeDescriptor NodeDescriptor
    {
        get
        {
            DANodeDescriptor result = _nodeDescriptor;
            Contract.Ensures(result != null);
            return result;
        }

        private set
        {
            Contract.Requires(value != null);
            _nodeDescriptor = value;
        }
    }

    public override bool Equals(object obj)
    {
        bool result;
        if (obj == null)
            result = false;
        else if (ReferenceEquals(this, obj))
            result = true;
        else if (obj.GetType() != GetType())
            result = false;
        else
            result = Equals((DAMappingSource)obj);

        return result;
    }

    public override int GetHashCode()
    {
        // Multiplying the base hash by 397 before the XOR mixes the two hashes, so equal sources
        // (equal base and equal node descriptor) get equal hash codes.
        int result = base.GetHashCode()*397 ^ NodeDescriptor.GetHashCode();
        return result;
    }

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] DAMappingSource other)
    {
        Contract.Requires<ArgumentNullException>(other != null, "other", "value != null");

        bool result;
        if (ReferenceEquals(this, other))
            result = true;
        else if (base.Equals(other))
            result = Equals(other.NodeDescriptor, NodeDescriptor);
        else
            result = false;

        return result;
    }

    public static bool operator ==([CanBeNull] DAMappingSource left, [CanBeNull] DAMappingSource right)
    {
        // The static object.Equals returns true when both sides are null and false when only one
        // is, so == never throws on null operands.
        bool result = Equals(left, right);
        return result;
    }

    public static bool operator !=([CanBeNull] DAMappingSource left, [CanBeNull] DAMappingSource right)
    {
        bool result = !Equals(left, right);
        return result;
    }

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
        Contract.Invariant(_nodeDescriptor != null);
    }

}

}
