using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    #region Interface part

    /// <summary>
    /// Interface part of the <see cref="EasyAEClientMode"/> class.
    /// </summary>
    public partial class EasyAEClientMode : _EasyAEClientMode
    {
        string _EasyAEClientMode.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ToString();
            }
        }

        string _EasyAEClientMode.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ((_Parameters)this).StandardName;
            }
            // Routes through the explicit _Parameters implementation, so COM and .NET callers
            // share one value.
            set { ((_Parameters)this).StandardName = value; }
        }

        string _EasyAEClientMode.AcknowledgerId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return AcknowledgerId;
            }
            // COM callers may pass null; it is stored as an empty string, because the public
            // setter throws ArgumentNullException on null.
            set { AcknowledgerId = value ?? ""; }
        }

        Type _EasyAEClientMode.GetType()
        {
            return GetType();
        }
    }

    #endregion


    /// <summary>
    /// Specifies how the OPC client object performs various operations on OPC Alarms&amp;Events servers.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The .NET <strong>ICloneable</strong> interface is an explicit interface implementation in order
    /// to minimize distraction in the IDE. (This is a class that user would have no use of using the
    /// <strong>ICloneable</strong> interface.)
    /// </para>
    /// </remarks>
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase",
        Justification = @"Does not pass parameters - that are preceded with non-trivial validation.")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_EasyAEClientMode))]
    [ComVisible(true)]
    [Description("Specifies how the OPC client object performs various operations on OPC Alarms&Events servers.")]
    [Designable]
    [Guid("DE1BC625-CF21-4A33-A0E0-3B3EB9E1CC45")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEClientModeInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyAEClientMode))]
    [MembersFrom(typeof(_AEClientMode))]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface",
        Justification = @"Intentionally less than one; one is inherited.")]
    [CLSCompliant(true)]
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class EasyAEClientMode : AEClientMode, ICloneable
    {
        /// <summary>
        /// Robust <see cref="AcknowledgerId"/> value.
        /// </summary>
        public const string DefaultAcknowledgerId = "EasyOPC-AE";
        /// <summary>
        /// Matches the DefaultValue("") declared on Caller.
        /// </summary>
        private const string DefaultCaller = "";

        /// <summary>
        /// Hidden in the debugger so only the AcknowledgerId property is shown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private string _acknowledgerId;

        [NotNull]
        private string _caller;


        #region Members
        /// <summary>
        /// Never null. Assigning null throws ArgumentNullException, and assigning the current value
        /// changes nothing.
        /// </summary>
        [DataMember][DefaultValue(DefaultAcknowledgerId)][Description("A string identifying who is acknowledging the conditions.")][InvalidValue(null, typeof(ArgumentNullException))][NotNull][PropertyBehavior(true)][BaseLib.Testing.ValidValues(typeof(string))][BaseLib.Testing.ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string AcknowledgerId
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _acknowledgerId;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");
                // The string == operator compares contents, so assigning an equal string raises no
                // PropertyChanged. Setting "A" twice gives one notification.
                if (value == _acknowledgerId)
                {
                    return;
                }
                _acknowledgerId = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Hidden from designers and IntelliSense, but it is still copied, compared, hashed and
        /// serialized like AcknowledgerId.
        /// </summary>
        [Browsable(false)][DataMember][DefaultValue("")][Description("Infrastructure.")][EditorBrowsable(EditorBrowsableState.Never)][InvalidValue(null, typeof(ArgumentNullException))][NotNull][PropertyBehavior(true)][BaseLib.Testing.ValidValues(typeof(string))][BaseLib.Testing.ValidValues("BriviNex.BaseLibFactory.StringInstances, BriviNex.BaseLibFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        public string Caller
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return _caller;
            }
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");
                // An equal value returns early, so no PropertyChanged is raised.
                if (value == _caller)
                {
                    return;
                }
                _caller = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the set of properties that have their own class, with default values.
        /// </summary>
        [NotNull]
        public static EasyAEClientMode Default
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyAEClientMode>() != null);
                // A new instance on every call, so changes made by one caller do not leak to
                // others.
                return new EasyAEClientMode();
            }
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// Determines whether the two instances are equal.
        /// </summary>
        /// <param name="clientMode1">The first instance.</param>
        /// <param name="clientMode2">The second instance.</param>
        /// <remarks>
        /// If both references are <b>null</b>, this method returns <b>true</b> even though an actual
        /// instance method call would throw an exception.
        /// </remarks>
        public static bool operator ==([CanBeNull] EasyAEClientMode clientMode1, [CanBeNull] EasyAEClientMode clientMode2)
        {
            if (ReferenceEquals(clientMode1, clientMode2))
            {
                return true;
            }
            if (ReferenceEquals(clientMode1, null))
            {
                return false;
            }
            if (ReferenceEquals(clientMode2, null))
            {
                return false;
            }
            return clientMode1.Equals(clientMode2);
        }

        /// <summary>
        /// Determines whether the two instances are non-equal.
        /// </summary>
        /// <param name="clientMode1">The first instance.</param>
        /// <param name="clientMode2">The second instance.</param>
        /// <remarks>
        /// If both references are <b>null</b>, this method returns <b>false</b> even though an actual
        /// instance method call would throw an exception.
        /// </remarks>
        public static bool operator !=([CanBeNull] EasyAEClientMode clientMode1, [CanBeNull] EasyAEClientMode clientMode2)
        {
            return !(clientMode1 == clientMode2);
        }
        #endregion

        #region CopyTo method

        /// <summary>
        /// Copies all values to another instance.
        /// </summary>
        /// <param name="target">A reference to an instance of the class to copy values to.</param>
        /// <exception cref="ArgumentNullException"><i>target</i> is <b>null</b>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
            Justification = @"The method is invoked by a public method that checks")]
        public void CopyTo([NotNull] EasyAEClientMode target)
        {
            Contract.Requires<ArgumentNullException>(target != null, "target");
            // The base values are copied first. Each setter on the target raises PropertyChanged
            // only for a value that differs.
            base.CopyTo(target);
            target.AcknowledgerId = AcknowledgerId;
            target.Caller = Caller;
        }
        #endregion

        #region Object identity methods

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // Requires the exact runtime type, so the cast below cannot fail and a base-class
            // instance never equals this one.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((EasyAEClientMode)obj);
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Both fields are kept non-null by the invariant, so this never throws. XOR is
            // order-blind: AcknowledgerId "A" with Caller "B" hashes the same as "B" with "A". The
            // hash follows the properties, so changing one changes the hash of an instance already
            // held in a hashed collection.
            int hashCode = base.GetHashCode() ^ AcknowledgerId.GetHashCode() ^ Caller.GetHashCode() ^ 0;
            return hashCode;
        }

        /// <summary>
        /// Makes an exact copy of this instance.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }
        #endregion
    }
}


namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    public partial class EasyAEClientMode
    {
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize this instance.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> instance to populate with data.</param>
        /// <param name="context"><see cref="StreamingContext"/> instance associated with this operation.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
            Justification = "Method does not require validation.")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires",
            Justification = "Contract on parameter in base class is dependent on .NET version.")]
        [SecurityCritical]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            Contract.Requires(info != null);
            base.GetObjectData(info, context);
            // These key names are what deserialization looks up; renaming one makes previously
            // serialized data unreadable.
            info.AddValue("AcknowledgerId", AcknowledgerId);
            info.AddValue("Caller", Caller);
        }

        /// <summary>
        /// Determines whether the specified instance is equal to the current instance.
        /// </summary>
        /// <returns><b>true</b> if the instances are equal; otherwise, <b>false</b>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
            Justification = "Method does not require validation.")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
            Justification = @"Name 'Equals' is used by incorporating 'LibraryConventions.EquatableMethods'.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = @"Incorporating 'LibraryConventions.EquatableMethods' yields a non-static member.")]
        protected bool Equals([NotNull] EasyAEClientMode clientMode)
        {
            Contract.Requires<ArgumentNullException>(clientMode != null, "clientMode");
            // String.Equals(string, string) is ordinal and case-sensitive, so "Operator" and
            // "operator" are not equal. The base comparison runs first.
            return
                base.Equals(clientMode) &&
                String.Equals(clientMode.AcknowledgerId, AcknowledgerId) &&
                String.Equals(clientMode.Caller, Caller);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
            Justification = "Method does not require validation.")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            // Elements are read strictly in document order: the base elements, then
            // AcknowledgerId, then Caller. This must match WriteXmlElement exactly.
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");
            base.ReadXmlElement(reader);
            AcknowledgerId = reader.ReadElementStringNonNull("AcknowledgerId", XmlNs);
            Caller = reader.ReadElementStringNonNull("Caller", XmlNs);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods",
            Justification = "Method does not require validation.")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");
            // The base elements are written first; ReadXmlElement expects this same order.
            base.WriteXmlElement(writer);
            writer.WriteElementString("AcknowledgerId", XmlNs, AcknowledgerId);
            writer.WriteElementString("Caller", XmlNs, Caller);
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Recomputed on every access; reading and writing both use it, so the elements
                // resolve in the same namespace.
                return ObjectUtilities.DataContractStaticNamespace<EasyAEClientMode>(this);
            }
        }

        [NotNull]
        private EasyAEClientMode Clone()
        {
            Contract.Ensures(Contract.Result<EasyAEClientMode>() != null);
            return new EasyAEClientMode(this);
        }

        #region Annotations

        /// <summary>
        /// Object invariant of the class.
        /// </summary>
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            base.ObjectInvariant();
            // The getters' non-null guarantees rely on these two invariants.
            Contract.Invariant(_acknowledgerId != null);
            Contract.Invariant(_caller != null);
        }
        #endregion
    }
}
