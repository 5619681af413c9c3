using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Specifies OPC DA subscription for the .NET member to which it is applied.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
                AttributeTargets.Event)]
[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=" + EzOpcVersionInfo.Version +
        ", Culture=neutral, PublicKeyToken=" + EzOpcVersionInfo.PublicKeyToken)]
[ComVisible(false)]
[SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
public sealed class DASubscriptionAttribute : Attribute
{
    /// <summary>
    /// Default value of the <see cref="Locale"/> property, 0.
    /// </summary>
    public const long DefaultLocale = (long)0;

    /// <summary>
    /// Default value of the <see cref="PercentDeadband"/> property, 0.
    /// </summary>
    public const float DefaultPercentDeadband = (float)0;

    /// <summary>
    /// Default value of the <see cref="RequestedUpdateRate"/> property, -1.
    /// </summary>
    public const int DefaultRequestedUpdateRate = -1;

    /// <summary>
    /// Hidden from the debugger so that only the checked properties show.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long _locale;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _requestedUpdateRate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float _percentDeadband;


    ////////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Initializes a new instance of the <see cref="DASubscriptionAttribute"/> class.
    /// </summary>
    ////////////////////////////////////////////////////////////////////////////////////////////////////

    public DASubscriptionAttribute()
    {
        // Preset defaults
        Locale = DefaultLocale;
        // Defaults go through the setters, so they must pass the same range checks as attribute
        // arguments. IsValidUpdateRate must accept -1 and IsValidPercentDeadband must accept 0, or
        // construction throws.
        RequestedUpdateRate = DefaultRequestedUpdateRate;
        PercentDeadband = DefaultPercentDeadband;
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the locale ID (culture). Can be 0 (default locale of the server).
    /// </summary>
    /// <value>
    /// The locale.
    /// </value>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when <paramref name="value"/> was not in a valid range of values.
    /// </exception>
    ////////////////////////////////////////////////////////////////////////////////////////////////////

    public long Locale
    {
        get
        {
            long result = _locale;
            // Only the setter writes _locale and it rejects invalid values, so this holds for
            // every stored locale. Locale is not covered by ContractInvariantMethod; this check
            // and the setter's are all it has.
            Contract.Ensures(DAUtilities.IsValidLocale(result));
            return result;
        }

        set
        {
            // Named arguments in a [DASubscription(...)] usage run through this setter when
            // reflection builds the attribute. An invalid locale therefore fails at that point,
            // not at compile time.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidLocale(value), "value",
                "IsValidLocale(locale)");
            _locale = value;
            // Re-checks the update rate and deadband invariants after every write, including the
            // writes made by the constructor.
            ContractInvariantMethod();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the requested update rate, in milliseconds. Can be -1 (no rate requested).
    /// </summary>
    /// <value>
    /// The requested update rate.
    /// </value>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when <paramref name="value"/> was not in a valid range of values.
    /// </exception>
    ////////////////////////////////////////////////////////////////////////////////////////////////////

    public int RequestedUpdateRate
    {
        get
        {
            int result = _requestedUpdateRate;
            Contract.Ensures(DAUtilities.IsValidUpdateRate(result));
            return result;
        }
        set
        {
            // The default of -1 means no rate requested. It passes only because IsValidUpdateRate
            // accepts it.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(value), "value",
                "IsValidUpdateRate(updateRate)");
            _requestedUpdateRate = value;
            ContractInvariantMethod();
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Gets or sets the percent deadband.
    /// </summary>
    /// <value>
    /// The percent deadband.
    /// </value>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when <paramref name="value"/> was not in a valid range of values.
    /// </exception>
    ////////////////////////////////////////////////////////////////////////////////////////////////////

    public float PercentDeadband
    {
        get
        {
            float result = _percentDeadband;
            Contract.Ensures(DAUtilities.IsValidPercentDeadband(result));
            return result;
        }
        set
        {
            // Same pattern as the other setters: the value is rejected before the field changes,
            // so the invariant holds whenever the property is read.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidPercentDeadband(value), "value",
                "IsValidPercentDeadband(percentDeadband)");
            _percentDeadband = value;
            ContractInvariantMethod();
        }
    }

    /// <summary>
    /// The explicit calls from the setters run these checks in addition to any checks the contract
    /// rewriter inserts.
    /// </summary>
    [ContractInvariantMethod]
    private void ContractInvariantMethod()
    {
        Contract.Invariant(DAUtilities.IsValidUpdateRate(RequestedUpdateRate));
        Contract.Invariant(DAUtilities.IsValidPercentDeadband(PercentDeadband));
    }

}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Class (type) implemented using OPC DA. This attribute is mandatory so that the factory methods
/// can ensure only properly implemented types are subject to OPC DA mapping.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
[JetBrains.Annotations.MeansImplicitUse]
[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=" + EzOpcVersionInfo.Version +
        ", Culture=neutral, PublicKeyToken=" + EzOpcVersionInfo.PublicKeyToken)]
[ComVisible(false)]
public sealed class DATypeAttribute : Attribute
{
}

}
