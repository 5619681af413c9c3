namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class DAItemArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server and item descriptors.
    /// </summary>
    public DAItemArguments()
        : this(DefaultServerDescriptor, DefaultItemDescriptor)
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server and item descriptors.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="itemDescriptor">The OPC item descriptor that is an argument to the operation.</param>
    public DAItemArguments([NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");

        // The invariant is checked once, after both members are set.
        InitializingDataMembers = true;
        ServerDescriptor = serverDescriptor;
        ItemDescriptor = itemDescriptor;
        InitializingDataMembers = false;
        ObjectInvariant();
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors are copied as well; the
    /// state object is shared.
    /// </summary>
    /// <param name="itemArguments">The instance being copied.</param>
    public DAItemArguments([NotNull] DAItemArguments itemArguments)
        : base(itemArguments)
    {
        Contract.Requires<ArgumentNullException>(itemArguments != null, "itemArguments");

        InitializingDataMembers = true;
        ServerDescriptor = new ServerDescriptor(itemArguments.ServerDescriptor);
        ItemDescriptor = new DAItemDescriptor(itemArguments.ItemDescriptor);
        InitializingDataMembers = false;
        ObjectInvariant();
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected DAItemArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The keys must match those written in GetObjectData.
        InitializingDataMembers = true;
        ServerDescriptor = (ServerDescriptor) info.GetValue("ServerDescriptor", typeof(ServerDescriptor));
        ItemDescriptor = (DAItemDescriptor) info.GetValue("ItemDescriptor", typeof(DAItemDescriptor));
        InitializingDataMembers = false;
    }

    #endregion
}
}
