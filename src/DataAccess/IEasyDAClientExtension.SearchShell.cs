using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.AddressSpace.Search;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// Contains static extension methods for the <see cref="IEasyDAClient"/> type.
    /// </summary>
    public static partial class IEasyDAClientExtension
    {
    }
}
