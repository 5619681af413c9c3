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

using JetBrains.Annotations;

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

#endregion

/// <summary>
/// Holds a OPC server and item descriptor and a data value, as arguments to some operation.
/// The specification of DA item value arguments is compatible between the different components
/// and different versions of EasyDAClient.
/// </summary>
[CLSCompliant(true)]
[Serializable, ClassInterface(ClassInterfaceType.None), ComVisible(true)]
[ComDefaultInterface(typeof(_DAItemValueArguments))]
[Description("Holds an OPC server and item descriptor, and OPC group parameters, as arguments to some operation.")]
[Designable]
[Guid("1DAA6BDB-354E-413D-9BBB-1B7CCA230BD9")]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.DAItemValueArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[MembersFrom(typeof(_DAItemArguments))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAItemValueArguments: DAItemArguments, _DAItemValueArguments, ICloneable
{
    #region Private instance fields

    /// <summary>
    /// The value.
    /// </summary>
    [CanBeNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private object _value;

    #endregion

    #region Nontrivial operators

    /// <summary>
    /// Determines whether the left parameter object has the same value as the right parameter object.
    /// </summary>
    public static bool operator ==([CanBeNull] DAItemValueArguments args1, [CanBeNull] DAItemValueArguments args2)
    {
        // Handles null and identity as in DAItemArguments. Value may be null on both sides and
        // still compare equal.
        return (ReferenceEquals(args1, args2) ? true :
            ((object) args1 == null) || ((object) args2 == null) ? false :
            args1.Equals(args2));
    }

    /// <summary>
    /// Determines whether the left parameter object has a different value from the right parameter object.
    /// </summary>
    public static bool operator !=([CanBeNull] DAItemValueArguments args1, [CanBeNull] DAItemValueArguments args2)
    {
        return !(args1 == args2);
    }

    #endregion

    #region Public default values

    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets the data value that is an argument to the operation.
    /// </summary>
    [DataMember]
    [Description("Gets or sets the data value that is an argument to the operation.")]
    [DefaultValue(null)]
    [PropertyBehavior(true)]
    [ValidValue(null)]
    [ValidValues("BriviNex.BaseLibFactory.ObjectInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public object Value
    {
        get
        {
            return _value;
        }
        set
        {
            // The flag is set while CheckValue runs, so any invariant evaluation it triggers is
            // skipped.
            bool saved = InitializingDataMembers;
            InitializingDataMembers = true;
            // Runs before the assignment, so an override that throws leaves the old value in
            // place.
            CheckValue(value);
            _value = value;
            // Restores the earlier flag rather than clearing it, so a set made during an enclosing
            // initialization stays guarded.
            InitializingDataMembers = saved;

            ObjectInvariant();
        }
    }

    #endregion

    #region Public methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    public override bool Equals(object obj)
    {
        // Exact type match, as in the base, so a.Equals(b) and b.Equals(a) agree.
        if ((obj == null) || (GetType() != obj.GetType()))
            return false;
        DAItemValueArguments other = (DAItemValueArguments) obj;
        return Equals(other);
    }

    /// <summary>Returns the hash code for this object.</summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public override int GetHashCode()
    {
        unchecked
        {
            // Value may be null, so the hash goes through the helper rather than
            // Value.GetHashCode(), which would throw for null.
            return base.GetHashCode() ^ ObjectUtilities.GetHashCode(Value);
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

        // This class lists ICloneable again, so the interface maps here and the copy is a
        // DAItemValueArguments.
        return Clone();
    }

    #endregion

    #region Implementation of interface ISerializable
    /// <summary>
    /// Gets the object data.
    /// </summary>
    [SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Contracts", "CC1035")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(info != null);

        bool old = InitializingDataMembers;
        InitializingDataMembers = true;

        NoContract.RequiresNotNull(info, "info");

        // Base data goes first. "Value" is added even when it is null.
        base.GetObjectData(info, context);

        // Add data
        info.AddValue("Value", Value);

        InitializingDataMembers = old;
        ObjectInvariant();
    }
    #endregion

    #region Implementation of interface _DAItemValueArguments

    /// <summary>
    /// Returns a string suitable as a textual presentation of the object.
    /// </summary>
    string _DAItemValueArguments.DisplayString
    {
        get
        {
            return ToString();
        }
    }

    /// <summary>
    /// Sets the data value that is an argument to the operation.
    /// </summary>
    /// <param name="value">The new value.</param>
    void _DAItemValueArguments.SetValue(object value)
    {
        // COM callers go through the property, so CheckValue and the invariant run for them too.
        Value = value;
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Determines whether the specified value is equal to the current instance.
    /// </summary>
    /// <param name="other">
    /// The value to compare with the current instance. Cannot be null reference.
    /// </param>
    /// <returns>
    /// true if the value parameter equals the value of the current instance; otherwise, false.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] DAItemValueArguments other)
    {
        Contract.Requires<ArgumentNullException>(other != null, "other");
        // object.Equals is true when both are null and otherwise uses the first value's Equals, so
        // the boxed type matters. A boxed int 5 and a boxed long 5 are not equal, and two arrays
        // are equal only when they are the same instance.
        return
            base.Equals(other) &&
            (true
            && object.Equals(other.Value, Value)
            );
    }

    /// <summary>
    /// Checks a value.
    /// </summary>
    /// <param name="value">The value to check.</param>
    protected virtual void CheckValue([CanBeNull] object value)
    {
    }

    /// <summary>
    /// Implements (overrides) the template method for reading the element into the object.
    /// </summary>
    /// <param name="reader">The XML reader.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        base.ReadXmlElement(reader);

        // No default is passed here. Assigning through the property runs CheckValue on the value
        // read from XML.
        Value = reader.NetDeserialize<object>("Value", XmlNs);
    }

    /// <summary>
    /// Implements (overrides) the template method for writing the element from the object.
    /// </summary>
    /// <param name="writer">The XML writer.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");

        base.WriteXmlElement(writer);

        // Paired with NetDeserialize in ReadXmlElement, so the element name must match there.
        writer.NetSerialize("Value", XmlNs, Value);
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
    private DAItemValueArguments Clone()
    {
        Contract.Ensures(Contract.Result<DAItemValueArguments>() != null);

        return new DAItemValueArguments(this);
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
    Type _DAItemValueArguments.GetType()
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
        // Adds no checks of its own, since Value may be null. The base invariant still runs first,
        // before the guard.
        base.ObjectInvariant();
        if (InitializingDataMembers)
            return;
        InitializingDataMembers = true;
        try
        {
        }
        finally
        {
            InitializingDataMembers = false;
        }
    }

    #endregion
}
}
