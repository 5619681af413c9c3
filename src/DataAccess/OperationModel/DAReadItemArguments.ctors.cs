namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class DAReadItemArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server and item descriptors, and default read parameters.
    /// </summary>
    public DAReadItemArguments()
        : this(DefaultServerDescriptor, DefaultItemDescriptor, DefaultReadParameters)
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server and item descriptors, and read parameters.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="itemDescriptor">The OPC item descriptor that is an argument to the operation.</param>
    /// <param name="readParameters">The parameters for the OPC read operation, such as the data source or value age.</param>
    public DAReadItemArguments([NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor,
        [NotNull] DAReadParameters readParameters)
        : base(serverDescriptor, itemDescriptor)
    {
        Contract.Requires<ArgumentNullException>(readParameters != null, "readParameters");

        ReadParameters = readParameters;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors and read parameters are
    /// copied as well; the state object is shared.
    /// </summary>
    /// <param name="readItemArguments">The instance being copied.</param>
    public DAReadItemArguments([NotNull] DAReadItemArguments readItemArguments)
        : base(readItemArguments)
    {
        Contract.Requires<ArgumentNullException>(readItemArguments != null, "readItemArguments");

        ReadParameters = new DAReadParameters(readItemArguments.ReadParameters);
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected DAReadItemArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The key must match the one written in GetObjectData.
        ReadParameters = (DAReadParameters) info.GetValue("ReadParameters", typeof(DAReadParameters));
    }

    #endregion
}
}
