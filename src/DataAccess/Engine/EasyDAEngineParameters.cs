/*
 * Holds four tuning values for the OPC Data Access engine, two ages in milliseconds and two LRU
 * capacities, on top of the settings inherited from EasyEngineParameters. Each setter checks its
 * value through a code contract, stores it only when it differs from the current one, and then
 * calls OnPropertyChanged. ObjectInvariant restates the same ranges for the backing fields.
 * CopyTo, Equals, GetHashCode, GetObjectData and the XML read and write overrides each call the
 * base class first and then handle these four values, so a new parameter has to be added to every
 * one of them. The class is exposed to COM through _EasyDAEngineParameters, whose explicit members
 * forward to ordinary members.
 */
using System;
using System.Diagnostics.Contracts;

using JetBrains.Annotations;

// ReSharper disable ArrangeStaticMemberQualifier
#pragma warning disable 169

namespace BriviNex.EasyOpc.DataAccess.Engine
{
    /// <summary>
    /// Contains parameters that are perpetually shared among all instances of the OPC Data Access client object.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    [System.ComponentModel.Description("Contains parameters that are perpetually shared among all instances of the OPC Data Access client object.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(_EasyDAEngineParameters))]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AF0219F3-663C-4163-BAB9-07ECEC3BC17D")]
    [BriviNex.BaseLib.Annotations.DesignableAttribute]
    [BriviNex.BaseLib.Annotations.MembersFromAttribute(typeof(BriviNex.EasyOpc.Engine._EasyEngineParameters))]
    [BriviNex.BaseLib.Testing.Instances(@"BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAEngineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [BriviNex.BaseLib.Testing.Instances(typeof(EasyDAEngineParameters))]
    public partial class EasyDAEngineParameters : BriviNex.EasyOpc.Engine.EasyEngineParameters, _EasyDAEngineParameters, System.ICloneable
    {
        /// <summary>
        /// Default for MaxClientAge in milliseconds. It is passed to the XML read and write helpers
        /// and matches the DefaultValue(5000) attribute on the property.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ClientAge")]
        public const int DefaultMaxClientAge = 5000;

        /// <summary>
        /// Default for MaxTopicAge in milliseconds. It is passed to the XML helpers and matches the
        /// DefaultValue(1000) attribute.
        /// </summary>
        public const int DefaultMaxTopicAge = 1000;

        /// <summary>
        /// Default capacity for ClientLruSize. It has to stay at 1 or more to pass the setter
        /// contract and the invariant.
        /// </summary>
        public const int DefaultClientLruSize = 200;

        /// <summary>
        /// Default capacity for TopicLruSize. ReadXmlElement and WriteXmlElement spell this value
        /// as the literal 100000, so changing it means changing those two places as well.
        /// </summary>
        public const int DefaultTopicLruSize = 100000;

        /// <summary>
        /// Each read builds a new instance, so a caller can modify the returned object without
        /// affecting later reads of Default or any other instance.
        /// </summary>
        [JetBrains.Annotations.NotNull]
        public static EasyDAEngineParameters Default
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAEngineParameters>() != null);
                return new EasyDAEngineParameters();
            }
        }

        /// <summary>
        /// Backing fields. The setters and ObjectInvariant keep both ages within what
        /// TimeoutUtilities.IsValidTimeout accepts and both LRU sizes at 1 or more.
        /// </summary>
        private int _maxClientAge;
        private int _maxTopicAge;
        private int _clientLruSize;
        private int _topicLruSize;

        /// <summary>
        /// Equality comparison operator which returns <see langword="true"/> when the two operands are equal.
        /// </summary>
        public static bool operator ==([CanBeNull] EasyDAEngineParameters engineParameters1, [CanBeNull] EasyDAEngineParameters engineParameters2)
        {
            // The same reference, including two nulls, counts as equal before any member is read.
            if (ReferenceEquals(engineParameters1, engineParameters2))
                return true;
            // At this point exactly one operand is null, so the pair differs; returning here also
            // keeps Equals from being called on a null reference.
            if (ReferenceEquals(engineParameters1, null) || ReferenceEquals(engineParameters2, null))
                return false;
            // Both operands are non-null here, so overload resolution picks the typed Equals
            // overload, which compares the base settings and the four values.
            return engineParameters1.Equals(engineParameters2);
        }

        /// <summary>
        /// Inequality comparison operator which returns <see langword="true"/> when the two operands are different.
        /// </summary>
        public static bool operator !=([CanBeNull] EasyDAEngineParameters engineParameters1, [CanBeNull] EasyDAEngineParameters engineParameters2)
        {
            // Defined as the negation of ==, so the null and reference rules above apply
            // unchanged.
            return !(engineParameters1 == engineParameters2);
        }

