namespace BriviNex.EasyOpc.DataAccess.Engine
{
    /// <summary>
    ///    The <see cref="BriviNex.EasyOpc.DataAccess.Engine" /> namespace provides the case-level implementation
    ///    of the functionality exposed by classes in the <see cref="BriviNex.EasyOpc.DataAccess" /> namespace.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
