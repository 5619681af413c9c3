namespace BriviNex.EasyOpc.Engine
{
#region Using directives

#if !(LESSTHAN_NETFRAMEWORK20 || PocketPC || Smartphone || WindowsCE || WINRT)
using System.ComponentModel;
#endif // !(LESSTHAN_NETFRAMEWORK20 ||
// PocketPC || Smartphone || WindowsCE || WINRT)

//----------------------------------------------------------------------------------------------------------------

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

//----------------------------------------------------------------------------------------------------------------

#endregion // Using directives

/// <include file='doc.xml' path='doc/class[@name="EasyMachineParameters"]/description/*' />
[Serializable]
[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[ClassInterface(ClassInterfaceType.None)]
[CLSCompliant(true)]
[ComDefaultInterface(typeof (_EasyMachineParameters))]
[Description("Contains parameters related to operations that target a specific computer but not a specific OPC server, such as browsing for OPC servers using various methods.")]
[Designable]
[InstancesAttribute(typeof (BriviNex.EasyOpc.Engine.EasyMachineParameters))]
[InstancesAttribute("BriviNex.EasyOpcClassicFactory.Engine.EasyMachineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Guid("0A13EC70-7D4B-4155-9AD7-C0401DD3DDC1")]
[ComVisible(true)]
[TesterAttribute("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[TesterAttribute("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[MembersFrom(typeof (_Parameters))]
[TypeConverter(typeof (ExpandableObjectConverter))]
public partial class EasyMachineParameters : Parameters, _EasyMachineParameters, ICloneable, INotifyPropertyChanged // v5.40
{
#region Public Static Properties

    [NotNull]
    public static EasyMachineParameters Default
    {
        get
        {
            Contract.Ensures(Contract.Result<EasyMachineParameters>() != null);

            return new EasyMachineParameters();
        }
    }
#endregion // Public Static Properties

#region Public Static Operators

    /// <summary>
    /// Indicates whether two EasyMachineParameters objects are equal.
    /// </summary>
    public static bool operator ==(
        [CanBeNull] // implementation
        EasyMachineParameters machineParameters1,
        [CanBeNull] // implementation
        EasyMachineParameters machineParameters2)
    {
        if (ReferenceEquals(machineParameters1, machineParameters2))
            return true;

        if (ReferenceEquals(machineParameters1, null) || ReferenceEquals(machineParameters2, null))
            return false;

        return machineParameters1.Equals(machineParameters2);
    }

    /// <summary>
    /// Indicates whether two EasyMachineParameters objects are different.
    /// </summary>
    public static bool operator !=(
        [CanBeNull] // implementation
        EasyMachineParameters machineParameters1,
        [CanBeNull] // implementation
        EasyMachineParameters machineParameters2)
    {
        bool result = !(machineParameters1 == machineParameters2);
        return result;
    }
#endregion // Public Static Operators

#region Public and Protected Properties

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.ExecutionContext"]/description/*' />
    [Description("Indicates execution contexts in which the OPCEnum object is to be run.")]
    [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultExecutionContext)]
    [InvalidValue(-9223372036854775808L, typeof (ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof (ArgumentOutOfRangeException))]
    [InvalidValue(4294967296L, typeof (ArgumentOutOfRangeException))]
    [InvalidValue(9223372036854775807L, typeof (ArgumentOutOfRangeException))]
    [ValidValue((long) 0)]
    [ValidValue((long) 1)]
    [ValidValue((long) 4294967295)]
    public long ExecutionContext
    {
        get
        {
            Contract.Ensures(0 <= Contract.Result<long>() && Contract.Result<long>() <= uint.MaxValue);

            long result = _executionContext;
            return result;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(0 <= value && value <= uint.MaxValue);
            if (value == _executionContext)
                return;
            _executionContext = value;
            OnPropertyChanged();
        }
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.MachineReconnectDelay"]/description/*' />
    [Description("Machine reconnect delay. Number of milliseconds.")]
    [EditorAttribute("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof (UITypeEditor))]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultMachineReconnectDelay)]
    [InvalidValue(-2147483648, typeof (ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof (ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(2147483647)]
    public int MachineReconnectDelay
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);

            int result = _machineReconnectDelay;
            return result;
        }
        set
        {
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
            if (value == _machineReconnectDelay)
                return;
            _machineReconnectDelay = value;
            OnPropertyChanged();
        }
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.TurnOffActivationSecurity"]/description/*' />
    [Description("Indicates that activation security should be turned off when the OPCEnum object is created.")]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultTurnOffActivationSecurity)]
    [ValidValue(false)]
    [ValidValue(true)]
    public bool TurnOffActivationSecurity
    {
        get
        {
            bool result = _turnOffActivationSecurity;
            return result;
        }
        set
        {
            if (value == _turnOffActivationSecurity)
                return;
            _turnOffActivationSecurity = value;
            OnPropertyChanged();
        }
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.UseCustomSecurity"]/description/*' />
    [Description("Indicates that custom security settings should be used for COM object access.")]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultUseCustomSecurity)]
    [ValidValue(false)]
    [ValidValue(true)]
    public bool UseCustomSecurity
    {
        get
        {
            bool result = _useCustomSecurity;
            return result;
        }
        set
        {
            if (value == _useCustomSecurity)
                return;
            _useCustomSecurity = value;
            OnPropertyChanged();
        }
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.TurnOffCallSecurity"]/description/*' />
    [Description("Sets the authentication level for COM object access to None.")]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultTurnOffCallSecurity)]
    [ValidValue(false)]
    [ValidValue(true)]
    public bool TurnOffCallSecurity
    {
        get
        {
            bool result = _turnOffCallSecurity;
            return result;
        }
        set
        {
            if (value == _turnOffCallSecurity)
                return;
            _turnOffCallSecurity = value;
            OnPropertyChanged();
        }
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.BrowseViaCategories"]/description/*' />
    [Description("Allows use of OPCEnum object (local or remote) when browsing for OPC servers.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultBrowseViaCategories)]
    [ValidValue(false)]
    [ValidValue(true)]
    public bool BrowseViaCategories
    {
        get
        {
            bool result = _browseViaCategories;
            return result;
        }
        set
        {
            if (value == _browseViaCategories)
                return;
            _browseViaCategories = value;
            OnPropertyChanged();
        }
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    /// <include file='doc.xml' path='doc/member[@name="_EasyMachineParameters.BrowseFromRegistry"]/description/*' />
    [Description("Allows direct registry access (local or remote) when browsing for OPC servers.")]
    [PropertyBehavior(true)]
    [DataMember]
    [DefaultValue(DefaultBrowseFromRegistry)]
    [ValidValue(false)]
    [ValidValue(true)]
    public bool BrowseFromRegistry
    {
        get
        {
            bool result = _browseFromRegistry;
            return result;
        }
        set
        {
            if (value == _browseFromRegistry)
                return;
            _browseFromRegistry = value;
            OnPropertyChanged();
        }
    }

    string _EasyMachineParameters.DisplayString
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return ToString();
        }
    }

    string _EasyMachineParameters.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return ((_Parameters) this).StandardName;
        }
        set {((_Parameters) this).StandardName = value;}
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Property.Default"]/*'/>
    [Description("Indicates execution contexts in which the OPCEnum object is to be run.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_OPCEnum")]
    int _EasyMachineParameters.ExecutionContext
    {
        get
        {
            int result = (int) ExecutionContext;
            return result;
        }
        set
        {
            ExecutionContext = (uint) value;
        }
    }
#endregion // Public and Protected Properties

#region Public Static Fields

    public const bool DefaultBrowseFromRegistry = true;
    public const bool DefaultBrowseViaCategories = true;
    public const long DefaultExecutionContext = 20;
    public const int DefaultMachineReconnectDelay = 5000;
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TurnOff")]
    public const bool DefaultTurnOffActivationSecurity = false;
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TurnOff")]
    public const bool DefaultTurnOffCallSecurity = false;
    public const bool DefaultUseCustomSecurity = true;
#endregion // Public Static Fields

#region Public and Protected Methods

    /// <summary>
    /// Creates and returns a copy of the object.
    /// </summary>
    object ICloneable.Clone()
    {
        Contract.Ensures(Contract.Result<object>() != null);

        object result = Clone();
        return result;
    }

    /// <include file='doc.xml' path='doc/category[@name="Public.Method.Default"]/*'/>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void CopyTo([NotNull] EasyMachineParameters target)
    {
        Contract.Requires<ArgumentNullException>(target != null, "target");

        target.BrowseFromRegistry = BrowseFromRegistry;
        target.BrowseViaCategories = BrowseViaCategories;
        target.ExecutionContext = ExecutionContext;
        target.MachineReconnectDelay = MachineReconnectDelay;
        target.TurnOffActivationSecurity = TurnOffActivationSecurity;
        target.TurnOffCallSecurity = TurnOffCallSecurity;
        target.UseCustomSecurity = UseCustomSecurity;
    }

    /// <summary>
    /// Determines whether the parameter set specifies the same values as the specified parameter set.
    /// </summary>
    /// <param name="obj">Parameter set to compare to the current instance.</param>
    /// <returns>true if <c>value</c> specifies the same values as the current instance; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
            return false;

        var otherEasyMachineParameters = (EasyMachineParameters) obj;
        bool result = Equals(otherEasyMachineParameters);
        return result;
    }

    /// <summary>
    /// Returns the hash code for this parameter set.
    /// </summary>
    public override int GetHashCode()
    {
        int result =
            BrowseFromRegistry.GetHashCode() ^ BrowseViaCategories.GetHashCode() ^ ExecutionContext.GetHashCode() ^
            MachineReconnectDelay.GetHashCode() ^ TurnOffActivationSecurity.GetHashCode() ^
            TurnOffCallSecurity.GetHashCode() ^ UseCustomSecurity.GetHashCode() ^ 0;
        return result;
    }

#endregion // Public and Protected Methods

#region Public and Protected Events

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    [Description("Occurs when a property value changes.")]
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
#endregion // Public and Protected Events

#region Public and Protected Methods

    /// <summary>
    /// Serializes this instance using the specified <c>SerializationInfo</c> and <c>StreamingContext</c>.
    /// </summary>
    [System.Security.SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData
    (
        [NotNull] SerializationInfo info, StreamingContext context
    )
    {
        Contract.Requires(info != null);
        NoContract.RequiresNotNull(info, "info");
        base.GetObjectData(info, context);
        info.AddValue("BrowseFromRegistry", BrowseFromRegistry);
        info.AddValue("BrowseViaCategories", BrowseViaCategories);
        info.AddValue("ExecutionContext", ExecutionContext);
        info.AddValue("MachineReconnectDelay", MachineReconnectDelay);
        info.AddValue("TurnOffActivationSecurity", TurnOffActivationSecurity);
        info.AddValue("TurnOffCallSecurity", TurnOffCallSecurity);
        info.AddValue("UseCustomSecurity", UseCustomSecurity);
    }
#endregion // Public and Protected Methods

#region Protected and Internal Methods

    /// <summary>
    /// Determines whether the parameter set specifies the same values as the specified parameter set.
    /// </summary>
    /// <param name="machineParameters">Parameter set to compare to the current instance.</param>
    /// <returns>true if <c>value</c> specifies the same values as the current instance; otherwise, false.</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
    protected bool Equals([NotNull] EasyMachineParameters machineParameters)
    {
        Contract.Requires<ArgumentNullException>(machineParameters != null, "machineParameters");
        bool result =
            machineParameters.BrowseFromRegistry == BrowseFromRegistry &&
            machineParameters.BrowseViaCategories == BrowseViaCategories &&
            machineParameters.ExecutionContext == ExecutionContext &&
            machineParameters.MachineReconnectDelay == MachineReconnectDelay &&
            machineParameters.TurnOffActivationSecurity == TurnOffActivationSecurity &&
            machineParameters.TurnOffCallSecurity == TurnOffCallSecurity &&
            machineParameters.UseCustomSecurity == UseCustomSecurity;
        return result;
    }

    /// <summary>
    /// Raises the <c>PropertyChanged</c> event.
    /// </summary>
    /// <param name="propertyName">The name of the changed property.</param>
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] [CanBeNull] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Initializes this instance from XML <c>XmlReader</c>.
    /// </summary>
    /// <remarks>
    /// In this override, the method not only reads from the specified reader,
    /// it also calls the same method of the base class.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, "reader");
        NoContract.RequiresNotNull(reader, "reader");
        base.ReadXmlElement(reader);
        BrowseFromRegistry = reader.ReadElementContentAsBooleanWithDefault("BrowseFromRegistry", XmlNs, DefaultBrowseFromRegistry);
        BrowseViaCategories = reader.ReadElementContentAsBooleanWithDefault("BrowseViaCategories", XmlNs, DefaultBrowseViaCategories);
        ExecutionContext = reader.ReadElementContentAsLongWithDefault("ExecutionContext", XmlNs, DefaultExecutionContext);
        MachineReconnectDelay = reader.ReadElementContentAsIntWithDefault("MachineReconnectDelay", XmlNs, DefaultMachineReconnectDelay);
        TurnOffActivationSecurity = reader.ReadElementContentAsBooleanWithDefault("TurnOffActivationSecurity", XmlNs, DefaultTurnOffActivationSecurity);
        TurnOffCallSecurity = reader.ReadElementContentAsBooleanWithDefault("TurnOffCallSecurity", XmlNs, DefaultTurnOffCallSecurity);
        UseCustomSecurity = reader.ReadElementContentAsBooleanWithDefault("UseCustomSecurity", XmlNs, DefaultUseCustomSecurity);
    }

    /// <summary>
    /// Writes the XML representing this instance to the specified <c>XmlWriter</c>.
    /// </summary>
    /// <remarks>
    /// In this override, the method not only writes to the specified writer,
    /// it also calls the same method of the base class.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, "writer");
        NoContract.RequiresNotNull(writer, "writer");
        base.WriteXmlElement(writer);
        writer.WriteElementStringAsBooleanWithDefault("BrowseFromRegistry", XmlNs, BrowseFromRegistry, DefaultBrowseFromRegistry);
        writer.WriteElementStringAsBooleanWithDefault("BrowseViaCategories", XmlNs, BrowseViaCategories, DefaultBrowseViaCategories);
        writer.WriteElementStringAsLongWithDefault("ExecutionContext", XmlNs, ExecutionContext, DefaultExecutionContext);
        writer.WriteElementStringAsIntWithDefault("MachineReconnectDelay", XmlNs, MachineReconnectDelay, DefaultMachineReconnectDelay);
        writer.WriteElementStringAsBooleanWithDefault("TurnOffActivationSecurity", XmlNs, TurnOffActivationSecurity, DefaultTurnOffActivationSecurity);
        writer.WriteElementStringAsBooleanWithDefault("TurnOffCallSecurity", XmlNs, TurnOffCallSecurity, DefaultTurnOffCallSecurity);
        writer.WriteElementStringAsBooleanWithDefault("UseCustomSecurity", XmlNs, UseCustomSecurity, DefaultUseCustomSecurity);
    }
#endregion // Protected and Internal Methods

#region Private or Protected Methods

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return ObjectUtilities.DataContractStaticNamespace<EasyMachineParameters>(this);
        }
    }

    /// <summary>
    /// Creates and returns a copy of the object.
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    [NotNull]
    private EasyMachineParameters Clone()
    {
        Contract.Ensures(Contract.Result<EasyMachineParameters>() != null);

        var result = new EasyMachineParameters(this);
        return result;
    }

    System.Type _EasyMachineParameters.GetType()
    {
        Type result = GetType();
        return result;
    }

    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
        Contract.Invariant(0 <= _executionContext && _executionContext <= uint.MaxValue);
        Contract.Invariant(_machineReconnectDelay >= 0);
    }
#endregion // Private or Protected Methods

#region Private Fields

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _browseFromRegistry;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _browseViaCategories;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long _executionContext;
    private int _machineReconnectDelay;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _turnOffActivationSecurity;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _turnOffCallSecurity;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _useCustomSecurity;
#endregion // Private Fields
} // class EasyMachineParameters
} // namespace BriviNex.EasyOpc.Engine
