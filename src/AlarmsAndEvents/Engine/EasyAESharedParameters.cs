using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.Engine;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{

#region Public Types

/// <summary>
/// Parameters that are shared by all instances of the component.
/// </summary>
[Serializable]
[CLSCompliant(true)]
[ComVisible(true)]
[Guid("7822C234-2EB1-4B5D-926D-B0B565719E8E")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_EasyAESharedParameters))]
[Description("Parameters that are always shared by all instances of the component.")]
[Designable]
[KnownType(typeof(EasyAEEngineParameters))]
[KnownType(typeof(EasyMachineParameters))]
[KnownType(typeof(EasyAEClientParameters))]
[KnownType(typeof(EasyAELinkParameters))]
[MembersFrom(typeof(_Parameters))]
[Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAESharedParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Instances(typeof(EasyAESharedParameters))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class EasyAESharedParameters : Parameters, _EasyAESharedParameters, ICloneable, INotifyPropertyChanged
{
    #region Public Class Methods

    /// <summary>
    /// Default configuration for the class, with all properties set to their default values.
    /// </summary>
    [NotNull]
    public static EasyAESharedParameters Default
    {
        // Each read builds a new instance, so callers may change the result freely, and
        // comparisons against Default are by value, never by reference.
        get
        {
            Contract.Ensures(Contract.Result<EasyAESharedParameters>() != null);
            var result = new EasyAESharedParameters();
            return result;
        }
    }

    #endregion

    #region Public Static Operators

    /// <summary>
    /// Static object.Equals returns true when both are null and false when only one is. Otherwise
    /// it calls the virtual Equals, so == compares the four nested parameter objects by value.
    /// </summary>
    public static bool operator ==([CanBeNull] EasyAESharedParameters left,
        [CanBeNull] EasyAESharedParameters right)
    {
        var result = Equals(left, right);
        return result;
    }

    public static bool operator !=([CanBeNull] EasyAESharedParameters left,
        [CanBeNull] EasyAESharedParameters right)
    {
        var result = !Equals(left, right);
        return result;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Contains parameters that influence operations that target a specific OPC server as a whole.
    /// </summary>
    [DataMember,
    Description("Contains parameters that influence operations that target a specific OPC server as a whole."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    InvalidValue(null, typeof(ArgumentNullException)),
    ValidValues(typeof(EasyAEClientParameters)),
    ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEClientParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409"),
    PropertyBehavior(true)]
    public EasyAEClientParameters ClientParameters
    {
        // Never null once the object is built, as the invariant requires. The returned object is
        // the live one, so changing it raises a "Client."-prefixed notification here.
        get
        {
            Contract.Ensures(Contract.Result<EasyAEClientParameters>() != null);
            var result = _clientParameters;
            return result;
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        set
        {
            // Assigning the same value again returns early, so it neither rewires handlers nor
            // raises PropertyChanged.
            Contract.Requires<ArgumentNullException>(value != null, "value");
            if (value == _clientParameters)
                return;
            // The guard covers the first assignment, before the field holds anything. Unhooking
            // the old object keeps its later changes from being forwarded as if they were still
            // ours.
            if (HasClient())
                _clientParameters.PropertyChanged -= ClientParametersOnPropertyChanged;
            _clientParameters = value;
            Contract.Assert(_clientParameters != null);
            // Subscribe only after the field is set, so a forwarded change always comes from the
            // current object.
            _clientParameters.PropertyChanged += ClientParametersOnPropertyChanged;
            // CallerMemberName makes the name "ClientParameters". Nested changes arrive instead as
            // "Client.<name>".
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Contains parameters that influence the behavior of the component on the engine (global) level.
    /// </summary>
    [ContractVerification(false),
    DataMember,
    Description("Contains parameters that influence the behavior of the component on the engine (global) level."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    InvalidValue(null, typeof(ArgumentNullException)),
    ValidValues(typeof(EasyAEEngineParameters)),
    ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEEngineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409"),
    PropertyBehavior(true)]
    public EasyAEEngineParameters EngineParameters
    {
        get
        {
            Contract.Ensures(Contract.Result<EasyAEEngineParameters>() != null);
            var result = _engineParameters;
            return result;
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        set
        {
            // Same hook-and-swap order as ClientParameters: unhook the old object, store the new
            // one, hook it, then notify.
            Contract.Requires<ArgumentNullException>(value != null, "value");

            if (value == _engineParameters)
                return;
            if (HasEngine())
                _engineParameters.PropertyChanged -= EngineParametersOnPropertyChanged;
            _engineParameters = value;
            Contract.Assert(_engineParameters != null);
            _engineParameters.PropertyChanged += EngineParametersOnPropertyChanged;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Contains parameters related to operations that target a specific computer but not a specific OPC server,
    /// such as browsing for OPC servers using various methods.
    /// </summary>
    [DataMember,
    Description("Contains parameters related to operations that target a specific computer but not a specific OPC server, "
        + "such as browsing for OPC servers using various methods."),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    InvalidValue(null, typeof(ArgumentNullException)),
    ValidValues(typeof(EasyMachineParameters)),
    ValidValues("BriviNex.EasyOpcClassicFactory.Engine.EasyMachineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409"),
    PropertyBehavior(true)]
    public EasyMachineParameters MachineParameters
    {
        get
        {
            Contract.Ensures(Contract.Result<EasyMachineParameters>() != null);
            var result = _machineParameters;
            return result;
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        set
        {
            Contract.Requires<ArgumentNullException>(value != null, "value");

            // Same hook-and-swap order as ClientParameters.
            if (ObjectUtilities.IsTrue(value == _machineParameters))
                return;
            if (HasMachine())
                _machineParameters.PropertyChanged -= MachineParametersOnPropertyChanged;
            _machineParameters = value;
            Contract.Assert(_machineParameters != null);
            _machineParameters.PropertyChanged += MachineParametersOnPropertyChanged;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A "link" represents a live subscription connection to OPC events. Contains parameters that influence
    /// how EasyOPC works with OPC event subscriptions.
    /// </summary>
    [DataMember,
    Description("A \"link\" represents a live subscription connection to OPC events. Contains parameters "
        + "that influence how EasyOPC works with OPC event subscriptions."),
    SuppressMessage("BriviNex.VSI",
        "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_EasyOPC"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    InvalidValue(null, typeof(ArgumentNullException)),
    ValidValues(typeof(EasyAELinkParameters)),
    ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAELinkParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409"),
    PropertyBehavior(true)]
    public EasyAELinkParameters LinkParameters
    {
        get
        {
            Contract.Ensures(Contract.Result<EasyAELinkParameters>() != null);
            var result = _linkParameters;
            return result;
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        set
        {
            // Same hook-and-swap order as ClientParameters.
            Contract.Requires<ArgumentNullException>(value != null, "value");

            if (value == _linkParameters)
                return;
            if (HasLink())
                _linkParameters.PropertyChanged -= LinkParametersOnPropertyChanged;
            _linkParameters = value;
            Contract.Assert(_linkParameters != null);
            _linkParameters.PropertyChanged += LinkParametersOnPropertyChanged;
            OnPropertyChanged();
        }
    }

    #endregion

    #region Public Events

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    [Description("Occurs when a property value changes.")]
    public event PropertyChangedEventHandler PropertyChanged
    {
        // Lock-free add. Read the delegate list, build a combined list, and swap it in only if
        // nobody else changed the field meanwhile. Otherwise retry with the list that won, so
        // concurrent subscribers are never lost.
        add
        {
            PropertyChangedEventHandler handler = _propertyChanged;
            PropertyChangedEventHandler recompareHandler;
            do
            {
                recompareHandler = handler;
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler) Delegate.Combine(recompareHandler, value);
                handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, newHandler, recompareHandler);
            } while (handler != recompareHandler);
        }
        // Lock-free remove, with the same retry loop as add. Removing a handler that was never
        // added leaves the list unchanged.
        remove
        {
            PropertyChangedEventHandler handler = _propertyChanged;
            PropertyChangedEventHandler recompareHandler;
            do
            {
                recompareHandler = handler;
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler) Delegate.Remove(recompareHandler, value);
                handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, newHandler, recompareHandler);
            } while (handler != recompareHandler);
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="obj">The object to compare with this instance.</param>
    /// <returns><b>true</b> if the specified object is equal to this instance; otherwise, <b>false</b>.</returns>
    public override bool Equals([CanBeNull] object obj)
    {
        if (ReferenceEquals(null, obj))
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // Exact type match, so a derived instance never equals a base one. This keeps Equals
        // symmetric.
        if (obj.GetType() != GetType())
            return false;
        var result = Equals((EasyAESharedParameters)obj);
        return result;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance.</returns>
    public override int GetHashCode()
    {
        // Wraps on overflow instead of throwing. With nested hashes 1, 2, 0, 0 the steps give 1,
        // 399, 158403 and then 62885991. The value follows the current nested contents, so an
        // instance changed while used as a hash key can no longer be found.
        unchecked
        {
            var result = 0;
            result = (result * 397) ^ ClientParameters.GetHashCode();
            result = (result * 397) ^ EngineParameters.GetHashCode();
            result = (result * 397) ^ MachineParameters.GetHashCode();
            result = (result * 397) ^ LinkParameters.GetHashCode();
            return result;
        }
    }

    /// <summary>
    /// Resets all properties to their default (initial) values.
    /// </summary>
    public void Reset()
    {
        // Each step goes through the property setter. Handlers move to the new objects, and a
        // PropertyChanged is raised for each property whose reference changes.
        ResetClientParameters();
        ResetEngineParameters();
        ResetMachineParameters();
        ResetLinkParameters();
    }

    /// <summary>
    /// Returns a string that represents this instance.
    /// </summary>
    /// <returns>A string that represents this instance.</returns>
    [NotNull]
    public override string ToString()
    {
        Contract.Ensures(Contract.Result<string>() != null);
        // Builds a full default instance on every call and compares by value. "(Default)"
        // therefore means all four nested objects equal their defaults.
        var result = (this == Default) ? "(Default)" : base.ToString();
        return result;
    }

    [SecurityCritical, // This attribute has to be present when overriding security-critical methods that are SecurityCritical since .NET 4.0
    SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods"),
    SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Contract.Requires<ArgumentNullException>(info != null, "info");
        Contract.Requires(info != null);
        // Base data goes first. The four keys written here must match the keys read back when this
        // object is deserialized.
        base.GetObjectData(info, context);
        info.AddValue("Client", ClientParameters); // Must be handled manually because of interface serialization.
        info.AddValue("Engine", EngineParameters); // Must be handled manually because of interface serialization.
        info.AddValue("Machine", MachineParameters); // Must be handled manually because of interface serialization.
        info.AddValue("Link", LinkParameters); // Must be handled manually because of interface serialization.
    }

    #endregion

    #region Explicit Interface Methods

    /// <summary>
    /// The COM interface declares its own GetType. This gives COM clients the runtime type.
    /// </summary>
    Type _EasyAESharedParameters.GetType()
    {
        var result = base.GetType();
        return result;
    }

    #region _EasyAESharedParameters Members

    string _EasyAESharedParameters.DisplayString
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            string result = ToString();
            return result;
        }
    }

    string _EasyAESharedParameters.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Delegates to the shared _Parameters implementation, so both interfaces see the same
            // name.
            string result = ((_Parameters)this).StandardName;
            return result;
        }
        set
        {
            ((_Parameters)this).StandardName = value;
        }
    }

    #endregion

    #region ICloneable Members

    object ICloneable.Clone()
    {
        // Copies through the copy constructor and never returns this instance.
        Contract.Ensures(Contract.Result<object>() != null);
        var result = Clone();
        return result;
    }

    #endregion

    #endregion

    #region Fields

    /// <summary>
    /// Subscribers are not serialized, so a deserialized copy starts with no listeners.
    /// </summary>
    [field: NonSerialized]
    private PropertyChangedEventHandler _propertyChanged;

    #endregion

    #region Non-Public Methods

    /// <summary>
    /// Equality test.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] EasyAESharedParameters other)
    {
        // The invariant keeps all four fields non-null on both sides, so the nested Equals calls
        // need no null checks.
        Contract.Requires<ArgumentNullException>(other != null, "other");
        return
            ClientParameters.Equals(other.ClientParameters) &&
            EngineParameters.Equals(other.EngineParameters) &&
            MachineParameters.Equals(other.MachineParameters) &&
            LinkParameters.Equals(other.LinkParameters);
    }

    /// <summary>
    /// Called when a property value changes.
    /// </summary>
    /// <param name="propertyName">Name of the property that changed.</param>
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
    {
        // The field is read once. A handler removed on another thread after that read may still be
        // called this one time.
        _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Invariant check.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();

        // Every setter rejects null, so these hold after construction. The HasX helpers exist only
        // for the point before the first assignment.
        Contract.Invariant(_clientParameters != null);
        Contract.Invariant(_engineParameters != null);
        Contract.Invariant(_machineParameters != null);
        Contract.Invariant(_linkParameters != null);
    }

    /// <summary>
    /// Reads the properties of this instance from the specified XML element.
    /// </summary>
    /// <param name="reader">The XML reader with the element to read.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");

        NoContract.RequiresNotNull(reader, "reader");
        // Base content comes first, then the four elements in the same order WriteXmlElement
        // writes them. The reader only moves forward, so changing one order without the other
        // breaks reading.
        base.ReadXmlElement(reader);
        // A missing element yields the default. Assigning through the setters also rewires the
        // change handlers and raises notifications.
        ClientParameters = reader.DeserializeWithDefault<EasyAEClientParameters>("Client", XmlNs, EasyAEClientParameters.Default);
        EngineParameters = reader.DeserializeWithDefault<EasyAEEngineParameters>("Engine", XmlNs, EasyAEEngineParameters.Default);
        MachineParameters = reader.DeserializeWithDefault<EasyMachineParameters>("Machine", XmlNs, EasyMachineParameters.Default);
        LinkParameters = reader.DeserializeWithDefault<EasyAELinkParameters>("Link", XmlNs, EasyAELinkParameters.Default);
    }

    /// <summary>
    /// Writes the properties of this instance to the specified XML element.
    /// </summary>
    /// <param name="writer">The XML writer to write the element to.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");

        NoContract.RequiresNotNull(writer, "writer");
        // Element order here must stay in step with ReadXmlElement.
        base.WriteXmlElement(writer);
        writer.SerializeWithDefault<EasyAEClientParameters>("Client", XmlNs, ClientParameters, EasyAEClientParameters.Default);
        writer.SerializeWithDefault<EasyAEEngineParameters>("Engine", XmlNs, EngineParameters, EasyAEEngineParameters.Default);
        writer.SerializeWithDefault<EasyMachineParameters>("Machine", XmlNs, MachineParameters, EasyMachineParameters.Default);
        writer.SerializeWithDefault<EasyAELinkParameters>("Link", XmlNs, LinkParameters, EasyAELinkParameters.Default);
    }

    /// <summary>
    /// Resets the <see cref="ClientParameters"/> property to its default (initial) value.
    /// </summary>
    protected void ResetClientParameters()
    {
        // Under the System.ComponentModel Reset/ShouldSerialize naming pattern, designers call
        // these to restore a value or decide whether to persist it.
        ClientParameters = EasyAEClientParameters.Default;
    }

    /// <summary>
    /// Determines whether the <see cref="ClientParameters"/> property should be serialized.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the <see cref="ClientParameters"/> property should be serialized; otherwise, <b>false</b>.
    /// </returns>
    protected bool ShouldSerializeClientParameters()
    {
        // True only when the value differs from a freshly built default.
        var result = ClientParameters != EasyAEClientParameters.Default;
        return result;
    }

    /// <summary>
    /// Resets the <see cref="EngineParameters"/> property to its default (initial) value.
    /// </summary>
    protected void ResetEngineParameters()
    {
        EngineParameters = EasyAEEngineParameters.Default;
    }

    /// <summary>
    /// Determines whether the <see cref="EngineParameters"/> property should be serialized.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the <see cref="EngineParameters"/> property should be serialized; otherwise, <b>false</b>.
    /// </returns>
    protected bool ShouldSerializeEngineParameters()
    {
        var result = EngineParameters != EasyAEEngineParameters.Default;
        return result;
    }

    /// <summary>
    /// Resets the <see cref="LinkParameters"/> property to its default (initial) value.
    /// </summary>
    protected void ResetLinkParameters()
    {
        LinkParameters = EasyAELinkParameters.Default;
    }

    /// <summary>
    /// Determines whether the <see cref="LinkParameters"/> property should be serialized.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the <see cref="LinkParameters"/> property should be serialized; otherwise, <b>false</b>.
    /// </returns>
    protected bool ShouldSerializeLinkParameters()
    {
        var result = LinkParameters != EasyAELinkParameters.Default;
        return result;
    }

    /// <summary>
    /// Resets the <see cref="MachineParameters"/> property to its default (initial) value.
    /// </summary>
    protected void ResetMachineParameters()
    {
        MachineParameters = EasyMachineParameters.Default;
    }

    /// <summary>
    /// Determines whether the <see cref="MachineParameters"/> property should be serialized.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the <see cref="MachineParameters"/> property should be serialized; otherwise, <b>false</b>.
    /// </returns>
    protected bool ShouldSerializeMachineParameters()
    {
        var result = MachineParameters != EasyMachineParameters.Default;
        return result;
    }

    #endregion

    #region Private Properties

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Takes the namespace from the type's data contract, so XML elements and data
            // contracts share one namespace.
            var result = this.DataContractStaticNamespace();
            return result;
        }
    }

    #endregion

    #region Private Methods

    [NotNull]
    private EasyAESharedParameters Clone()
    {
        Contract.Ensures(Contract.Result<EasyAESharedParameters>() != null);
        // This is the only cloning path; both the private and the ICloneable Clone end here.
        var result = new EasyAESharedParameters(this);
        return result;
    }

    private void ClientParametersOnPropertyChanged([NotNull] object sender,
        [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
    {
        Contract.Requires<ArgumentNullException>(sender != null, "sender");
        Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");

        // A nested change of "X" is reported as "Client.X". A null nested name gives "Client."
        // because concatenation treats null as empty.
        OnPropertyChanged("Client" + "." + propertyChangedEventArgs.PropertyName);
    }

    private void EngineParametersOnPropertyChanged([NotNull] object sender,
        [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
    {
        Contract.Requires<ArgumentNullException>(sender != null, "sender");
        Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");

        OnPropertyChanged("Engine" + "." + propertyChangedEventArgs.PropertyName);
    }

    /// <summary>
    /// Verification is off because the invariant makes this null test look redundant. It is needed
    /// only before the first assignment.
    /// </summary>
    [ContractVerification(false)]
    private bool HasClient()
    {
        var result = _clientParameters != null;
        return result;
    }

    [ContractVerification(false)]
    private bool HasEngine()
    {
        var result = _engineParameters != null;
        return result;
    }

    [ContractVerification(false)]
    private bool HasLink()
    {
        var result = _linkParameters != null;
        return result;
    }

    [ContractVerification(false)]
    private bool HasMachine()
    {
        var result = _machineParameters != null;
        return result;
    }

    private void LinkParametersOnPropertyChanged([NotNull] object sender,
        [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
    {
        Contract.Requires<ArgumentNullException>(sender != null, "sender");
        Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");

        OnPropertyChanged("Link" + "." + propertyChangedEventArgs.PropertyName);
    }

    private void MachineParametersOnPropertyChanged([NotNull] object sender,
        [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
    {
        Contract.Requires<ArgumentNullException>(sender != null, "sender");
        Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null, "propertyChangedEventArgs");

        // A nested change of "X" is reported as "Machine.X", using the same prefix scheme as the
        // other nested handlers.
        OnPropertyChanged("Machine" + "." + propertyChangedEventArgs.PropertyName);
    }

    #endregion

    #region Fields

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull]
    private EasyAEClientParameters _clientParameters;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull]
    private EasyAEEngineParameters _engineParameters;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull]
    private EasyAELinkParameters _linkParameters;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull]
    private EasyMachineParameters _machineParameters;

    #endregion
}

#endregion

}