        /// <summary>
        /// Maximum client age. Number of milliseconds.
        /// </summary>
        [System.ComponentModel.Description(@"Maximum client age. Number of milliseconds.")]
        [System.ComponentModel.Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue(5000)]
        [BriviNex.BaseLib.Testing.InvalidValue(-2147483648, typeof(System.ArgumentException))]
        [BriviNex.BaseLib.Testing.InvalidValue(-4444, typeof(System.ArgumentException))]
        [BriviNex.BaseLib.Testing.ValidValue(-1)]
        [BriviNex.BaseLib.Testing.ValidValue(0)]
        [BriviNex.BaseLib.Testing.ValidValue(1)]
        [BriviNex.BaseLib.Testing.ValidValue(2222)]
        [BriviNex.BaseLib.Testing.ValidValue(33333333)]
        [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
        [BriviNex.BaseLib.Testing.PropertyBehavior(true)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
        [System.Runtime.Serialization.DataMember()]
        public int MaxClientAge
        {
            get
            {
                // The postcondition holds because the setter rejects any value that fails
                // IsValidTimeout before storing it.
                Contract.Ensures(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(Contract.Result<int>()));
                return _maxClientAge;
            }
            set
            {
                #region Contracts

                // The test attributes on this property list -1, 0, 1 and int.MaxValue as accepted,
                // and -4444 and int.MinValue as rejected with ArgumentException. IsValidTimeout
                // makes that decision, and a failing value throws before the field is touched.
                Contract.Requires<System.ArgumentException>(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(value));

                #endregion

                // Assigning the current value returns early and raises no notification; for
                // example, setting 5000 when the age is already 5000 does nothing.
                if (value == _maxClientAge)
                    return;
                _maxClientAge = value;
                // The notification comes after the store, so a handler that reads MaxClientAge
                // sees the new value.
                OnPropertyChanged("MaxClientAge");
            }
        }

        /// <summary>
        /// Maximum topic age. Number of milliseconds.
        /// </summary>
        [System.ComponentModel.Description(@"Maximum topic age. Number of milliseconds.")]
        [System.ComponentModel.Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue(1000)]
        [BriviNex.BaseLib.Testing.InvalidValue(-2147483648, typeof(System.ArgumentException))]
        [BriviNex.BaseLib.Testing.InvalidValue(-4444, typeof(System.ArgumentException))]
        [BriviNex.BaseLib.Testing.ValidValue(-1)]
        [BriviNex.BaseLib.Testing.ValidValue(0)]
        [BriviNex.BaseLib.Testing.ValidValue(1)]
        [BriviNex.BaseLib.Testing.ValidValue(2222)]
        [BriviNex.BaseLib.Testing.ValidValue(33333333)]
        [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
        [BriviNex.BaseLib.Testing.PropertyBehavior(true)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly")]
        [System.Runtime.Serialization.DataMember()]
        public int MaxTopicAge
        {
            get
            {
                Contract.Ensures(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(Contract.Result<int>()));
                return _maxTopicAge;
            }
            set
            {
                #region Contracts

                // Same check as MaxClientAge. A value that fails IsValidTimeout throws
                // ArgumentException and leaves the field unchanged.
                Contract.Requires<System.ArgumentException>(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(value));

                #endregion

                // An equal value skips both the store and the notification.
                if (value == _maxTopicAge)
                    return;
                _maxTopicAge = value;
                OnPropertyChanged("MaxTopicAge");
            }
        }

        /// <summary>
        /// Client LRU size. Maximum number of OPC servers the engine can be connected to at a same time.
        /// </summary>
        [System.ComponentModel.Description(@"Client LRU size. Maximum number of OPC servers the engine can be connected to at a same time.")]
        [System.ComponentModel.DefaultValue(200)]
        [BriviNex.BaseLib.Testing.InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.ValidValue(1)]
        [BriviNex.BaseLib.Testing.ValidValue(2222)]
        [BriviNex.BaseLib.Testing.ValidValue(33333333)]
        [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
        [BriviNex.BaseLib.Testing.PropertyBehavior(true)]
        [System.Runtime.Serialization.DataMember()]
        public int ClientLruSize
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 1);
                return _clientLruSize;
            }
            set
            {
                #region Contracts

                // Zero and negative sizes throw ArgumentOutOfRangeException, so the stored size is
                // always 1 or more; 1 itself is accepted.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);

                #endregion

                // Reassigning the same size raises no notification.
                if (value == _clientLruSize)
                    return;
                _clientLruSize = value;
                OnPropertyChanged("ClientLruSize");
            }
        }

        /// <summary>
        /// Topic LRU size. Maximum number of OPC items the engine can be connected to at a same time.
        /// </summary>
        [System.ComponentModel.Description(@"Topic LRU size. Maximum number of OPC items the engine can be connected to at a same time.")]
        [System.ComponentModel.DefaultValue(100000)]
        [BriviNex.BaseLib.Testing.InvalidValue(-2147483648, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [BriviNex.BaseLib.Testing.ValidValue(1)]
        [BriviNex.BaseLib.Testing.ValidValue(2222)]
        [BriviNex.BaseLib.Testing.ValidValue(33333333)]
        [BriviNex.BaseLib.Testing.ValidValue(int.MaxValue)]
        [BriviNex.BaseLib.Testing.PropertyBehavior(true)]
        [System.Runtime.Serialization.DataMember()]
        public int TopicLruSize
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 1);
                return _topicLruSize;
            }
            set
            {
                #region Contracts

                // Same lower bound as ClientLruSize: 0 throws ArgumentOutOfRangeException, while 1
                // and int.MaxValue are accepted.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);

                #endregion

                if (value == _topicLruSize)
                    return;
                _topicLruSize = value;
                OnPropertyChanged("TopicLruSize");
            }
        }

        /// <summary>
        /// Copies the parameters to a target parameters object.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo(
            [JetBrains.Annotations.NotNull] EasyDAEngineParameters target)
        {
            #region Contracts

            // A null target throws ArgumentNullException naming the parameter.
            Contract.Requires<System.ArgumentNullException>(target != null, "target");

            #endregion

            // Base settings are copied first. The four values below then go through the target's
            // setters, so the target checks them again and raises notifications only for values
            // that differ from its own.
            base.CopyTo(target);
            target.ClientLruSize = this.ClientLruSize;
            target.MaxClientAge = this.MaxClientAge;
            target.MaxTopicAge = this.MaxTopicAge;
            target.TopicLruSize = this.TopicLruSize;
        }

