/*
 * Presents a group of IEasyDAClientSettings objects as one settings object: each property getter
 * reads the first object in Interfaces, and each setter writes the same value to every object, so
 * the group stays in step only when changes go through this class.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.Engine;
namespace BriviNex.EasyOpc.DataAccess
{
[System.CLSCompliant(true)]
[ComVisible(false)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
public class EasyDAClientSettingsCompositor: BriviNex.BaseLib.Composition.InterfaceCompositorBase<IEasyDAClientSettings>,
    IEasyDAClientSettings
{
    #region Current values

    /// <summary>
    ///   Gets or sets the client instance parameters.
    /// </summary>
    /// <exception>
    ///   ArgumentNullException - the value is null.
    /// </exception>
    [InvalidValue(null, typeof(ArgumentNullException))]
    public EasyDAInstanceParameters InstanceParameters
    {
        // Reads only the first composed object, so a value changed directly on another member of
        // the group would not show here.
        get { Contract.Ensures(Contract.Result<BriviNex.EasyOpc.DataAccess.Engine.EasyDAInstanceParameters>() != null); return Interfaces.First().InstanceParameters; }
        // The null check runs before the loop, so a null value throws without any composed object
        // being changed.
        set { Contract.Requires<System.ArgumentNullException>(value != null, "value"); foreach (var each in Interfaces) each.InstanceParameters = value; }
    }

    /// <summary>
    /// Same read-first, write-all pattern as InstanceParameters, with null rejected.
    /// </summary>
    [InvalidValue(null, typeof(ArgumentNullException))]
    public EasyDAAdaptableParameters IsolatedParameters
    {
        get { Contract.Ensures(Contract.Result<BriviNex.EasyOpc.DataAccess.Engine.EasyDAAdaptableParameters>() != null); return Interfaces.First().IsolatedParameters; }
        set { Contract.Requires<System.ArgumentNullException>(value != null, "value"); foreach (var each in Interfaces) each.IsolatedParameters = value; }
    }

    public bool Isolated
    {
        get { return Interfaces.First().Isolated; }
        // Unlike the parameter properties, this setter has no null check.
        set { foreach (var each in Interfaces) each.Isolated = value; }
    }

    #endregion

}

}
