using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
/// <summary>
/// Represents an (internal) OPC DA item being subject of live mapping.
/// </summary>
[ComVisible(false)]
public abstract class DAItemSource : DAMappingSource
{
    /// <summary>
    /// Creates a source for the given node of the given server.
    /// </summary>
    protected DAItemSource([NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor)
        : base(serverDescriptor, nodeDescriptor)
    {
    }

    /// <summary>
    /// List of all OPC DA item mappings that are associated with this (internal) source.
    /// </summary>
    [NotNull]
    protected IEnumerable<DAItemMapping> Mappings
    {
        get
        {
            Contract.Ensures(Contract.Result<IEnumerable<DAItemMapping>>() != null);
            // Cast is lazy: an element that is not a DAItemMapping throws only during enumeration.
            // This hides base.Mappings, so callers typed as the base class get the uncast
            // sequence.
            IEnumerable<DAItemMapping> result = base.Mappings.Cast<DAItemMapping>();
            return result;
        }
    }

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
    }

}

}
