namespace BriviNex.EasyOpc.DataAccess.Formatting
{
    /// <summary>
    ///    The <see cref="BriviNex.EasyOpc.DataAccess.Formatting" /> namespace contains classes for formatting
    ///    Data Access objects.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
