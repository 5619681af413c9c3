namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
    /// <summary>
    /// Namespace-level documentation.
    /// </summary>
    /// <remarks>
    /// Use this namespace to access OPC Alarms&amp;Events servers’ address spaces in a simple
    /// hierarchical manner. The data are provided in the collection data structure.
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}
