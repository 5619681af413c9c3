using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.Engine
{
    /// <summary>
    /// Contains parameters that influence operations that target a specific OPC server a whole.
    /// </summary>
    /// <remarks>
    /// Note that often the same types of parameters can be also specified at a higher level of the OPC object model hierarchy
    /// (such as for whole component lists) and override the default values.
    /// </remarks>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_EasyClientParameters))]
    [ComVisible(true)]
    [Description("Contains parameters that influence operations that target a specific OPC server a whole.")]
    [Designable]
    [Guid("119D4E99-AD6E-4AF6-939D-FC2389243384")]
#pragma warning disable 618 // Obsolete
    [Instances("BriviNex.EasyOpcClassicFactory.Engine.EasyClientParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyClientParameters))]
    [MembersFrom(typeof(_Parameters))]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Tester("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
#pragma warning restore 618 // Obsolete
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class EasyClientParameters : Parameters,
        ICloneable, INotifyPropertyChanged, _EasyClientParameters
    {
        // Each field is accessed only through its property, except in the invariant method, so
        // range checks and change notification apply to every write.
        private int _clientReconnectDelay;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long _executionContext;
        private int _serverFailedReconnectDelay;
        private int _serverShutdownReconnectDelay;
        // A zero-initialized value breaks the invariant, because 0 is not a nonzero timeout. Every
        // constructor must assign this field before the instance is used.
        private int _serverStatusCheckPeriod;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _turnOffActivationSecurity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _turnOffCallSecurity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _useCustomSecurity;

        /// <summary>
        /// The default value for the <c>ClientReconnectDelay</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        public const Int32 DefaultClientReconnectDelay = 10000;

        /// <summary>
        /// The default value for the <c>ExecutionContext</c> argument.
        /// </summary>
        public const Int64 DefaultExecutionContext = 0x17;

        /// <summary>
        /// The default value for the <c>ServerFailedReconnectDelay</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        public const Int32 DefaultServerFailedReconnectDelay = 10000;

        /// <summary>
        /// The default value for the <c>ServerShutdownReconnectDelay</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        public const Int32 DefaultServerShutdownReconnectDelay = 10000;

        /// <summary>
        /// The default value for the <c>ServerStatusCheckPeriod</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        public const Int32 DefaultServerStatusCheckPeriod = 15000;

        /// <summary>
        /// The default value for the <c>TurnOffActivationSecurity</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TurnOff")]
        public const Boolean DefaultTurnOffActivationSecurity = false;

        /// <summary>
        /// The default value for the <c>TurnOffCallSecurity</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TurnOff")]
        public const Boolean DefaultTurnOffCallSecurity = false;

        /// <summary>
        /// The default value for the <c>UseCustomSecurity</c> property.
        /// </summary>
        /// <remarks>
        /// This constant is useful as a default argument of constructors with optional parameters.
        /// </remarks>
        public const Boolean DefaultUseCustomSecurity = true;

        /// <summary>
        /// Determines whether two <see cref="EasyClientParameters"/> instances are equal.
        /// </summary>
        /// <param name="clientParameters1">The first instance to compare.</param>
        /// <param name="clientParameters2">The second instance to compare.</param>
        /// <returns><b>true</b> if the instances are equal; otherwise, <b>false</b>.</returns>
        public static bool operator ==([CanBeNull] EasyClientParameters clientParameters1, [CanBeNull] EasyClientParameters clientParameters2)
        {
            // Reference equality first returns true when both sides are null and skips the field
            // comparison for the same instance.
            if (ReferenceEquals(clientParameters1, clientParameters2))
                return true;
            // Exactly one side is null here, so the instances cannot be equal.
            if (ReferenceEquals(clientParameters1, null) || ReferenceEquals(clientParameters2, null))
                return false;
            return clientParameters1.Equals(clientParameters2);
        }

        /// <summary>
        /// Determines whether two <see cref="EasyClientParameters"/> instances are not equal.
        /// </summary>
        /// <param name="clientParameters1">The first instance to compare.</param>
        /// <param name="clientParameters2">The second instance to compare.</param>
        /// <returns><b>true</b> if the instances are not equal; otherwise, <b>false</b>.</returns>
        public static bool operator !=([CanBeNull] EasyClientParameters clientParameters1, [CanBeNull] EasyClientParameters clientParameters2)
        {
            // Defined through == so that the two operators cannot disagree.
            return !(clientParameters1 == clientParameters2);
        }

        /// <summary>
        /// Client reconnect delay. Number of milliseconds.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultClientReconnectDelay)]
        [Description("Client reconnect delay. Number of milliseconds.")]
        [PropertyBehavior(true)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        public int ClientReconnectDelay
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);
                return _clientReconnectDelay;
            }
            set
            {
                // Zero is accepted and means no delay. Negative values throw
                // ArgumentOutOfRangeException.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
                // Assigning the current value returns early, so PropertyChanged fires only on a
                // real change. The same holds for each setter below.
                if (value == _clientReconnectDelay)
                    return;
                _clientReconnectDelay = value;
                OnPropertyChanged("ClientReconnectDelay");
            }
        }

        /// <summary>
        /// Indicates execution contexts in which the OPC server object is to be run.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultExecutionContext)]
        [Description("Indicates execution contexts in which the OPC server object is to be run.")]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Interoperability", "CA1406:AvoidInt64ArgumentsForVB6Clients")]
        [InvalidValue(Int64.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0x100000000, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(Int64.MaxValue, typeof(ArgumentOutOfRangeException))]
        [ValidValue(0L)]
        [ValidValue(1L)]
        [ValidValue(0xFFFFFFFFL)]
        public long ExecutionContext
        {
            get
            {
                Contract.Ensures((0 <= Contract.Result<long>()) && (Contract.Result<long>() <= uint.MaxValue));
                return _executionContext;
            }
            set
            {
                // The value is held in a long but limited to the uint range. 0x100000000 and any
                // negative value throw ArgumentOutOfRangeException, and 0xFFFFFFFF is accepted.
                Contract.Requires<ArgumentOutOfRangeException>((0 <= value) && (value <= uint.MaxValue));
                if (value == _executionContext)
                    return;
                _executionContext = value;
                OnPropertyChanged("ExecutionContext");
            }
        }

        /// <summary>
        /// Server failed reconnect delay. Number of milliseconds.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultServerFailedReconnectDelay)]
        [Description("Server failed reconnect delay. Number of milliseconds.")]
        [PropertyBehavior(true)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        public int ServerFailedReconnectDelay
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);
                return _serverFailedReconnectDelay;
            }
            set
            {
                // Same range as ClientReconnectDelay: zero is accepted and negative values throw.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
                if (value == _serverFailedReconnectDelay)
                    return;
                _serverFailedReconnectDelay = value;
                OnPropertyChanged("ServerFailedReconnectDelay");
            }
        }

        /// <summary>
        /// Server shutdown reconnect delay. Number of milliseconds.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultServerShutdownReconnectDelay)]
        [Description("Server shutdown reconnect delay. Number of milliseconds.")]
        [PropertyBehavior(true)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        public int ServerShutdownReconnectDelay
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);
                return _serverShutdownReconnectDelay;
            }
            set
            {
                // Same range as ClientReconnectDelay: zero is accepted and negative values throw.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 0);
                if (value == _serverShutdownReconnectDelay)
                    return;
                _serverShutdownReconnectDelay = value;
                OnPropertyChanged("ServerShutdownReconnectDelay");
            }
        }

        /// <summary>
        /// Server status check period. Number of milliseconds.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultServerStatusCheckPeriod)]
        [Description("Server status check period. Number of milliseconds.")]
        [PropertyBehavior(true)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [ValidValue(-1)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        public int ServerStatusCheckPeriod
        {
            get
            {
                // The attributes list -1 as valid and 0 and Int32.MinValue as invalid. Unlike the
                // reconnect delays, this property accepts -1 but rejects 0.
                Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(Contract.Result<int>()));
                return _serverStatusCheckPeriod;
            }
            set
            {
                // A period of 0 throws ArgumentOutOfRangeException here. The editor attribute
                // points to a separate nonzero milliseconds editor for the same reason.
                Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
                if (value == _serverStatusCheckPeriod)
                    return;
                _serverStatusCheckPeriod = value;
                OnPropertyChanged("ServerStatusCheckPeriod");
            }
        }

        /// <summary>
        /// Indicates that activation security should be turned off when the OPC server object is created.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultTurnOffActivationSecurity)]
        [Description("Indicates that activation security should be turned off when the OPC server object is created.")]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
        [ValidValue(false)]
        [ValidValue(true)]
        public Boolean TurnOffActivationSecurity
        {
            get { return _turnOffActivationSecurity; }
            set
            {
                // Assigning the current value returns early, so PropertyChanged fires only on a
                // real change.
                if (value == _turnOffActivationSecurity)
                    return;
                _turnOffActivationSecurity = value;
                OnPropertyChanged("TurnOffActivationSecurity");
            }
        }

        /// <summary>
        /// Sets the authentication level for COM object access to None.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultTurnOffCallSecurity)]
        [Description("Sets the authentication level for COM object access to None.")]
        [PropertyBehavior(true)]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
        [ValidValue(false)]
        [ValidValue(true)]
        public Boolean TurnOffCallSecurity
        {
            get { return _turnOffCallSecurity; }
            set
            {
                // Assigning the current value returns early, so PropertyChanged fires only on a
                // real change.
                if (value == _turnOffCallSecurity)
                    return;
                _turnOffCallSecurity = value;
                OnPropertyChanged("TurnOffCallSecurity");
            }
        }

        /// <summary>
        /// Indicates that custom security settings should be used for COM object access.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultUseCustomSecurity)]
        [Description("Indicates that custom security settings should be used for COM object access.")]
        [PropertyBehavior(true)]
        [ValidValue(false)]
        [ValidValue(true)]
        public Boolean UseCustomSecurity
        {
            get { return _useCustomSecurity; }
            set
            {
                // Assigning the current value returns early, so PropertyChanged fires only on a
                // real change.
                if (value == _useCustomSecurity)
                    return;
                _useCustomSecurity = value;
                OnPropertyChanged("UseCustomSecurity");
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SecurityCritical]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            // Rejects a null info before the base class adds its entries.
            NoContract.RequiresNotNull(info, nameof(info));

            // The base class writes its own entries first. The keys below are the property names,
            // so renaming one changes the binary serialized form.
            base.GetObjectData(info, context);
            info.AddValue("ClientReconnectDelay", ClientReconnectDelay);
            // Stored as a long, matching the property type rather than the int used by the COM
            // interface.
            info.AddValue("ExecutionContext", ExecutionContext);
            info.AddValue("ServerFailedReconnectDelay", ServerFailedReconnectDelay);
            info.AddValue("ServerShutdownReconnectDelay", ServerShutdownReconnectDelay);
            info.AddValue("ServerStatusCheckPeriod", ServerStatusCheckPeriod);
            info.AddValue("TurnOffActivationSecurity", TurnOffActivationSecurity);
            info.AddValue("TurnOffCallSecurity", TurnOffCallSecurity);
            info.AddValue("UseCustomSecurity", UseCustomSecurity);
        }

        /// <summary>
        /// Returns a string that represents the current <see cref="EasyClientParameters"/>.
        /// </summary>
        /// <returns>A string that represents the current <see cref="EasyClientParameters"/>.</returns>
        string _EasyClientParameters.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The COM interface gets its display text from ToString, which has to return a
                // non-null string to meet the postcondition.
                return ToString();
            }
        }

        /// <summary>
        /// Gets and sets a string that approximately matches what scripting or declarative framework understands as parameter name.
        /// </summary>
        string _EasyClientParameters.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Casting to _Parameters selects that interface's implementation of StandardName
                // instead of this interface's member, so the call does not recurse.
                return ((_Parameters) this).StandardName;
            }
            set
            {
                ((_Parameters) this).StandardName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates in which execution contexts the OPC server object is to be run.
        /// </summary>
        [Description("Indicates execution contexts in which the OPC server object is to be run.")]
        int _EasyClientParameters.ExecutionContext
        {
            get
            {
                // The COM interface exposes this property as int, so the cast keeps the low 32
                // bits. With the default unchecked arithmetic, stored values above Int32.MaxValue
                // come out negative: 0xFFFFFFFF reads as -1 and 0x80000000 reads as -2147483648.
                return (int) ExecutionContext;
            }
            set
            {
                // Going through uint maps a negative COM value back into the 0..uint.MaxValue
                // range the setter requires: -1 becomes 0xFFFFFFFF. Every int therefore
                // round-trips with the getter above, and the setter's check cannot fail.
                ExecutionContext = (uint) value;
            }
        }

        /// <summary>
        /// Indicates whether this instance of <strong>EasyClientParameters</strong> is equal to another instance.
        /// </summary>
        /// <param name="clientParameters">A ClientParameters instance to compare with this instance.</param>
        /// <returns>
        /// <b>true</b> if the current object is equal to the <paramref name="clientParameters"/> parameter; otherwise, <b>false</b>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        protected bool Equals([NotNull] EasyClientParameters clientParameters)
        {
            Contract.Requires<ArgumentNullException>(clientParameters != null, "clientParameters");
            // Every property compared here must also appear in GetHashCode, CopyTo, GetObjectData
            // and both XML methods. A property added in only some of them breaks equality, cloning
            // or persistence.
            return
                (clientParameters.ClientReconnectDelay == ClientReconnectDelay)
                && (clientParameters.ExecutionContext == ExecutionContext)
                && (clientParameters.ServerFailedReconnectDelay == ServerFailedReconnectDelay)
                && (clientParameters.ServerShutdownReconnectDelay == ServerShutdownReconnectDelay)
                && (clientParameters.ServerStatusCheckPeriod == ServerStatusCheckPeriod)
                && (clientParameters.TurnOffActivationSecurity == TurnOffActivationSecurity)
                && (clientParameters.TurnOffCallSecurity == TurnOffCallSecurity)
                && (clientParameters.UseCustomSecurity == UseCustomSecurity)
            ;
        }

        /// <summary>
        /// Copies the contents of this instance to a target instance.
        /// </summary>
        /// <param name="target">Target of the copy operation.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo([NotNull] EasyClientParameters target)
        {
            // Copying through the target's setters validates each value and raises PropertyChanged
            // on the target only for properties whose value differs.
            Contract.Requires<ArgumentNullException>(target != null, "target");
            target.ClientReconnectDelay = ClientReconnectDelay;
            target.ExecutionContext = ExecutionContext;
            target.ServerFailedReconnectDelay = ServerFailedReconnectDelay;
            target.ServerShutdownReconnectDelay = ServerShutdownReconnectDelay;
            target.ServerStatusCheckPeriod = ServerStatusCheckPeriod;
            target.TurnOffActivationSecurity = TurnOffActivationSecurity;
            target.TurnOffCallSecurity = TurnOffCallSecurity;
            target.UseCustomSecurity = UseCustomSecurity;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [field: NonSerialized]
        [Description("Occurs when a property value changes.")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">
        /// Name of the property which has been changed
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
        {
            // The null-conditional operator reads the delegate once, so a handler removed on
            // another thread between the check and the call does not cause a
            // NullReferenceException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Indicates whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// <b>true</b> if the current object is equal to the <paramref name="obj"/> parameter; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Comparing exact runtime types makes a derived instance unequal to a base instance
            // with the same values, so Equals stays symmetric.
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            // The cast cannot fail, because the type check above guarantees obj is this exact
            // type.
            return Equals((EasyClientParameters) obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // XOR of the field hashes gives equal instances equal hashes, which matches Equals.
            // Equal values in two fields cancel each other, so TurnOffCallSecurity and
            // UseCustomSecurity both true hash the same as both false. Every property is settable,
            // so the hash changes after a setter runs. An instance used as a dictionary or set key
            // must not be modified while stored. The trailing "^ 0" has no effect on the result.
            return
                ClientReconnectDelay.GetHashCode()
                ^ ExecutionContext.GetHashCode()
                ^ ServerFailedReconnectDelay.GetHashCode()
                ^ ServerShutdownReconnectDelay.GetHashCode()
                ^ ServerStatusCheckPeriod.GetHashCode()
                ^ TurnOffActivationSecurity.GetHashCode()
                ^ TurnOffCallSecurity.GetHashCode()
                ^ UseCustomSecurity.GetHashCode()
                ^ 0
            ;
        }

        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            // The explicit ICloneable member forwards to the private typed Clone, so callers
            // outside COM receive a new instance built by the copy constructor.
            return Clone();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            // Both checks reject a null reader before the base class reads anything.
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, nameof(reader));

            // The base elements come first, matching the base call at the start of
            // WriteXmlElement.
            base.ReadXmlElement(reader);
            // XmlReader reads forward only, so elements are read in the same order WriteXmlElement
            // writes them. Reordering one method without the other misaligns the elements. Each
            // value passes through its property setter, so out-of-range content throws and changed
            // values raise PropertyChanged.
            ClientReconnectDelay = reader.ReadElementContentAsIntWithDefault("ClientReconnectDelay", XmlNs, DefaultClientReconnectDelay);
            ExecutionContext = reader.ReadElementContentAsLongWithDefault("ExecutionContext", XmlNs, DefaultExecutionContext);
            ServerFailedReconnectDelay = reader.ReadElementContentAsIntWithDefault(
                "ServerFailedReconnectDelay", XmlNs, DefaultServerFailedReconnectDelay);
            ServerShutdownReconnectDelay = reader.ReadElementContentAsIntWithDefault(
                "ServerShutdownReconnectDelay", XmlNs, DefaultServerShutdownReconnectDelay);
            ServerStatusCheckPeriod = reader.ReadElementContentAsIntWithDefault(
                "ServerStatusCheckPeriod", XmlNs, DefaultServerStatusCheckPeriod);
            TurnOffActivationSecurity = reader.ReadElementContentAsBooleanWithDefault(
                "TurnOffActivationSecurity", XmlNs, DefaultTurnOffActivationSecurity);
            TurnOffCallSecurity = reader.ReadElementContentAsBooleanWithDefault(
                "TurnOffCallSecurity", XmlNs, DefaultTurnOffCallSecurity);
            UseCustomSecurity = reader.ReadElementContentAsBooleanWithDefault(
                "UseCustomSecurity", XmlNs, DefaultUseCustomSecurity);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            // Both checks reject a null writer before the base class writes anything.
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, nameof(writer));

            // The base elements must precede this class's elements, because ReadXmlElement reads
            // them in that order.
            base.WriteXmlElement(writer);
            writer.WriteElementStringAsIntWithDefault("ClientReconnectDelay", XmlNs, ClientReconnectDelay,
                DefaultClientReconnectDelay);
            writer.WriteElementStringAsLongWithDefault(
                "ExecutionContext", XmlNs, ExecutionContext, DefaultExecutionContext);
            writer.WriteElementStringAsIntWithDefault(
                "ServerFailedReconnectDelay", XmlNs, ServerFailedReconnectDelay, DefaultServerFailedReconnectDelay);
            writer.WriteElementStringAsIntWithDefault(
                "ServerShutdownReconnectDelay", XmlNs, ServerShutdownReconnectDelay,
                DefaultServerShutdownReconnectDelay);
            writer.WriteElementStringAsIntWithDefault(
                "ServerStatusCheckPeriod", XmlNs, ServerStatusCheckPeriod, DefaultServerStatusCheckPeriod);
            writer.WriteElementStringAsBooleanWithDefault(
                "TurnOffActivationSecurity", XmlNs, TurnOffActivationSecurity, DefaultTurnOffActivationSecurity);
            writer.WriteElementStringAsBooleanWithDefault(
                "TurnOffCallSecurity", XmlNs, TurnOffCallSecurity, DefaultTurnOffCallSecurity);
            writer.WriteElementStringAsBooleanWithDefault(
                "UseCustomSecurity", XmlNs, UseCustomSecurity, DefaultUseCustomSecurity);
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The XML elements share the data-contract namespace of this type, so XML and
                // data-contract output use the same element namespace.
                return this.DataContractStaticNamespace();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [NotNull]
        private EasyClientParameters Clone()
        {
            Contract.Ensures(Contract.Result<EasyClientParameters>() != null);
            // The copy constructor takes this instance as its source, and the result is never the
            // same reference as this instance.
            return new EasyClientParameters(this);
        }

        Type _EasyClientParameters.GetType()
        {
            // Exposes the runtime type through the COM interface, because COM clients cannot call
            // Object.GetType directly.
            return GetType();
        }

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            Contract.Invariant(_clientReconnectDelay >= 0);
            // These invariants repeat the setter preconditions, so a field written without its
            // setter is still checked.
            Contract.Invariant((0 <= _executionContext) && (_executionContext <= uint.MaxValue));
            Contract.Invariant(_serverFailedReconnectDelay >= 0);
            Contract.Invariant(_serverShutdownReconnectDelay >= 0);
            // Zero fails this check, so a constructor that leaves the field at its default value
            // of 0 violates the invariant.
            Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_serverStatusCheckPeriod));
        }
    }
}
