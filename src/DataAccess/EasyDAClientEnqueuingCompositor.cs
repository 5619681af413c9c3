using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
/// Combines several enqueuing objects behind one interface: reads come from the first in Interfaces,
/// and writes go to every one of them.
/// </summary>
[CLSCompliant(true)]
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Enqueuing")]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyDAClientEnqueuingCompositor : InterfaceCompositorBase<IEasyDAClientEnqueuing>, IEasyDAClientEnqueuing
{
    #region Properties

    /// <summary>
    /// Gets or sets the capacity of the event pull queue for item changes.
    /// </summary>
    public int PullItemChangedQueueCapacity
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);
            return Interfaces.First().PullItemChangedQueueCapacity;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
            foreach (IEasyDAClientEnqueuing each in Interfaces)
                each.PullItemChangedQueueCapacity = value;
        }
    }

    #endregion
}
}
