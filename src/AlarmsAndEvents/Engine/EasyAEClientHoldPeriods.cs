using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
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
    /// <exclude />
    [Description("Contains optimization parameters that reduce the load on the OPC server by keeping the connections open should they be soon needed again.")]
    [Serializable, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_EasyAEClientHoldPeriods)), ComVisible(true)]
    [CLSCompliant(true)]
    [Guid("B0E4C376-C155-4431-94D1-C6E822E173AE")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEClientHoldPeriodsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyAEClientHoldPeriods))]
    [MembersFrom(typeof(_Parameters))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Designable]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public partial class EasyAEClientHoldPeriods : Parameters, _EasyAEClientHoldPeriods, ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// The default value of the <see cref="ServerDetach"/> property.
        /// </summary>
        public const int DefaultServerDetach = 10000;

        /// <exclude />
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        /// <exclude />
        private int _serverDetach;

    #region Public static members

        /// <summary>
        /// Gets an instance initialized with default values for all properties.
        /// </summary>
        /// <value>A new object containing the parameters with default property values.</value>
        [NotNull]
        public static EasyAEClientHoldPeriods Default
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyAEClientHoldPeriods>() != null);

                // Each read builds a new instance, so changing ServerDetach on the result does not
                // affect any other caller.
                return new EasyAEClientHoldPeriods();
            }
        }

    #endregion // Public static members

    #region Public static operators

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="clientHoldPeriods1">The first object to compare, or <b>null</b>.</param>
        /// <param name="clientHoldPeriods2">The second object to compare, or <b>null</b>.</param>
        /// <returns><b>True</b> if the values are equal, or both are <b>null</b>, or referentially the same object,
        /// otherwise <b>false</b>.</returns>
        public static bool operator ==([CanBeNull] EasyAEClientHoldPeriods clientHoldPeriods1,
            [CanBeNull] EasyAEClientHoldPeriods clientHoldPeriods2)
        {
            // Covers both arguments being null and the same object passed twice, before any member
            // is touched.
            if (ReferenceEquals(clientHoldPeriods1, clientHoldPeriods2))
                return true;
            // Exactly one side is null at this point, and a null never equals a non-null instance.
            if (ReferenceEquals(clientHoldPeriods1, null) || ReferenceEquals(clientHoldPeriods2, null))
                return false;
            // Virtual call, so the exact-type check in Equals(object) applies.
            return clientHoldPeriods1.Equals(clientHoldPeriods2);
        }

        /// <summary>
        /// Determines whether the specified objects are not equal.
        /// </summary>
        /// <param name="clientHoldPeriods1">The first object to compare, or <b>null</b>.</param>
        /// <param name="clientHoldPeriods2">The second object to compare, or <b>null</b>.</param>
        /// <returns><b>True</b> if the objects are not equal, otherwise <b>false</b>.</returns>
        public static bool operator !=([CanBeNull] EasyAEClientHoldPeriods clientHoldPeriods1,
            [CanBeNull] EasyAEClientHoldPeriods clientHoldPeriods2)
        {
            // Defined through == so the two operators can never disagree.
            return (!(clientHoldPeriods1 == clientHoldPeriods2));
        }

    #endregion // Public static operators

    #region Public properties

        /// <summary>
        /// Gets or sets a value specifying the time period after a server object is detached,
        /// during which connection to the OPC server will be maintained.
        /// The time period is in milliseconds.
        /// </summary>
        /// <value>An <see cref="T:System.Int32"/> value containing the time period in milliseconds.</value>
        /// <remarks>
        /// Setting this property to a negative number (i.e. -1) is not allowed in Easy OPC-Classic.
        /// Keeping the connection open should only be attempted to optimize the general flow of the application run-time flow.
        /// It is never an acceptable way of diagnosing or resolving problems with releasing or freeing objects in user code.
        /// Applications developed with Easy OPC-Classic should always free all objects as quickly as possible.
        /// </remarks>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown when the property value is a negative number.</exception>
        [DataMember]
        [DefaultValue(DefaultServerDetach)]
        [Description("After a server object is detached, connection to the OPC server will be maintained at least for the time period specified here.")]
        [Editor(@"BriviNex.BaseLib.Design.MillisecondsInt32Editor, BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof (UITypeEditor))]
        [PropertyBehavior(true)]
        [ValidValue(0)]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(33333333)]
        [ValidValue(Int32.MaxValue)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        public int ServerDetach
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 0);

                return _serverDetach;
            }
            set
            {
                // The value must be 0 or more; for example, -1 and Int32.MinValue are rejected.
                // Zero is accepted, and the largest value, Int32.MaxValue ms, is roughly 24.8
                // days. The default of 10000 ms is 10 seconds.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

                // Assigning the current value returns early, so listeners are notified only on a
                // real change.
                if (value == _serverDetach)
                    return;
                _serverDetach = value;
                // CallerMemberName fills in "ServerDetach", so listeners receive the property name
                // without a string literal here.
                OnPropertyChanged();
            }
        }

    #endregion // Public properties

    #region Public methods

        /// <summary>
        /// Performs a recursive copy of properties from the current instance
        /// to the specified instance of <see cref="EasyAEClientHoldPeriods"/>.
        /// </summary>
        /// <param name="target">An <see cref="EasyAEClientHoldPeriods"/> object to copy the parameters to.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when <paramref name="target"/> is a <b>null</b> reference.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo([NotNull] EasyAEClientHoldPeriods target)
        {
            Contract.Requires<ArgumentNullException>(target != null, "target");

            // Assigning through the setter means the target applies the same non-negative check
            // and raises PropertyChanged only if its value differs. Only ServerDetach is copied by
            // this method.
            target.ServerDetach = this.ServerDetach;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><b>True</b> if the specified object is equal to the current object; otherwise, <b>false</b>.</returns>
        public override bool Equals(object obj)
        {
            EasyAEClientHoldPeriods other;
            // Requiring the exact runtime type means a derived instance never equals a base
            // instance, which keeps equality symmetric.
            if (((obj == null) || (GetType() != obj.GetType())))
                return false;

            other = (EasyAEClientHoldPeriods)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets a hash code for the current object.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            int hashCode;
            // The hash comes from the same single field that Equals compares, so equal instances
            // hash alike. Changing ServerDetach changes the hash, so an instance should not be
            // altered while it is a key in a hash-based collection.
            hashCode = (ServerDetach).GetHashCode();
            return hashCode;
        }

        [NotNull]
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);

            object result = Clone();
            return result;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Description("Occurs when a property value changes.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free update. The combined delegate is published only if the field still holds
            // the handler read at the start. Otherwise the loop retries, so a concurrent add or
            // remove is never lost.
            add
            {
                PropertyChangedEventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                } while (oldHandler != System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, oldHandler));
            }
            // Same compare-and-swap retry as add. Removing a handler that was never added leaves
            // the field unchanged.
            remove
            {
                PropertyChangedEventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                } while (oldHandler != System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, oldHandler));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SecurityCritical]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            // This contract takes effect only when Code Contracts rewriting is enabled, which is
            // why an explicit check follows it.
            Contract.Requires(info != null);

            NoContract.RequiresNotNull(info, "info");

            // The base entries are written first, then this class's own value.
            base.GetObjectData(info, context);
            // Stored under the key "ServerDetach". Deserialization must read the same key name.
            info.AddValue("ServerDetach", this.ServerDetach);
        }

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // Holds because the setter is the only writer of the field shown here, and it rejects
            // negative values.
            Contract.Invariant(_serverDetach >= 0);
        }

    #endregion // Public methods

    #region _EasyAEClientHoldPeriods Members

        string _EasyAEClientHoldPeriods.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                return ToString();
            }
        }

        string _EasyAEClientHoldPeriods.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // The cast reaches the base class's interface implementation, because this class
                // does not keep the name itself.
                return ((_Parameters)this).StandardName;
            }
            set
            {
                ((_Parameters)this).StandardName = value;
            }
        }

        Type _EasyAEClientHoldPeriods.GetType()
        {
            // object.GetType is not virtual and returns the runtime type, so a derived instance
            // reports its own type through the interface.
            return base.GetType();
        }

    #endregion

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns><b>True</b> if the specified object is equal to the current object; otherwise, <b>false</b>.</returns>
        /// <exception cref="T:System.ArgumentNullException">The <i>other</i> parameter is <b>null</b>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyAEClientHoldPeriods other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // ServerDetach is the only state compared, so two instances with the same period are
            // equal.
            bool result = (other.ServerDetach == ServerDetach);
            return result;
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed, or <b>null</b> to indicate any/all properties have changed.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull]string propertyName = null)
        {
            // The field is read once, so a handler removed on another thread between the null test
            // and the call cannot cause a null reference.
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");

            NoContract.RequiresNotNull(reader, "reader");

            // XmlReader reads forward only, so the base elements must be read first, matching the
            // order in which WriteXmlElement writes them.
            base.ReadXmlElement(reader);

            // The value goes through the setter, so a negative number in the XML fails the range
            // check. The same DefaultServerDetach is passed here and when writing, so reading and
            // writing agree on the default.
            this.ServerDetach = reader.ReadElementContentAsIntWithDefault("ServerDetach", XmlNs, DefaultServerDetach);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");

            NoContract.RequiresNotNull(writer, "writer");

            // The base elements are written first, and reading depends on this order.
            base.WriteXmlElement(writer);

            writer.WriteElementStringAsIntWithDefault("ServerDetach", XmlNs, this.ServerDetach, DefaultServerDetach);
        }

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // Read and write both use this namespace, so the ServerDetach element is found
                // under the same namespace it was written with.
                return ObjectUtilities.DataContractStaticNamespace(this);
            }
        }

        [NotNull]
        private EasyAEClientHoldPeriods Clone()
        {
            Contract.Ensures(Contract.Result<EasyAEClientHoldPeriods>() != null);

            // Built through a copy constructor, so the clone is a separate object and changing its
            // ServerDetach leaves this instance unchanged.
            EasyAEClientHoldPeriods result = new EasyAEClientHoldPeriods(this);
            return result;
        }
    }
}
