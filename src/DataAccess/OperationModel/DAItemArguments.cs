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
/// Holds a OPC server and item descriptor as arguments to some operation. The specification of DA item
/// arguments is compatible between the different components and different versions of EasyDAClient.
/// </summary>
[CLSCompliant(true)]
[Serializable, ClassInterface(ClassInterfaceType.None), ComVisible(true)]
[ComDefaultInterface(typeof(_DAItemArguments))]
[Description("Holds an OPC server and item descriptor, as arguments to some operation.")]
[Designable]
[Guid("248DDD9E-AAF6-4C38-9554-A5CD1B9CF8BE")]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.OperationModel.DAItemArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[KnownType(typeof(ServerDescriptor))]
[KnownType(typeof(DAItemDescriptor))]
[MembersFrom(typeof(_OperationArguments))]
[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class DAItemArguments: OperationArguments, _DAItemArguments, ICloneable
{
    #region Private instance fields

    /// <summary>
    /// OPC server descriptor.
    /// </summary>
    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ServerDescriptor _serverDescriptor;

    /// <summary>
    /// OPC item descriptor.
    /// </summary>
    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DAItemDescriptor _itemDescriptor;

    #endregion

    #region Protected instance fields

    /// <summary>
    /// Indicates that data members are being initialized, or the invariant is being evaluated.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    protected bool InitializingDataMembers;

    #endregion

    #region Nontrivial operators

    /// <summary>
    /// Determines whether the left parameter object has the same value as the right parameter object.
    /// </summary>
    public static bool operator ==([CanBeNull] DAItemArguments itemArguments1, [CanBeNull] DAItemArguments itemArguments2)
    {
        // Both null or the same instance count as equal. The casts to object keep the null tests
        // from calling this operator again. Otherwise the typed Equals overload compares the
        // values.
        return (ReferenceEquals(itemArguments1, itemArguments2) ? true :
            ((object) itemArguments1 == null) || ((object) itemArguments2 == null) ? false :
            itemArguments1.Equals(itemArguments2));
    }

    /// <summary>
    /// Determines whether the left parameter object has a different value from the right parameter object.
    /// </summary>
    public static bool operator !=([CanBeNull] DAItemArguments itemArguments1, [CanBeNull] DAItemArguments itemArguments2)
    {
        // Defined as the negation of == so the two operators never disagree.
        return !(itemArguments1 == itemArguments2);
    }

    #endregion

    #region Public default values

    /// <summary>
    /// Gets the default value for the <see cref="ItemDescriptor" /> property.
    /// </summary>
    [NotNull]
    public static DAItemDescriptor DefaultItemDescriptor
    {
        get
        {
            Contract.Ensures(Contract.Result<DAItemDescriptor>() != null);
            // Returns a Null descriptor object rather than a null reference, so the property's
            // non-null rule still holds after a reset.
            return DAItemDescriptor.Null;
        }
    }

    /// <summary>
    /// Gets the default value for the <see cref="ServerDescriptor" /> property.
    /// </summary>
    [NotNull]
    public static ServerDescriptor DefaultServerDescriptor
    {
        get
        {
            Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
            return ServerDescriptor.Null;
        }
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets the OPC server descriptor that is an argument to the operation.
    /// </summary>
    /// <exception cref="ArgumentNullException">Cannot set to a null reference.</exception>
    /// <exception cref="InvalidOperationException">The object is read-only.</exception>
    [DataMember]
    [Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [ValidValues("BriviNex.EasyOpcClassicFactory.ServerDescriptorInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [ValidValues(typeof(ServerDescriptor))]
    [PropertyBehavior(true)]
    public ServerDescriptor ServerDescriptor
    {
        get
        {
            Contract.Ensures(Contract.Result<ServerDescriptor>() != null);

            return _serverDescriptor;
        }
        set
        {
            // Null is rejected before the field changes, so the field keeps its previous value
            // when this throws.
            Contract.Requires<ArgumentNullException>(value != null, "value");
            _serverDescriptor = value;
            // The invariant is checked again after every assignment. It returns at once while
            // InitializingDataMembers is set.
            ObjectInvariant();
        }
    }

    /// <summary>
    /// Gets or sets the OPC item descriptor that is an argument to the operation.
    /// </summary>
    /// <exception cref="ArgumentNullException">Cannot set to a null reference.</exception>
    /// <exception cref="InvalidOperationException">The object is read-only.</exception>
    [DataMember]
    [Description("Gets or sets the OPC item descriptor that is an argument to the operation.")]
    [InvalidValue(null, typeof(ArgumentNullException))]
    [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.DAItemDescriptorInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [ValidValues(typeof(DAItemDescriptor))]
    [PropertyBehavior(true)]
    public DAItemDescriptor ItemDescriptor
    {
        get
        {
            Contract.Ensures(Contract.Result<DAItemDescriptor>() != null);

            return _itemDescriptor;
        }
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");
            _itemDescriptor = value;
            ObjectInvariant();
        }
    }
    #endregion

    #region Public methods

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    [ContractVerification(false)]
    public override bool Equals([CanBeNull] object obj)
    {
        // Requires the exact runtime type, so a base instance never equals a derived one with the
        // same descriptors. This also makes a.Equals(b) and b.Equals(a) agree.
        if ((obj == null) || (GetType() != obj.GetType()))
            return false;
        DAItemArguments other = (DAItemArguments) obj;
        return Equals(other);
    }

    /// <summary>Returns the hash code for this object.</summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public override int GetHashCode()
    {
        unchecked
        {
            // Combines only members that Equals compares, so equal objects get equal hashes. XOR
            // ignores order and cancels equal parts: if both descriptors hash to 7, then 7 ^ 7 = 0
            // and only the base hash is left.
            return base.GetHashCode() ^ ServerDescriptor.GetHashCode() ^ ItemDescriptor.GetHashCode();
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

        // Returns the private typed copy. Derived classes list ICloneable again, so for them the
        // interface maps to their own Clone.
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
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(info != null);

        // The flag stays set for the whole write, so invariant checks reached from the base are
        // skipped. Afterwards the previous value is restored rather than cleared, so an enclosing
        // initialization keeps its flag.
        bool old = InitializingDataMembers;
        InitializingDataMembers = true;

        NoContract.RequiresNotNull(info, "info");

        // Base data is added first. The key names are part of the stored form and must not change.
        base.GetObjectData(info, context);

        // Add data
        info.AddValue("ServerDescriptor", ServerDescriptor);
        info.AddValue("ItemDescriptor", ItemDescriptor);

        InitializingDataMembers = old;
        // The invariant runs only after the flag is back to its earlier value.
        ObjectInvariant();
    }

    #endregion

    #region Implementation of interface _DAItemArguments

    /// <summary>
    /// Returns a string suitable as a textual presentation of the object.
    /// </summary>
    string _DAItemArguments.DisplayString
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
    /// <param name="other">The value to compare with the current instance. Cannot be null reference.</param>
    /// <returns>true if the value parameter equals the value of the current instance; otherwise, false.</returns>
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] DAItemArguments other)
    {
        Contract.Requires<ArgumentNullException>(other != null, "other");
        return
            base.Equals(other) &&
            (other.ServerDescriptor == ServerDescriptor) &&
            (other.ItemDescriptor == ItemDescriptor);
    }

    /// <summary>
    /// Reads the element into the instance of this class.
    /// </summary>
    /// <param name="reader">The XML reader to read the element from.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        // Base elements are read first, then this class's elements in the order WriteXmlElement
        // writes them. Changing one order without the other breaks reading.
        base.ReadXmlElement(reader);

        // Assigned through the properties, so the null check and the invariant apply to what is
        // read. The default passed here must match the one the writer compares against.
        ServerDescriptor = reader.DeserializeWithDefault("ServerDescriptor", XmlNs, DefaultServerDescriptor);
        ItemDescriptor = reader.DeserializeWithDefault("ItemDescriptor", XmlNs, DefaultItemDescriptor);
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

        writer.SerializeWithDefault("ServerDescriptor", XmlNs, ServerDescriptor, DefaultServerDescriptor);
        writer.SerializeWithDefault("ItemDescriptor", XmlNs, ItemDescriptor, DefaultItemDescriptor);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Resets the value of the <see cref="ItemDescriptor" />.
    /// </summary>
    private void ResetItemDescriptor()
    {
        // The component model finds the Reset and ShouldSerialize methods by name, even though
        // they look unused. Renaming the property requires renaming them too.
        ItemDescriptor = DefaultItemDescriptor;
    }

    /// <summary>
    /// Determines whether the value of the <see cref="ItemDescriptor" /> should be serialized.
    /// </summary>
    private bool ShouldSerializeItemDescriptor()
    {
        // Returns false when the value equals the default. Designers then show the property as
        // unmodified, and code serialization leaves it out.
        return ItemDescriptor != DefaultItemDescriptor;
    }

    /// <summary>
    /// Resets the value of the <see cref="ServerDescriptor" />.
    /// </summary>
    private void ResetServerDescriptor()
    {
        ServerDescriptor = DefaultServerDescriptor;
    }

    /// <summary>
    /// Determines whether the value of the <see cref="ServerDescriptor" /> should be serialized.
    /// </summary>
    private bool ShouldSerializeServerDescriptor()
    {
        return ServerDescriptor != DefaultServerDescriptor;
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
    private DAItemArguments Clone()
    {
        Contract.Ensures(Contract.Result<DAItemArguments>() != null);

        // The copy constructor is called on this exact class, so the result is always a
        // DAItemArguments.
        return new DAItemArguments(this);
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
    Type _DAItemArguments.GetType()
    {
        // base.GetType() is object.GetType, so COM callers get the runtime type, including for
        // derived instances.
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
        // Reentrancy guard: returns while data members are being set up or while the invariant is
        // already being evaluated.
        if (InitializingDataMembers)
            return;
        InitializingDataMembers = true;
        try
        {
            // Reads the fields rather than the properties, so the getters' postconditions are not
            // evaluated from inside the invariant.
            Contract.Invariant(_serverDescriptor != null);
            Contract.Invariant(_itemDescriptor != null);
        }
        finally
        {
            // Clearing instead of restoring is equivalent, because this point is reached only when
            // the flag was false on entry.
            InitializingDataMembers = false;
        }
    }

    #endregion
}
}
