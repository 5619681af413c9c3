namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    /// <summary>
    /// BriviNex.EasyOpc.AlarmsAndEvents.Engine namespace
    /// </summary>
    /// <remarks>
    /// The BriviNex.EasyOpc.AlarmsAndEvents.Engine namespace includes all the base classes and all other internal types
    /// that constitute the foundation of all the Easy OPC-Classic components that deal with alarms and events.
    /// It is recommended to use one of the more specialized namespaces like
    /// BriviNex.EasyOpc.AlarmsAndEvents.Engine.AECondition, BriviNex.EasyOpc.AlarmsAndEvents.Engine.AEEvent, or the LiveMapping namespace.
    /// </remarks>
    class NamespaceDoc
    {
    }
}
