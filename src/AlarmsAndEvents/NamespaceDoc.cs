using System.Diagnostics.CodeAnalysis;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    #region Classes

    /// <remarks><para>Member of <see cref="BriviNex.EasyOpc.AlarmsAndEvents" />.</para></remarks>
    internal class NamespaceDoc
    {
    }

    #endregion
}
