namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;

using JetBrains.Annotations;

using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Data;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

#endregion

/// <summary>
/// Holds result of an operation in form of a <see cref="DAVtq"/> (value, timestamp, and quality).
/// </summary>
/// <remarks>
/// A successful result has no <see cref="OperationResult.Exception"/> and carries the <see cref="Vtq"/>; a failed
/// result carries the exception and a negative or zero error code, and no <see cref="Vtq"/>.
/// </remarks>
[Serializable]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_DAVtqResult))]
[ComVisible(true)]
[Description("Holds result of an operation in form of a DAVtq (value, timestamp, and quality).")]
[Designable]
[Guid("3A861E6B-FA9D-4E6A-B337-F6C26D2F2170")]
[KnownType(typeof(DAVtq))]
[MembersFrom(typeof(_OperationResult))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
public class DAVtqResult : OperationResult, _DAVtqResult
{
    #region Construction

    /// <summary>
    /// Initializes a new instance that represents success, with no state and no <see cref="Vtq"/>.
    /// </summary>
    public DAVtqResult()
    {
    }

    /// <summary>
    /// Initializes a new instance with the given state, exception and error code (a failure when the exception is
    /// not null).
    /// </summary>
    /// <param name="state">The state object of the operation arguments.</param>
    /// <param name="exception">The exception that made the operation fail.</param>
    /// <param name="errorCode">The error code (negative or zero when <paramref name="exception"/> is not null).</param>
    public DAVtqResult([CanBeNull] object state, [CanBeNull] Exception exception, int errorCode)
        : base(state, exception, errorCode)
    {
    }

    /// <summary>
    /// Initializes a new instance that represents a successful result carrying the given <see cref="DAVtq"/>.
    /// </summary>
    /// <param name="state">The state object of the operation arguments.</param>
    /// <param name="vtq">The value, timestamp and quality that is the result of the operation.</param>
    public DAVtqResult([CanBeNull] object state, [NotNull] DAVtq vtq)
        : base(state, null, 0)
    {
        Contract.Requires<ArgumentNullException>(vtq != null, "vtq");

        _vtq = vtq;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance.
    /// </summary>
    /// <param name="vtqResult">The instance being copied.</param>
    public DAVtqResult([NotNull] DAVtqResult vtqResult)
        : base(vtqResult)
    {
        Contract.Requires<ArgumentNullException>(vtqResult != null, "vtqResult");

        _vtq = vtqResult._vtq;
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    /// <param name="info">The serialization data.</param>
    /// <param name="context">The serialization context.</param>
    protected DAVtqResult([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The key must match the one written in GetObjectData.
        _vtq = (DAVtq) info.GetValue("Vtq", typeof(DAVtq));
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Status information. For a successful result carrying a <see cref="Vtq"/>, it is given by the quality.
    /// </summary>
    [Description("Status information.")]
    public override StatusInfo StatusInfo
    {
        get
        {
            if (Succeeded && (_vtq != null))
                return _vtq.Quality.StatusInfo;
            return base.StatusInfo;
        }
    }

    /// <summary>
    /// Gets or sets a <see cref="DAVtq"/> (value, timestamp and quality) that is a successful result of the operation.
    /// </summary>
    [CanBeNull]
    [DefaultValue(null)]
    [Description("Gets or sets a DAVtq (value, timestamp and quality) that is a successful result of the operation.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAVtq")]
    public DAVtq Vtq
    {
        get { return _vtq; }
        set { _vtq = value; }
    }

    #endregion

    #region Public methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    public override bool Equals([CanBeNull] object obj)
    {
        // The base compares the exact runtime type and its own members.
        if (!base.Equals(obj))
            return false;
        return ((DAVtqResult) obj).Vtq == Vtq;
    }

    /// <summary>Returns the hash code for this object.</summary>
    public override int GetHashCode()
    {
        return base.GetHashCode() ^ ((_vtq == null) ? 0 : _vtq.GetHashCode());
    }

    /// <summary>
    /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the object.
    /// </summary>
    [SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(info != null);

        NoContract.RequiresNotNull(info, "info");
        base.GetObjectData(info, context);
        info.AddValue("Vtq", _vtq);
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Reads the members of this object from the content of its XML element.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        // Base elements first, then Vtq, in the order WriteXmlElement writes them.
        base.ReadXmlElement(reader);
        Vtq = reader.DeserializeIfPresent<DAVtq>("Vtq", XmlNs);
    }

    /// <summary>
    /// Writes the members of this object as the content of its XML element.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");

        base.WriteXmlElement(writer);
        writer.SerializeIfNotNull("Vtq", XmlNs, Vtq);
    }

    #endregion

    #region Private members

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return ObjectUtilities.DataContractStaticNamespace<DAVtqResult>(this);
        }
    }

    [CanBeNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DAVtq _vtq;

    #endregion
}
}
