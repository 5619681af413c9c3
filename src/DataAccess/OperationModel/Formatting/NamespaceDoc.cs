using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace BriviNex.EasyOpc.DataAccess.OperationModel.Formatting
{
    /// <exclude/>
    internal class NamespaceDoc
    {
    }
}
