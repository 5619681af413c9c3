/// <summary>
/// BriviNex EasyOPC Live Mapping feature for OPC-A&amp;E servers.
/// </summary>
/// <exclude/>
/// <remarks><para>This namespace supports the internal BriviNex infrastructure and is not intended to be used
/// from your applications.</para></remarks>
namespace BriviNex.EasyOpc.AlarmsAndEvents.LiveMapping
{
    /// <summary>
    /// Empty class that only carries the namespace documentation comment above.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
