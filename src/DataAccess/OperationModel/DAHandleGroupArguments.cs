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
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

#endregion

/// <summary>
/// Holds an integer handle, and OPC group parameters, as arguments to some operation.
/// </summary>
[CLSCompliant(true)]
[Serializable, ClassInterface(ClassInterfaceType.None), ComVisible(true)]
[ComDefaultInterface(typeof(_DAHandleGroupArguments))]
[Description("Holds an integer handle, and OPC group parameters, as arguments to some operation.")]
[Designable]
[Guid("DE7B2C88-2B8F-4208-ABFA-A9DE7CF2160D")]
[KnownType(typeof(DAGroupParameters))]
[MembersFrom(typeof(_HandleArguments))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public class DAHandleGroupArguments : HandleArguments, _DAHandleGroupArguments, ICloneable
{
    #region Construction

    /// <summary>
    /// Initializes a new instance with a zero handle and default group parameters.
    /// </summary>
    public DAHandleGroupArguments()
    {
        _groupParameters = DefaultGroupParameters;
    }

    /// <summary>
    /// Initializes a new instance with the given handle and group parameters.
    /// </summary>
    /// <param name="handle">The integer handle that is an argument to the operation.</param>
    /// <param name="groupParameters">The OPC group parameters that are an argument to the operation.</param>
    public DAHandleGroupArguments(int handle, [NotNull] DAGroupParameters groupParameters)
        : base(handle)
    {
        Contract.Requires<ArgumentNullException>(groupParameters != null, "groupParameters");

        _groupParameters = groupParameters;
    }

    /// <summary>
    /// Initializes a new instance that is a copy of the given instance. The group parameters are copied as well.
    /// </summary>
    /// <param name="handleGroupArguments">The instance being copied.</param>
    public DAHandleGroupArguments([NotNull] DAHandleGroupArguments handleGroupArguments)
        : base(handleGroupArguments)
    {
        Contract.Requires<ArgumentNullException>(handleGroupArguments != null, "handleGroupArguments");

        _groupParameters = new DAGroupParameters(handleGroupArguments.GroupParameters);
    }

    /// <summary>
    /// Initializes a new instance from binary serialization data.
    /// </summary>
    /// <param name="info">The serialization data.</param>
    /// <param name="context">The serialization context.</param>
    protected DAHandleGroupArguments([NotNull] SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");

        // The key must match the one written in GetObjectData.
        _groupParameters = (DAGroupParameters) info.GetValue("GroupParameters", typeof(DAGroupParameters));
    }

    #endregion

    #region Public default values

    /// <summary>
    /// Gets the default value for the <see cref="GroupParameters" /> property.
    /// </summary>
    [NotNull]
    public static DAGroupParameters DefaultGroupParameters
    {
        get
        {
            Contract.Ensures(Contract.Result<DAGroupParameters>() != null);
            return DAGroupParameters.Default;
        }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets the OPC group parameters that are an argument to the operation.
    /// </summary>
    /// <exception cref="ArgumentNullException">Cannot set to a null reference.</exception>
    [DataMember]
    [Description("Gets or sets the OPC group parameters that are an argument to the operation.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [PropertyBehavior(true)]
    public DAGroupParameters GroupParameters
    {
        get
        {
            Contract.Ensures(Contract.Result<DAGroupParameters>() != null);
            return _groupParameters;
        }
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            _groupParameters = value;
        }
    }

    #endregion

    #region Public methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    public override bool Equals([CanBeNull] object obj)
    {
        // The base compares the exact runtime type, the state and the handle.
        return base.Equals(obj) && (((DAHandleGroupArguments) obj).GroupParameters == GroupParameters);
    }

    /// <summary>Returns the hash code for this object.</summary>
    public override int GetHashCode()
    {
        return base.GetHashCode() ^ GroupParameters.GetHashCode();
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
        info.AddValue("GroupParameters", GroupParameters);
    }

    #endregion

    #region Implementation of interfaces

    object ICloneable.Clone()
    {
        Contract.Ensures(Contract.Result<object>() != null);
        return Clone();
    }

    string _DAHandleGroupArguments.DisplayString
    {
        get { return ToString(); }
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

        // Base elements first, then GroupParameters, in the order WriteXmlElement writes them.
        base.ReadXmlElement(reader);
        GroupParameters = reader.DeserializeWithDefault("GroupParameters", XmlNs, DefaultGroupParameters);
    }

    /// <summary>
    /// Writes the members of this object as the content of its XML element.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");

        base.WriteXmlElement(writer);
        writer.SerializeWithDefault("GroupParameters", XmlNs, GroupParameters, DefaultGroupParameters);
    }

    /// <summary>
    /// Contract invariant method.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
        Contract.Invariant(_groupParameters != null);
    }

    #endregion

    #region Private members

    [NotNull]
    private DAHandleGroupArguments Clone()
    {
        Contract.Ensures(Contract.Result<DAHandleGroupArguments>() != null);
        return new DAHandleGroupArguments(this);
    }

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return ObjectUtilities.DataContractStaticNamespace<DAHandleGroupArguments>(this);
        }
    }

    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DAGroupParameters _groupParameters;

    #endregion
}
}
