namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// The BriviNex.EasyOpc.DataAccess namespace contains classes that are used primarily for
    /// OPC Data Access applications.
    /// </summary>
    /// <remarks>
    /// EasyOPC .NET component provides support for development of OPC client applications
    /// based on all three major versions of OPC Data Access specification:
    /// COM-based standard OPC Data Access (DA), XML-based standard OPC XML-DA (XML-DA), and
    /// .NET version of OPC Data Access specification, OPC Unified Architecture (UA).
    /// </remarks>
    /// <seealso cref="BriviNex.EasyOpc (namespace)"/>
    internal class NamespaceDoc { }
}
