using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
public partial class DAClientMode
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DAClientMode"/> class with default values.
    /// </summary>
    public DAClientMode()
    {
        _allowAsynchronousMethod = DefaultAllowAsynchronousMethod;
        _allowSynchronousMethod = DefaultAllowSynchronousMethod;
        _desiredMethod = DefaultDesiredMethod;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DAClientMode"/> class that is a copy of the given instance.
    /// </summary>
    /// <param name="source">The instance being copied.</param>
    protected DAClientMode([NotNull] DAClientMode source)
        : base(source)
    {
        Contract.Requires<ArgumentNullException>(source != null, "source");
        _allowAsynchronousMethod = source._allowAsynchronousMethod;
        _allowSynchronousMethod = source._allowSynchronousMethod;
        _desiredMethod = source._desiredMethod;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DAClientMode"/> class with serialized data.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
    /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
    protected DAClientMode([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
        // Reads back exactly the keys that GetObjectData writes.
        _allowAsynchronousMethod = info.GetBoolean("AllowAsynchronousMethod");
        _allowSynchronousMethod = info.GetBoolean("AllowSynchronousMethod");
        _desiredMethod = (DAReadWriteMethod)info.GetValue("DesiredMethod", typeof(DAReadWriteMethod));
    }

    #endregion // Constructors
}
}