        /// <summary>
        /// Returns <see langword="true"/> when the object is equal to another,
        /// <see langword="false"/> otherwise.
        /// </summary>
        /// <param name="obj">The other object to compare with.</param>
        /// <returns><see langword="true"/> when the object is equal to another, <see langword="false"/> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Requiring the exact same runtime type makes a derived-class instance unequal to an
            // instance of this class even when every shared value matches. It also guarantees that
            // the cast below succeeds.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            return this.Equals((EasyDAEngineParameters) obj);
        }

        /// <summary>
        /// Returns a hash code for the object.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Combines the base hash with the four values by XOR. Int32.GetHashCode returns the
            // value itself, so sizes of 200 and 100000 contribute 200 ^ 100000. Equal objects feed
            // identical inputs and therefore get identical hashes, as Equals requires. The
            // trailing ^ 0 leaves the result unchanged.
            int result = base.GetHashCode() ^
                this.ClientLruSize.GetHashCode() ^
                this.MaxClientAge.GetHashCode() ^
                this.MaxTopicAge.GetHashCode() ^
                this.TopicLruSize.GetHashCode() ^
                0;
            return result;
        }

        #region Local helpers

        /// <summary>
        /// Data contract namespace for this type, recomputed on each read and used to qualify every
        /// XML element read or written below.
        /// </summary>
        [JetBrains.Annotations.NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return BriviNex.BaseLib.Utilities.ObjectUtilities.DataContractStaticNamespace<EasyDAEngineParameters>(this);
            }
        }

        /// <summary>
        /// Kept private so it stays off the COM default interface. The copy is built with the
        /// constructor that takes this instance.
        /// </summary>
        [JetBrains.Annotations.NotNull]
        private EasyDAEngineParameters Clone()
        {
            Contract.Ensures(Contract.Result<EasyDAEngineParameters>() != null);
            return new EasyDAEngineParameters(this);
        }

        // Implement ICloneable explicitly to prevent exposing Clone() method in the default interface,
        // where it would conflict with the method exposed by __ComObject class (which we cannot override).
        // Clone() method can be called using early binding, or by ICloneable interface.

        object System.ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            // Forwards to the private typed Clone, so both entry points produce the same kind of
            // copy.
            return this.Clone();
        }

        #endregion

        /// <summary>
        /// Serializes the object.
        /// </summary>
        /// <param name="info">(In) Serialization information.</param>
        /// <param name="context">(In) Streaming context.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [System.Security.SecurityCritical]
        public override void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context
            )
        {
            #region Contracts

            // A null info throws ArgumentNullException before anything is added.
            Contract.Requires<System.ArgumentNullException>(info != null, "info");
            Contract.Requires(info != null);

            #endregion

            // Base values are added first. SerializationInfo rejects a duplicate name, so the four
            // keys below must not clash with any key the base adds.
            base.GetObjectData(info, context);

            // These key strings make up the serialized form, so renaming one means data written
            // under the old name will not be found under the new one.
            info.AddValue("MaxClientAge", this.MaxClientAge);
            info.AddValue("MaxTopicAge", this.MaxTopicAge);
            info.AddValue("ClientLruSize", this.ClientLruSize);
            info.AddValue("TopicLruSize", this.TopicLruSize);
        }

        #region _EasyDAEngineParameters Members

        string _EasyDAEngineParameters.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Gives COM clients the ToString text through the interface.
                return this.ToString();
            }
        }

        string _EasyDAEngineParameters.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Both accessors forward through the BriviNex.BaseLib._Parameters interface, so
                // reading or writing StandardName here behaves exactly as it does through that
                // interface.
                return ((BriviNex.BaseLib._Parameters)this).StandardName;
            }
            set { ((BriviNex.BaseLib._Parameters)this).StandardName = value; }
        }

        Type _EasyDAEngineParameters.GetType()
        {
            // Returns the runtime type of this object through Object.GetType.
            return this.GetType();
        }

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        protected bool Equals(
            [JetBrains.Annotations.NotNull] EasyDAEngineParameters engineParameters)
        {
            #region Contracts

            // A null argument throws ArgumentNullException, which is why the == operator screens
            // out null before calling here.
            Contract.Requires<System.ArgumentNullException>(engineParameters != null, "engineParameters");

            #endregion

            // Base settings are compared first, and the chain stops at the first difference
            // because && short-circuits; the trailing true only closes the chain.
            return (
                (base.Equals(engineParameters)) &&
                (engineParameters.ClientLruSize == this.ClientLruSize) &&
                (engineParameters.MaxClientAge == this.MaxClientAge) &&
                (engineParameters.MaxTopicAge == this.MaxTopicAge) &&
                (engineParameters.TopicLruSize == this.TopicLruSize) &&
                true
                );
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(
            System.Xml.XmlReader reader
            )
        {
            #region Contracts

            Contract.Requires<System.ArgumentNullException>(reader != null, "reader");

            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");

            #endregion

            // Base elements are read first, then the four values in the same order WriteXmlElement
            // writes them. Keep both orders aligned when adding a parameter.
            base.ReadXmlElement(reader);
            // Each value goes through its setter, so a size below 1 or an age that fails
            // IsValidTimeout throws instead of being stored. Each call passes the element name,
            // the XmlNs namespace and a default.
            this.ClientLruSize = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "ClientLruSize", XmlNs, DefaultClientLruSize);
            this.MaxClientAge = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "MaxClientAge", XmlNs, DefaultMaxClientAge);
            this.MaxTopicAge = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "MaxTopicAge", XmlNs, DefaultMaxTopicAge);
            // The literal 100000 is the same number as DefaultTopicLruSize.
            this.TopicLruSize = BriviNex.BaseLib.Xml.XmlReaderExtension.ReadElementContentAsIntWithDefault(reader, "TopicLruSize", XmlNs, 100000);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(
            System.Xml.XmlWriter writer
            )
        {
            #region Contracts

            Contract.Requires<System.ArgumentNullException>(writer != null, "writer");

            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");

            #endregion

            // Base elements are written first, then the four values in the order ReadXmlElement
            // reads them.
            base.WriteXmlElement(writer);
            // Each call receives the current value together with the default constant for that
            // value, matching the defaults the reader uses.
            BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "ClientLruSize", XmlNs, this.ClientLruSize, DefaultClientLruSize);
            BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "MaxClientAge", XmlNs, this.MaxClientAge, DefaultMaxClientAge);
            BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "MaxTopicAge", XmlNs, this.MaxTopicAge, DefaultMaxTopicAge);
            // The literal 100000 here must stay equal to the one in ReadXmlElement and to
            // DefaultTopicLruSize.
            BriviNex.BaseLib.Xml.XmlWriterExtension.WriteElementStringAsIntWithDefault(writer, "TopicLruSize", XmlNs, this.TopicLruSize, 100000);
        }

        /// <summary>
        /// When runtime checking is on, the Code Contracts rewriter checks these conditions at the
        /// end of each public method. They restate the setter contracts, so any new code that
        /// writes a field directly has to keep them true.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            #region Invariants

            // ReSharper disable InvocationIsSkipped
            Contract.Invariant(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(_maxClientAge));
            // Both ages have to pass the same IsValidTimeout check that their setters apply.
            Contract.Invariant(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsValidTimeout(_maxTopicAge));

            // Both LRU sizes must be positive, so the defaults 200 and 100000, and any value read
            // from XML or copied in, must be 1 or more.
            Contract.Invariant(_clientLruSize >= 1);
            Contract.Invariant(_topicLruSize >= 1);
            // ReSharper restore InvocationIsSkipped

            #endregion
        }
    }
}
