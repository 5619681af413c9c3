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
/// Combines several dequeuing objects behind one interface: reads come from the first in Interfaces,
/// and writes go to every one of them.
/// </summary>
[CLSCompliant(true)]
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dequeuing")]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyDAClientDequeuingCompositor : InterfaceCompositorBase<IEasyDAClientDequeuing>, IEasyDAClientDequeuing
{
    #region Properties

    /// <summary>
    /// Gets or sets the requested capacity of the queue for item changes.
    /// </summary>
    public int ItemChangedQueueCapacityRequest
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() > 0);
            return Interfaces.First().ItemChangedQueueCapacityRequest;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(value > 0);
            foreach (IEasyDAClientDequeuing each in Interfaces)
                each.ItemChangedQueueCapacityRequest = value;
        }
    }

    /// <summary>
    /// Gets or sets the timeout (in milliseconds) of each pull of item changes.
    /// </summary>
    public int ItemChangedQueuePollingTimeout
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() > 0);
            return Interfaces.First().ItemChangedQueuePollingTimeout;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(value > 0);
            foreach (IEasyDAClientDequeuing each in Interfaces)
                each.ItemChangedQueuePollingTimeout = value;
        }
    }

    #endregion
}
}
