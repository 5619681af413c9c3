using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel.Channels;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
/// Combines several consumption objects behind one interface: reads come from the first in Interfaces,
/// and writes and event handlers go to every one of them.
/// </summary>
[CLSCompliant(true)]
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyDAClientConsumptionCompositor : InterfaceCompositorBase<IEasyDAClientConsumption>, IEasyDAClientConsumption
{
    #region Properties

    /// <summary>
    /// Gets or sets the client binding used for communication with the provider.
    /// </summary>
    [InvalidValue((string)null, typeof(ArgumentNullException))]
    public Binding ClientBinding
    {
        get
        {
            Contract.Ensures(Contract.Result<Binding>() != null);
            return Interfaces.First().ClientBinding;
        }
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            foreach (IEasyDAClientConsumption each in Interfaces)
                each.ClientBinding = value;
        }
    }

    /// <summary>
    /// Gets or sets the connection retrial period (in milliseconds).
    /// </summary>
    public int ConnectionRetrialPeriod
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);
            return Interfaces.First().ConnectionRetrialPeriod;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
            foreach (IEasyDAClientConsumption each in Interfaces)
                each.ConnectionRetrialPeriod = value;
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Raised when the connection to any of the composed objects has faulted.
    /// </summary>
    public event EventHandler ConnectionFaulted
    {
        add
        {
            foreach (IEasyDAClientConsumption each in Interfaces)
                each.ConnectionFaulted += value;
        }
        remove
        {
            foreach (IEasyDAClientConsumption each in Interfaces)
                each.ConnectionFaulted -= value;
        }
    }

    #endregion
}
}
