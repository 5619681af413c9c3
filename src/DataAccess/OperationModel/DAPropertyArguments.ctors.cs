namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class DAPropertyArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server, node and property descriptors.
    /// </summary>
    public DAPropertyArguments()
        : this(DefaultServerDescriptor, DefaultNodeDescriptor, DefaultPropertyDescriptor)
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server, node and property descriptors.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="nodeDescriptor">The OPC node descriptor that is an argument to the operation.</param>
    /// <param name="propertyDescriptor">The OPC property descriptor that is an argument to the operation.</param>
    public DAPropertyArguments([NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor,
        [NotNull] DAPropertyDescriptor propertyDescriptor)
    {
        Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor");
        Contract.Requires<ArgumentNullException>(propertyDescriptor != null, "propertyDescriptor");

        ServerDescriptor = serverDescriptor;
        NodeDescriptor = nodeDescriptor;
        PropertyDescriptor = propertyDescriptor;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors are copied as well; the
    /// state object is shared.
    /// </summary>
    /// <param name="propertyArguments">The instance being copied.</param>
    public DAPropertyArguments([NotNull] DAPropertyArguments propertyArguments)
        : base(propertyArguments)
    {
        Contract.Requires<ArgumentNullException>(propertyArguments != null, "propertyArguments");

        ServerDescriptor = new ServerDescriptor(propertyArguments.ServerDescriptor);
        NodeDescriptor = new DANodeDescriptor(propertyArguments.NodeDescriptor);
        PropertyDescriptor = new DAPropertyDescriptor(propertyArguments.PropertyDescriptor);
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected DAPropertyArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The keys must match those written in GetObjectData.
        ServerDescriptor = (ServerDescriptor) info.GetValue("ServerDescriptor", typeof(ServerDescriptor));
        NodeDescriptor = (DANodeDescriptor) info.GetValue("NodeDescriptor", typeof(DANodeDescriptor));
        PropertyDescriptor = (DAPropertyDescriptor) info.GetValue("PropertyDescriptor", typeof(DAPropertyDescriptor));
    }

    #endregion
}
}
