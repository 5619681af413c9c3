namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class DAItemGroupArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server and item descriptors, and default group parameters.
    /// </summary>
    public DAItemGroupArguments()
        : this(DefaultServerDescriptor, DefaultItemDescriptor, DefaultGroupParameters)
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server and item descriptors, and group parameters.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="itemDescriptor">The OPC item descriptor that is an argument to the operation.</param>
    /// <param name="groupParameters">The OPC group parameters that are an argument to the operation.</param>
    public DAItemGroupArguments([NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor,
        [NotNull] DAGroupParameters groupParameters)
        : base(serverDescriptor, itemDescriptor)
    {
        Contract.Requires<ArgumentNullException>(groupParameters != null, "groupParameters");

        InitializingDataMembers = true;
        GroupParameters = groupParameters;
        InitializingDataMembers = false;
        ObjectInvariant();
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors and group parameters are
    /// copied as well; the state object is shared.
    /// </summary>
    /// <param name="itemGroupArguments">The instance being copied.</param>
    public DAItemGroupArguments([NotNull] DAItemGroupArguments itemGroupArguments)
        : base(itemGroupArguments)
    {
        Contract.Requires<ArgumentNullException>(itemGroupArguments != null, "itemGroupArguments");

        InitializingDataMembers = true;
        GroupParameters = new DAGroupParameters(itemGroupArguments.GroupParameters);
        InitializingDataMembers = false;
        ObjectInvariant();
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected DAItemGroupArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The key must match the one written in GetObjectData.
        InitializingDataMembers = true;
        GroupParameters = (DAGroupParameters) info.GetValue("GroupParameters", typeof(DAGroupParameters));
        InitializingDataMembers = false;
    }

    #endregion
}
}
