/*
 * Holds an empty placeholder class in the address-space namespace.
 */
namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
    internal class NamespaceDoc
    {
        public NamespaceDoc () { }
    }
}
