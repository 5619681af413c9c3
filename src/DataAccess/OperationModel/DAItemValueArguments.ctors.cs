namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

#endregion

public partial class DAItemValueArguments
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with the default (null) server and item descriptors, and a null value.
    /// </summary>
    public DAItemValueArguments()
        : this(DefaultServerDescriptor, DefaultItemDescriptor, null)
    {
    }

    /// <summary>
    /// Initializes a new instance with the given server and item descriptors, and value.
    /// </summary>
    /// <param name="serverDescriptor">The OPC server descriptor that is an argument to the operation.</param>
    /// <param name="itemDescriptor">The OPC item descriptor that is an argument to the operation.</param>
    /// <param name="value">The data value that is an argument to the operation.</param>
    public DAItemValueArguments([NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor,
        [CanBeNull] object value)
        : base(serverDescriptor, itemDescriptor)
    {
        Value = value;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The descriptors are copied as well; the
    /// value and the state object are shared.
    /// </summary>
    /// <param name="itemValueArguments">The instance being copied.</param>
    public DAItemValueArguments([NotNull] DAItemValueArguments itemValueArguments)
        : base(itemValueArguments)
    {
        Contract.Requires<ArgumentNullException>(itemValueArguments != null, "itemValueArguments");

        Value = itemValueArguments.Value;
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected DAItemValueArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The key must match the one written in GetObjectData.
        Value = info.GetValue("Value", typeof(object));
    }

    #endregion
}
}
