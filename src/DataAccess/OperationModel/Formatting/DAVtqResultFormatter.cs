/*
 * Declares a formatter that adds no members of its own, so all of its formatting behavior comes
 * from OperationResultFormatter.
 */
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.OperationModel.Formatting;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc.DataAccess.OperationModel.Formatting
{
    [ComVisible(false)]
    public class DAVtqResultFormatter : OperationResultFormatter
    {
    }
}
