namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class EasyDAItemChangedEventArgs
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with default arguments, no exception and no VTQ.
    /// </summary>
    public EasyDAItemChangedEventArgs()
        : this(DefaultArguments)
    {
    }

    /// <summary>
    /// Initializes a new instance for the given subscription arguments, with no exception and no VTQ.
    /// </summary>
    /// <param name="arguments">The arguments that were used to subscribe to the item.</param>
    public EasyDAItemChangedEventArgs([NotNull] EasyDAItemSubscriptionArguments arguments)
    {
        Contract.Requires<ArgumentNullException>(arguments != null, "arguments");

        _arguments = arguments;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The arguments are copied (callers set their State and Callback on the copy); the VTQ is shared.
    /// </summary>
    /// <param name="eventArgs">The instance being copied.</param>
    public EasyDAItemChangedEventArgs([NotNull] EasyDAItemChangedEventArgs eventArgs)
        : base(eventArgs)
    {
        Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");

        _arguments = new EasyDAItemSubscriptionArguments(eventArgs._arguments);
        Vtq = eventArgs._vtq;
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected EasyDAItemChangedEventArgs([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The keys must match those written in GetObjectData.
        _arguments = (EasyDAItemSubscriptionArguments) info.GetValue("Arguments", typeof(EasyDAItemSubscriptionArguments));
        Vtq = (DAVtq) info.GetValue("Vtq", typeof(DAVtq));
    }

    #endregion
}
}
