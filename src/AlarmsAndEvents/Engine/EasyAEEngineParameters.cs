using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.BaseLib.Utilities;
using BriviNex.EasyOpc.Engine;


namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    /// <summary>
    /// Contains parameters that are perpetually shared among all instances of the OPC Alarms&Events client object.
    /// </summary>
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_EasyAEEngineParameters))]
    [ComVisible(true)]
    [CLSCompliant(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Guid("89829C81-6CEA-4D98-A9DF-7AB8E0D723CA")]
    [Description("Contains parameters that are perpetually shared among all instances of the OPC Alarms&Events client object.")]
    [Designable]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEEngineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyAEEngineParameters))]
    [MembersFrom(typeof(_EasyEngineParameters))]
    public partial class EasyAEEngineParameters : EasyEngineParameters, ICloneable, _EasyAEEngineParameters
    {
        // Default values (public where appropriate)
        public const int DefaultClientLruSize = 200;
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ClientAge")]
        public const int DefaultMaxClientAge = 5000;

        /// <summary>
        /// The defaults are 200 cached server connections and 5000 ms (5 seconds) before an unused
        /// client is released. Both satisfy the object invariant.
        /// </summary>
        private int _clientLruSize = DefaultClientLruSize;
        private int _maxClientAge = DefaultMaxClientAge;

        #region MaxClientAge property

        /// <summary>
        /// Maximum client age. Number of milliseconds.
        /// </summary>
        /// <remarks>
        /// <para><b>Description.</b></para>
        /// <para>After a client is connected, it is not deemed unused (and therefore unallocated) immediately; only after <b>MaxClientAge</b>.</para>
        /// </remarks>
        /// <seealso cref="M:BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(System.Int32)">TimeoutUtilities.IsValidTimeout</seealso>
        [Description("Maximum client age. Number of milliseconds.")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
        [ValidValue(-1)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentException))]
        [InvalidValue(-4444, typeof(ArgumentException))]
        [PropertyBehavior(true)]
        [DefaultValue(DefaultMaxClientAge)]
        [Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        [DataMember]
        public int MaxClientAge
        {
            get
            {
                int value =_maxClientAge;
                Contract.Ensures(TimeoutUtilities.IsValidTimeout(Contract.Result<int>()));
                return value;
            }
            set
            {
                // Per the attributes above, -1, 0 and any positive value up to Int32.MaxValue are
                // accepted. Other negative values such as -4444 throw ArgumentException.
                Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(value));
                // Assigning the current value again does nothing and raises no PropertyChanged
                // event.
                if (value != _maxClientAge)
                {
                    _maxClientAge = value;
                    OnPropertyChanged("MaxClientAge");
                }
            }
        }

        #endregion


        //----------------------------------------
        // ClientLruSize

        #region ClientLruSize property

        /// <summary>
        /// Client LRU size. Maximum number of OPC servers the engine can be connected to
        /// at a same time.
        /// </summary>
        /// <remarks>
        /// <para><b>Description.</b></para>
        /// <para>This is the SOFT maximum.</para>
        /// <para>The engine will try to keep connections to a maximum of <b>ClientLruSize</b> OPC servers open;
        /// if there are more, the oldest unused connections get closed.</para>
        /// <note>
        ///   <para>In addition of the <b>ClientLruSize</b> connections "kept open" by the LRU,
        ///   unlimited amount of connections can be opened if needed.</para>
        /// </note>
        /// </remarks>
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [DefaultValue(DefaultClientLruSize)]
        [Description("Client LRU size. Maximum number of OPC servers the engine can be connected to at a same time.")]
        [PropertyBehavior(true)]
        [DataMember]
        public int ClientLruSize
        {
            get
            {
                int value = _clientLruSize;
                Contract.Ensures(Contract.Result<int>() >= 1);
                return value;
            }
            set
            {
                // Zero and negative values throw ArgumentOutOfRangeException, so at least one
                // connection is always kept by the LRU.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);
                if (value != _clientLruSize)
                {
                    _clientLruSize = value;
                    OnPropertyChanged("ClientLruSize");
                }
            }
        }

        #endregion


        #region Instance methods

        #region CopyTo

        /// <summary>
        /// Copies data members from this object to target parameters.
        /// </summary>
        /// <param name="target">Destination object where data members shall be copied to.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="target"/> is a null reference (<b>Nothing</b> in Visual Basic).</para>
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo([NotNull] EasyAEEngineParameters target)
        {
            // The base members are copied first, then both values go through the target's setters.
            // Those setters validate each value and raise PropertyChanged on the target only for
            // values that actually differ.
            Contract.Requires<ArgumentNullException>(target != null, "target");
            base.CopyTo(target);
            target.ClientLruSize = ClientLruSize;
            target.MaxClientAge = MaxClientAge;
        }

        #endregion


        #region Equals and GetHashCode

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        protected bool Equals([NotNull] EasyAEEngineParameters engineParameters)
        {
            Contract.Requires<ArgumentNullException>(engineParameters != null, "engineParameters");
            // Two instances are equal when the base members and both values here match.
            // GetHashCode combines the same members, so equal instances always hash alike.
            return (base.Equals(engineParameters) &&
                engineParameters.ClientLruSize == ClientLruSize &&
                engineParameters.MaxClientAge == MaxClientAge);
        }

        /// <summary>
        /// <para>Indicates whether this instance and a specified object are equal.</para>
        /// </summary>
        /// <param name="obj">
        /// <para>Another object to compare to.</para>
        /// </param>
        /// <returns>
        /// <para><b>true</b> if <paramref name="obj"/> and this instance have same data members;
        /// otherwise, <b>false</b>.</para>
        /// </returns>
        /// <seealso cref="M:System.Object.GetHashCode"/>
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so an instance of a derived type never equals an
            // instance of this type even when all shared members agree.
            if (obj == null || GetType() != obj.GetType())
                return false;
            // The cast cannot fail here because the type check above has already passed.
            return Equals((EasyAEEngineParameters)obj);
        }

        public override int GetHashCode()
        {
            // The hashes are combined with XOR. Any new member compared in Equals must also be
            // added here to keep the two consistent.
            return
                base.GetHashCode() ^
                ClientLruSize.GetHashCode() ^
                MaxClientAge.GetHashCode() ^
                0;
        }

        #endregion // Equals and GetHashCode


        #region ICloneable Members

        [NotNull]
        private EasyAEEngineParameters Clone()
        {
            Contract.Ensures(Contract.Result<EasyAEEngineParameters>() != null);
            // The clone is a separate instance, so changing it leaves this object untouched.
            return new EasyAEEngineParameters(this);
        }

        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }

        #endregion // ICloneable Members


        #region GetObjectData

        /// <exception cref="T:System.ArgumentNullException">
        /// <para><paramref name="info"/> is a null reference (<b>Nothing</b> in Visual Basic).</para>
        /// </exception>
        [SecurityCritical]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            Contract.Requires(info != null);
            base.GetObjectData(info, context);
            // These key names are what the serialized data stores. Renaming one breaks data that
            // was already saved. The order does not matter, because SerializationInfo is looked up
            // by name.
            info.AddValue("MaxClientAge", MaxClientAge);
            info.AddValue("ClientLruSize", ClientLruSize);
        }

        #endregion // GetObjectData


        #region Xml Serialization

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");

            // Note: this is needed for design mode; can be called directly.
            NoContract.RequiresNotNull(reader, "reader");

            base.ReadXmlElement(reader);
            // Elements are read in the order WriteXmlElement writes them: base members first, then
            // ClientLruSize, then MaxClientAge. A missing element falls back to the default. A
            // present but invalid value is rejected by the setter.
            ClientLruSize = reader.ReadElementContentAsIntWithDefault("ClientLruSize", XmlNs, DefaultClientLruSize);
            MaxClientAge = reader.ReadElementContentAsIntWithDefault("MaxClientAge", XmlNs, DefaultMaxClientAge);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");

            // Note: this is needed for design mode; can be called directly.
            NoContract.RequiresNotNull(writer, "writer");

            base.WriteXmlElement(writer);
            // The element order must match ReadXmlElement, so reorder both methods together.
            writer.WriteElementStringAsIntWithDefault("ClientLruSize", XmlNs, ClientLruSize, DefaultClientLruSize);
            writer.WriteElementStringAsIntWithDefault("MaxClientAge", XmlNs, MaxClientAge, DefaultMaxClientAge);
        }

        #endregion // Xml Serialization


        #region _EasyAEEngineParameters Members

        string _EasyAEEngineParameters.DisplayString { get { Contract.Ensures(Contract.Result<string>() != null); return ToString(); } }

        /// <summary>
        /// This passes through to the _Parameters implementation so that COM clients see the same
        /// StandardName as .NET callers.
        /// </summary>
        string _EasyAEEngineParameters.StandardName { get { Contract.Ensures(Contract.Result<string>() != null); return ((_Parameters)this).StandardName; } set { ((_Parameters)this).StandardName = value; } }

        Type _EasyAEEngineParameters.GetType()
        {
            // This exposes the runtime type through the COM interface. It returns the actual
            // derived type when called on a subclass.
            return GetType();
        }

        #endregion // _EasyAEEngineParameters Members


        #endregion // Instance methods


        #region Instance properties

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // The XML namespace is the data contract namespace of this type. It is used for
                // both reading and writing, so the two always agree.
                return ObjectUtilities.DataContractStaticNamespace<EasyAEEngineParameters>(this);
            }
        }

        #endregion Instance properties


        #region Invariant methods

        //----------------------------------------

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // The setters enforce these same rules, so every change made through a property keeps
            // the invariant.
            Contract.Invariant(_clientLruSize >= 1);
            Contract.Invariant(TimeoutUtilities.IsValidTimeout(_maxClientAge));
        }

        #endregion Invariant methods

        #region Overridden operators

        public static bool operator ==([CanBeNull] EasyAEEngineParameters engineParameters1, [CanBeNull] EasyAEEngineParameters engineParameters2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(engineParameters1, engineParameters2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)engineParameters1 == null) || ((object)engineParameters2 == null))
            {
                return false;
            }

            // Both operands are non-null here, so this reaches the virtual Equals with its
            // exact-type check.
            return engineParameters1.Equals(engineParameters2);
        }

        public static bool operator !=([CanBeNull] EasyAEEngineParameters engineParameters1, [CanBeNull] EasyAEEngineParameters engineParameters2)
        {
            return !(engineParameters1 == engineParameters2);
        }

        #endregion // Overridden operators

        #region Default instances

        [NotNull]
        public static EasyAEEngineParameters Default
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyAEEngineParameters>() != null);
                // A new instance is built on every call, so a caller that changes the returned
                // object never affects later callers.
                return new EasyAEEngineParameters();
            }
        }

        #endregion
    }

} // namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
