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
/// Combines several resiliency objects behind one interface: reads come from the first in Interfaces,
/// and writes and method calls go to every one of them.
/// </summary>
[CLSCompliant(true)]
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyDAClientResiliencyCompositor : InterfaceCompositorBase<IEasyDAClientResiliency>, IEasyDAClientResiliency
{
    #region Properties

    /// <summary>
    /// Gets or sets the pull error spin delay (in milliseconds).
    /// </summary>
    public int PullErrorSpinDelay
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() > 0);
            return Interfaces.First().PullErrorSpinDelay;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(value > 0);
            foreach (IEasyDAClientResiliency each in Interfaces)
                each.PullErrorSpinDelay = value;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Tells every composed object that the state of its target has been lost.
    /// </summary>
    public void TargetStateLost()
    {
        foreach (IEasyDAClientResiliency each in Interfaces)
            each.TargetStateLost();
    }

    #endregion
}
}
