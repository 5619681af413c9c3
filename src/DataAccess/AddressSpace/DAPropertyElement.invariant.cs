/*
 * Checks that the four reference fields backing the text and qualified-name properties are
 * non-null.
 */
using System.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
public sealed partial class DAPropertyElement
{

#region Invariant method
#pragma warning disable 820

/// <summary>Defines contracts that are true for the class of objects.</summary>
[ContractInvariantMethod]
protected override void ObjectInvariant()
{
    // Skipped entirely while _initializing is set. Setting the flag during the checks keeps nested
    // calls from re-entering, and the finally block clears it even if a check throws.
    if (!_initializing)
    {
        _initializing = true;
        try
        {
            Contract.Invariant(
                _description != null);
            Contract.Invariant(
                _itemId != null);
            Contract.Invariant(
                _itemPath != null);
            Contract.Invariant(
                _qualifiedName != null);
        }
        finally
        {
            _initializing = false;
        }
    }
}

#pragma warning restore 820
#endregion
}

}
