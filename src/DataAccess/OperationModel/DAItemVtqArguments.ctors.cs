namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class DAItemVtqArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server and item descriptors, and the default VTQ.
    /// </summary>
    public DAItemVtqArguments()
        : this(DefaultServerDescriptor, DefaultItemDescriptor, DefaultVtq)
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server and item descriptors, and VTQ.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="itemDescriptor">The OPC item descriptor that is an argument to the operation.</param>
    /// <param name="vtq">The value, timestamp and quality that is an argument to the operation.</param>
    public DAItemVtqArguments([NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor,
        [NotNull] DAVtq vtq)
        : base(serverDescriptor, itemDescriptor)
    {
        Contract.Requires<ArgumentNullException>(vtq != null, "vtq");

        Vtq = vtq;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors are copied as well; the
    /// VTQ and the state object are shared.
    /// </summary>
    /// <param name="itemVtqArguments">The instance being copied.</param>
    public DAItemVtqArguments([NotNull] DAItemVtqArguments itemVtqArguments)
        : base(itemVtqArguments)
    {
        Contract.Requires<ArgumentNullException>(itemVtqArguments != null, "itemVtqArguments");

        Vtq = itemVtqArguments.Vtq;
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected DAItemVtqArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The key must match the one written in GetObjectData.
        Vtq = (DAVtq) info.GetValue("Vtq", typeof(DAVtq));
    }

    #endregion
}
}
