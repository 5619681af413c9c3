namespace BriviNex.EasyOpc.DataAccess.OperationModel
{
#region Using directives

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Reflection;
using BriviNex.BaseLib.Runtime;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

using Array = System.Array;

using JetBrains.Annotations;

#endregion

/// <summary>
/// Holds a OPC server and item descriptors and OPC group parameters as arguments to some operation.
/// The specification of DA item group arguments is compatible between the different components
/// and different versions of EasyDAClient.
/// </summary>
[CLSCompliant(true)]
[Serializable, ClassInterface(ClassInterfaceType.None), ComVisible(true)]
[ComDefaultInterface(typeof(_DAItemGroupArguments))]
[Description("Holds an OPC server and item descriptor, and OPC group parameters, as arguments to some operation.")]
[Designable]
[Guid("9942854B-9730-4367-85F8-FA53300A4216")]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.DAItemGroupArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(DAGroupParameters))]
[MembersFrom(typeof(_DAItemArguments))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAItemGroupArguments: DAItemArguments, _DAItemGroupArguments, ICloneable
{
    #region Private instance fields

    /// <summary>
    /// OPC group parameters.
    /// </summary>
    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DAGroupParameters _groupParameters;

    #endregion

    #region Nontrivial operators

    /// <summary>
    /// Determines whether the left parameter object has the same value as the right parameter object.
    /// </summary>
    public static bool operator ==([CanBeNull] DAItemGroupArguments left, [CanBeNull] DAItemGroupArguments right)
    {
        // Handles null and identity as in DAItemArguments. The typed Equals here also compares
        // GroupParameters.
        return (ReferenceEquals(left, right) ? true :
            ((object) left == null) || ((object) right == null) ? false :
            left.Equals(right));
    }

    /// <summary>
    /// Determines whether the left parameter object has a different value from the right parameter object.
    /// </summary>
    public static bool operator !=([CanBeNull] DAItemGroupArguments left, [CanBeNull] DAItemGroupArguments right)
    {
        // Defined as the negation of == so the two operators stay consistent.
        return !(left == right);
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
            // DAGroupParameters.Default is a real object, so the non-null rule holds after a
            // reset.
            return DAGroupParameters.Default;
        }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets the OPC group parameters that are an argument to the operation.
    /// </summary>
    [DataMember]
    [Description("Gets or sets the OPC group parameters that are an argument to the operation.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [PropertyBehavior(true)]
    [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAGroupParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [ValidValues(typeof(DAGroupParameters))]
    public DAGroupParameters GroupParameters
    {
        get
        {
            Contract.Ensures(Contract.Result<DAGroupParameters>() != null);

            return _groupParameters;
        }
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        set
        {
            // Null is rejected before assignment, so the previous parameters stay in place when
            // this throws.
            Contract.Requires<ArgumentNullException>(value != null, "value");
            _groupParameters = value;
            // This invariant check also runs the base class checks on the descriptors.
            ObjectInvariant();
        }
    }

    #endregion

    #region Public methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    public override bool Equals(object obj)
    {
        // Exact type match: an item arguments instance never equals a group arguments instance,
        // even with the same descriptors.
        if ((obj == null) || (GetType() != obj.GetType()))
            return false;
        DAItemGroupArguments other = (DAItemGroupArguments) obj;
        return Equals(other);
    }

    /// <summary>Returns the hash code for this object.</summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public override int GetHashCode()
    {
        unchecked
        {
            // The base hash already covers the descriptors. GroupParameters is the only member
            // added, matching Equals.
            return base.GetHashCode() ^ GroupParameters.GetHashCode();
        }
    }

    #endregion

    #region Implementation of interface ICloneable

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    object ICloneable.Clone()
    {
        Contract.Ensures(Contract.Result<object>() != null);

        // This class lists ICloneable again, so the interface maps here and a clone keeps the
        // derived type.
        return Clone();
    }

    #endregion

    #region Implementation of interface ISerializable

    /// <summary>
    /// Gets the object data.
    /// </summary>
    [SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(info != null);

        // Handles the flag as the base does: set for the write, restored to its earlier value,
        // then the invariant checked.
        bool old = InitializingDataMembers;
        InitializingDataMembers = true;

        NoContract.RequiresNotNull(info, "info");

        // The base adds the server and item descriptors first. "GroupParameters" is the only key
        // this class adds.
        base.GetObjectData(info, context);

        // Add data
        info.AddValue("GroupParameters", GroupParameters);

        InitializingDataMembers = old;
        ObjectInvariant();
    }

    #endregion

    #region Implementation of interface _DAItemGroupArguments

    /// <summary>
    /// Returns a string suitable as a textual presentation of the object.
    /// </summary>
    string _DAItemGroupArguments.DisplayString
    {
        get
        {
            return ToString();
        }
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Determines whether the specified value is equal to the current instance.
    /// </summary>
    /// <param name="other">The value to compare.</param>
    /// <returns>true if the value parameter equals the value of the current instance; otherwise, false.</returns>
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] DAItemGroupArguments other)
    {
        Contract.Requires<ArgumentNullException>(other != null, "other");
        // base.Equals(other) binds to the non-virtual typed overload of DAItemArguments, which
        // compares the descriptors.
        return
            base.Equals(other) &&
            (other.GroupParameters == GroupParameters);
    }

    /// <summary>
    /// Reads the element into the instance of this class.
    /// </summary>
    /// <param name="reader">The XML reader to read the element from.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        // Base elements come first, matching the order in WriteXmlElement.
        base.ReadXmlElement(reader);

        // Assigned through the property, so a null result is rejected and the invariant runs.
        GroupParameters = reader.DeserializeWithDefault("GroupParameters", XmlNs, DefaultGroupParameters);
    }

    /// <summary>
    /// Writes the element from the instance of this class.
    /// </summary>
    /// <param name="writer">The XML writer to write the element to.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");

        base.WriteXmlElement(writer);
        // for each property

        writer.SerializeWithDefault("GroupParameters", XmlNs, GroupParameters, DefaultGroupParameters);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Resets the value of the <see cref="GroupParameters" />.
    /// </summary>
    private void ResetGroupParameters()
    {
        // Found by name by the component model together with ShouldSerializeGroupParameters. Keep
        // both in step with the property name.
        GroupParameters = DefaultGroupParameters;
    }

    /// <summary>
    /// Determines whether the value of the <see cref="GroupParameters" /> should be serialized.
    /// </summary>
    private bool ShouldSerializeGroupParameters()
    {
        return GroupParameters != DefaultGroupParameters;
    }

    #endregion

    #region Private properties

    /// <summary>
    /// Static part of the XML namespace.
    /// </summary>
    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return ObjectUtilities.DataContractStaticNamespace(this);
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Clones (creates a "deep" copy) of this object.
    /// </summary>
    [NotNull]
    private DAItemGroupArguments Clone()
    {
        Contract.Ensures(Contract.Result<DAItemGroupArguments>() != null);

        return new DAItemGroupArguments(this);
    }

    #endregion

    #region Explicit interface implementations (use is discouraged)

    /// <summary>
    /// Gets the <see cref="Type" /> of the current instance.
    /// </summary>
    /// <returns>
    /// The exact runtime type of the current instance.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    Type _DAItemGroupArguments.GetType()
    {
        return base.GetType();
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Contract invariant method.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        // The base invariant runs before this class sets the flag. Calling it after the flag is
        // set would make the base return without checking its descriptors. When the flag is
        // already set on entry, both return without checks.
        base.ObjectInvariant();
        if (InitializingDataMembers)
            return;
        InitializingDataMembers = true;
        try
        {
            Contract.Invariant(_groupParameters != null);
        }
        finally
        {
            // Reached only when the flag was false on entry, so clearing it restores the earlier
            // state.
            InitializingDataMembers = false;
        }
    }

    #endregion
}
}
