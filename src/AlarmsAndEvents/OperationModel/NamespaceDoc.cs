using System.Diagnostics.CodeAnalysis;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Threading;

using BriviNex.EasyOpc;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
	// Contains logic used to implement the documentation in the "OperationModel" namespace
	// @nodoc
	internal class NamespaceDoc
	{
	}
}
