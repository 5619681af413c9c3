using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
/// <summary>
/// Represents an (internal) OPC DA folder being subject of live mapping.
/// </summary>
[ComVisible(false)]
public abstract class DAFolderSource : DAMappingSource
{
    /// <summary>
    /// Creates a source for the given node of the given server.
    /// </summary>
    protected DAFolderSource([NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor)
        : base(serverDescriptor, nodeDescriptor)
    {
    }

    /// <summary>
    /// List of all OPC DA folder mappings that are associated with this (internal) source.
    /// </summary>
    [NotNull]
    protected IEnumerable<DAFolderMapping> Mappings
    {
        get
        {
            // Cast is lazy: an element that is not a DAFolderMapping throws only during
            // enumeration. This hides base.Mappings, so callers typed as the base class get the
            // uncast sequence.
            IEnumerable<DAFolderMapping> result = base.Mappings.Cast<DAFolderMapping>();
            Contract.Ensures(result != null);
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
