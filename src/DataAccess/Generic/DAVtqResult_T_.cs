using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using JetBrains.Annotations;

using BriviNex.EasyOpc.DataAccess.OperationModel;


namespace BriviNex.EasyOpc.DataAccess.Generic
{

/// <summary>
/// Holds result of an operation in form of a <see cref="DAVtq{T}"/> (value, timestamp, and quality), with a value
/// of a specific type.
/// </summary>
[ComVisible(false)]
[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
[Serializable]
public class DAVtqResult<T> : DAVtqResult
{
    /// <summary>
    /// Initializes a new instance that represents success, with no state and no Vtq.
    /// </summary>
    public DAVtqResult()
    {
    }

    /// <summary>
    /// Initializes a new instance from a non-generic <see cref="DAVtqResult"/>. Its Vtq, if any, is converted to a
    /// <see cref="DAVtq{T}"/>, so its value must be null or a <typeparamref name="T"/>.
    /// </summary>
    /// <param name="vtqResult">The non-generic result to copy.</param>
    public DAVtqResult([NotNull] DAVtqResult vtqResult)
        : base(vtqResult)
    {
        base.Vtq = DAVtq<T>.FromDAVtq(vtqResult.Vtq);
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    protected DAVtqResult([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// Gets or sets a <see cref="DAVtq{T}"/> (value, timestamp and quality) that is a successful result of the
    /// operation.
    /// <para>
    /// Same as <see cref="DAVtqResult.Vtq"/>, but with a more specific data type.
    /// </para>
    /// </summary>
    [CanBeNull]
    public new DAVtq<T> Vtq
    {
        get { return base.Vtq as DAVtq<T>; }
        set { base.Vtq = value; }
    }
}

}
