using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;

using BriviNex.BaseLib.LiveMapping;
using BriviNex.EasyOpc.DataAccess.OperationModel;


namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

/// <summary>
/// Maps OPC Data Access folders.
/// </summary>

[ComVisible(false)]
public abstract class DAFolderMapping : AbstractMapping
{
    /// <summary>
    /// Defines invariants that must hold for the properties of the type.
    /// </summary>

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // Folder mappings add no invariant of their own; only the base invariants apply.
        base.ObjectInvariant();
    }
}

}
