#pragma warning disable 618
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using BriviNex.EasyOpc;
using Contracts = System.Diagnostics.Contracts.Contract;

using JetBrains.Annotations;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
#region Classes

/// <remarks><para>Member of <see cref="BriviNex.EasyOpc.AlarmsAndEvents" />.</para></remarks>

[CLSCompliant(true), ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Enqueuing"), SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyAEClientEnqueuingCompositor : InterfaceCompositorBase<IEasyAEClientEnqueuing>, IEasyAEClientEnqueuing
{
    #region Properties

    /// <summary>Gets or sets the maximum number of notifications in the queue. </summary>

    public int PullNotificationQueueCapacity
    {
        get
        {
            Contracts.Ensures(Contracts.Result<int>() >= 0);
            // The getter reads only the first composed instance, so it reports that instance's
            // value even if others were changed directly. First() throws InvalidOperationException
            // when no interfaces are composed.
            var result = Interfaces.First().PullNotificationQueueCapacity;
            return result;
        }
        set
        {
            // A negative capacity is rejected before any instance is touched, so an out-of-range
            // value leaves them all unchanged.
            Contracts.Requires<ArgumentOutOfRangeException>(value >= 0);
            // Each instance is written in turn. If one throws, the instances before it keep the
            // new value and those after it keep the old one.
            foreach (IEasyAEClientEnqueuing i in Interfaces)
                i.PullNotificationQueueCapacity = value;
        }
    }

    #endregion
}

/// <remarks><para>Member of <see cref="BriviNex.EasyOpc.AlarmsAndEvents" />.</para></remarks>

[CLSCompliant(true), ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyAEClientSettingsCompositor : InterfaceCompositorBase<IEasyAEClientSettings>, IEasyAEClientSettings
{
    #region Properties

    /// <summary>Gets or sets the instance parameters.</summary>

    [InvalidValue(null, typeof(ArgumentNullException))]
    public BriviNex.EasyOpc.AlarmsAndEvents.Engine.EasyAEInstanceParameters InstanceParameters
    {
        get
        {
            Contracts.Ensures(Contracts.Result<BriviNex.EasyOpc.AlarmsAndEvents.Engine.EasyAEInstanceParameters>() != null);
            // As with the other properties, only the first instance is read, and an empty
            // composition throws here.
            var result = Interfaces.First().InstanceParameters;
            return result;
        }
        set
        {
            // Null is rejected before the loop, so no instance is ever handed a null parameters
            // object.
            Contracts.Requires<ArgumentNullException>(value != null, "value");
            foreach (IEasyAEClientSettings i in Interfaces)
                i.InstanceParameters = value;
        }
    }

    /// <summary>Gets or sets the parameters used for the background (thread-switching) mode.<note type="caution">Do not modify this property when the client object is switched to the background (thread-switching) mode, as strange exceptions may result. (Usually, there is no need to modify this property anyway, as the default values taken from the instance parameters are usually what you want anyway.)</note></summary>

    [InvalidValue(null, typeof(ArgumentNullException))]
    public BriviNex.EasyOpc.AlarmsAndEvents.Engine.EasyAEAdaptableParameters IsolatedParameters
    {
        get
        {
            Contracts.Ensures(Contracts.Result<BriviNex.EasyOpc.AlarmsAndEvents.Engine.EasyAEAdaptableParameters>() != null);
            var result = Interfaces.First().IsolatedParameters;
            return result;
        }
        set
        {
            Contracts.Requires<ArgumentNullException>(value != null, "value");
            foreach (IEasyAEClientSettings i in Interfaces)
                i.IsolatedParameters = value;
        }
    }

    /// <summary>Gets or sets the switch whether the client requests or not the use of the background (thread-switching) mode.</summary>

    public bool Isolated
    {
        get
        {
            var result = Interfaces.First().Isolated;
            return result;
        }
        set
        {
            // There is no precondition here, so both values pass straight through to every
            // instance.
            foreach (IEasyAEClientSettings i in Interfaces)
                i.Isolated = value;
        }
    }

    #endregion
}

#endregion
}
