namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class EasyDAItemSubscriptionArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server and item descriptors, default group parameters,
    /// and no callback.
    /// </summary>
    public EasyDAItemSubscriptionArguments()
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server and item descriptors, group parameters, callback and state.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="itemDescriptor">The OPC item descriptor that is an argument to the operation.</param>
    /// <param name="groupParameters">The OPC group parameters that are an argument to the operation.</param>
    /// <param name="callback">A callback method to be invoked for each significant monitored item change, or null.</param>
    /// <param name="state">An arbitrary object associated with the operation.</param>
    public EasyDAItemSubscriptionArguments([NotNull] ServerDescriptor serverDescriptor,
        [NotNull] DAItemDescriptor itemDescriptor, [NotNull] DAGroupParameters groupParameters,
        [CanBeNull] EasyDAItemChangedEventHandler callback, [CanBeNull] object state)
        : base(serverDescriptor, itemDescriptor, groupParameters)
    {
        Callback = callback;
        State = state;
    }

    /// <summary>
    /// Initializes a new instance from the given item group arguments (copied, with their state) and callback.
    /// </summary>
    /// <param name="itemGroupArguments">The server and item descriptors, group parameters and state to copy.</param>
    /// <param name="callback">A callback method to be invoked for each significant monitored item change, or null.</param>
    public EasyDAItemSubscriptionArguments([NotNull] DAItemGroupArguments itemGroupArguments,
        [CanBeNull] EasyDAItemChangedEventHandler callback)
        : base(itemGroupArguments)
    {
        Callback = callback;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors and group parameters are
    /// copied as well; the callback and the state object are shared.
    /// </summary>
    /// <param name="itemSubscriptionArguments">The instance being copied.</param>
    public EasyDAItemSubscriptionArguments([NotNull] EasyDAItemSubscriptionArguments itemSubscriptionArguments)
        : base(itemSubscriptionArguments)
    {
        Contract.Requires<ArgumentNullException>(itemSubscriptionArguments != null, "itemSubscriptionArguments");

        Callback = itemSubscriptionArguments.Callback;
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data. The callback is not serialized.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected EasyDAItemSubscriptionArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
    }

    #endregion
}
}
