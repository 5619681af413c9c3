using System;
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
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.Engine;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    /// <summary>
    /// Contains parameters that influence operations that target a specific OPC server a whole.
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [CLSCompliant(true)]
    [ComDefaultInterface(typeof(_EasyAEClientParameters))]
    [ComVisible(true)]
    [Description("Contains parameters that influence operations that target a specific OPC server a whole.")]
    [Designable]
    [Guid("23CB6C77-02E7-41D7-8846-C8B0A2937ADF")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEClientParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyAEClientParameters))]
    [MembersFrom(typeof(_EasyClientParameters))]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class EasyAEClientParameters : EasyClientParameters, _EasyAEClientParameters, ICloneable
    {
        #region Constants

        /// <summary>
        /// Default value for <see cref="BrowseNodesChunk"/>.
        /// </summary>
        public const int DefaultBrowseNodesChunk = 100;

        /// <summary>
        /// Default value for <see cref="LinkCallbackQueueSize"/>.
        /// </summary>
        public const int DefaultLinkCallbackQueueSize = 2000;

        /// <summary>
        /// Default value for <see cref="LinkRetrialPeriod"/>.
        /// </summary>
        public const int DefaultLinkRetrialPeriod = 10000;

        /// <summary>
        /// Default value for <see cref="RequestQueueSize"/>.
        /// </summary>
        public const int DefaultRequestQueueSize = 10000;

        /// <summary>
        /// Default value for <see cref="ResponseQueueSize"/>.
        /// </summary>
        public const int DefaultResponseQueueSize = 50000;

        #endregion

        #region Private Fields

        /// <summary>
        /// Each field backs the property of the same name. ObjectInvariant requires every one to
        /// stay at 1 or more, except _linkRetrialPeriod, which must pass IsNonzeroTimeout.
        /// </summary>
        private int _browseNodesChunk;
        private int _linkCallbackQueueSize;
        private int _linkRetrialPeriod;
        private int _requestQueueSize;
        private int _responseQueueSize;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientParameters"/> class with default values.
        /// </summary>
        public EasyAEClientParameters()
        {
            // All five defaults meet the invariants checked in ObjectInvariant.
            _browseNodesChunk = DefaultBrowseNodesChunk;
            _linkCallbackQueueSize = DefaultLinkCallbackQueueSize;
            _linkRetrialPeriod = DefaultLinkRetrialPeriod;
            _requestQueueSize = DefaultRequestQueueSize;
            _responseQueueSize = DefaultResponseQueueSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientParameters"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyAEClientParameters([NotNull] EasyAEClientParameters source)
            : base(source)
        {
            // The fields are assigned directly, bypassing the setters, so no range check runs and
            // no PropertyChanged is raised. The source already holds values that meet the
            // invariants.
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _browseNodesChunk = source._browseNodesChunk;
            _linkCallbackQueueSize = source._linkCallbackQueueSize;
            _linkRetrialPeriod = source._linkRetrialPeriod;
            _requestQueueSize = source._requestQueueSize;
            _responseQueueSize = source._responseQueueSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyAEClientParameters"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyAEClientParameters([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The fields are set directly, so the setter range checks do not run on deserialized
            // values and no change notification is raised.
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // Reads back exactly the keys that GetObjectData writes.
            _browseNodesChunk = info.GetInt32("BrowseNodesChunk");
            _linkCallbackQueueSize = info.GetInt32("LinkCallbackQueueSize");
            _linkRetrialPeriod = info.GetInt32("LinkRetrialPeriod");
            _requestQueueSize = info.GetInt32("RequestQueueSize");
            _responseQueueSize = info.GetInt32("ResponseQueueSize");
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a new instance with default values.
        /// </summary>
        [NotNull]
        public static EasyAEClientParameters Default
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyAEClientParameters>() != null);
                // Each read builds a new instance, so a caller that changes the result never
                // affects other readers of Default.
                return new EasyAEClientParameters();
            }
        }

        /// <summary>
        /// Number of nodes requested in one call when browsing for OPC areas or sources.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultBrowseNodesChunk)]
        [Description("Number of nodes requested in one call when browsing for OPC areas or sources.")]
        [PropertyBehavior(true)]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
        [ValidValue(1)]
        [ValidValue(2222)]
        [ValidValue(Int32.MaxValue)]
        public int BrowseNodesChunk
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 1);
                return _browseNodesChunk;
            }
            set
            {
                // A value of 0 or below throws ArgumentOutOfRangeException before anything is
                // stored.
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);
                // Assigning the current value returns early, so PropertyChanged fires only when
                // the value actually changes. The other setters follow the same rule.
                if (value == _browseNodesChunk)
                    return;
                _browseNodesChunk = value;
                OnPropertyChanged("BrowseNodesChunk");
            }
        }

        /// <summary>
        /// Size of the internal queue that holds callback data from the OPC server.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultLinkCallbackQueueSize)]
        [Description("Size of the internal queue that holds callback data from the OPC server.")]
        [PropertyBehavior(true)]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [ValidValue(1)]
        [ValidValue(Int32.MaxValue)]
        public int LinkCallbackQueueSize
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 1);
                return _linkCallbackQueueSize;
            }
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);
                if (value == _linkCallbackQueueSize)
                    return;
                _linkCallbackQueueSize = value;
                OnPropertyChanged("LinkCallbackQueueSize");
            }
        }

        /// <summary>
        /// Link retrial period. Number of milliseconds.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultLinkRetrialPeriod)]
        [Description("Link retrial period. Number of milliseconds.")]
        [PropertyBehavior(true)]
        [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [ValidValue(-1)]
        [ValidValue(1)]
        [ValidValue(Int32.MaxValue)]
        [Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
        public int LinkRetrialPeriod
        {
            get
            {
                Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(Contract.Result<int>()));
                return _linkRetrialPeriod;
            }
            set
            {
                // IsNonzeroTimeout decides validity. The attributes above list -1 as valid, and 0
                // and Int32.MinValue as invalid.
                Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
                if (value == _linkRetrialPeriod)
                    return;
                _linkRetrialPeriod = value;
                OnPropertyChanged("LinkRetrialPeriod");
            }
        }

        /// <summary>
        /// The maximum number of requests in a global queue.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultRequestQueueSize)]
        [Description("The maximum number of requests in a global queue.")]
        [PropertyBehavior(true)]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [ValidValue(1)]
        [ValidValue(Int32.MaxValue)]
        public int RequestQueueSize
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 1);
                return _requestQueueSize;
            }
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);
                if (value == _requestQueueSize)
                    return;
                _requestQueueSize = value;
                OnPropertyChanged("RequestQueueSize");
            }
        }

        /// <summary>
        /// The maximum number of responses in a global queue.
        /// </summary>
        [DataMember]
        [DefaultValue(DefaultResponseQueueSize)]
        [Description("The maximum number of responses in a global queue.")]
        [PropertyBehavior(true)]
        [InvalidValue(0, typeof(ArgumentOutOfRangeException))]
        [ValidValue(1)]
        [ValidValue(Int32.MaxValue)]
        public int ResponseQueueSize
        {
            get
            {
                Contract.Ensures(Contract.Result<int>() >= 1);
                return _responseQueueSize;
            }
            set
            {
                Contract.Requires<ArgumentOutOfRangeException>(value >= 1);
                if (value == _responseQueueSize)
                    return;
                _responseQueueSize = value;
                OnPropertyChanged("ResponseQueueSize");
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Determines whether two instances of <see cref="EasyAEClientParameters"/> are equal.
        /// </summary>
        public static bool operator ==([CanBeNull] EasyAEClientParameters clientParameters1, [CanBeNull] EasyAEClientParameters clientParameters2)
        {
            // This also covers both operands being null, which compare equal.
            if (ReferenceEquals(clientParameters1, clientParameters2))
                return true;
            // Exactly one null operand at this point, so the operands are unequal.
            if (ReferenceEquals(clientParameters1, null) || ReferenceEquals(clientParameters2, null))
                return false;
            // Equals(object) also requires the same runtime type on both sides, so a derived
            // instance never equals a plain one.
            return clientParameters1.Equals(clientParameters2);
        }

        /// <summary>
        /// Determines whether two instances of <see cref="EasyAEClientParameters"/> are not equal.
        /// </summary>
        public static bool operator !=([CanBeNull] EasyAEClientParameters clientParameters1, [CanBeNull] EasyAEClientParameters clientParameters2)
        {
            return !(clientParameters1 == clientParameters2);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the property values from the current instance to the target.
        /// </summary>
        /// <param name="target">Target instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        public void CopyTo([NotNull] EasyAEClientParameters target)
        {
            Contract.Requires<ArgumentNullException>(target != null, "target");
            // The base values are copied first. Every value then goes through its setter, so the
            // range checks run and the target raises PropertyChanged for each value that differs.
            base.CopyTo(target);
            target.BrowseNodesChunk = BrowseNodesChunk;
            target.LinkCallbackQueueSize = LinkCallbackQueueSize;
            target.LinkRetrialPeriod = LinkRetrialPeriod;
            target.RequestQueueSize = RequestQueueSize;
            target.ResponseQueueSize = ResponseQueueSize;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            // An exact type comparison, rather than a type test, keeps equality symmetric between
            // a base and a derived instance.
            if ((obj == null) || (GetType() != obj.GetType()))
                return false;
            return Equals((EasyAEClientParameters)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so equal fields cancel under XOR. With
            // the defaults, 10000 ^ 10000 is 0, leaving base ^ 100 ^ 2000 ^ 50000. The hash
            // changes whenever one of these mutable properties changes.
            return
                base.GetHashCode()
                ^ BrowseNodesChunk.GetHashCode()
                ^ LinkCallbackQueueSize.GetHashCode()
                ^ LinkRetrialPeriod.GetHashCode()
                ^ RequestQueueSize.GetHashCode()
                ^ ResponseQueueSize.GetHashCode();
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the object.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SecurityCritical]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            // The key names must match the ones the deserialization constructor reads. Renaming
            // one breaks reading of data already stored.
            base.GetObjectData(info, context);
            info.AddValue("BrowseNodesChunk", BrowseNodesChunk);
            info.AddValue("LinkCallbackQueueSize", LinkCallbackQueueSize);
            info.AddValue("LinkRetrialPeriod", LinkRetrialPeriod);
            info.AddValue("RequestQueueSize", RequestQueueSize);
            info.AddValue("ResponseQueueSize", ResponseQueueSize);
        }

        /// <summary>
        /// Delegates to the private Clone, so the result is always exactly EasyAEClientParameters.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }

        #endregion

        #region _EasyAEClientParameters Members

        string _EasyAEClientParameters.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ToString();
            }
        }

        string _EasyAEClientParameters.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Forwards to the _Parameters implementation, so both interfaces read and write
                // one value.
                return ((_Parameters)this).StandardName;
            }
            set { ((_Parameters)this).StandardName = value; }
        }

        [Description("Indicates execution contexts in which the OPC server object is to be run.")]
        int _EasyAEClientParameters.ExecutionContext
        {
            // Forwards to the _EasyClientParameters implementation, so a value set through either
            // interface is seen through the other.
            get { return ((_EasyClientParameters)this).ExecutionContext; }
            set { ((_EasyClientParameters)this).ExecutionContext = value; }
        }

        /// <summary>
        /// Returns the runtime type of the instance through the interface.
        /// </summary>
        Type _EasyAEClientParameters.GetType()
        {
            return GetType();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Determines whether the specified <see cref="EasyAEClientParameters"/> is equal to this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyAEClientParameters clientParameters)
        {
            // Compares the base part first, then each property. Equal instances therefore produce
            // equal hash codes.
            Contract.Requires<ArgumentNullException>(clientParameters != null, "clientParameters");
            return
                base.Equals(clientParameters)
                && (clientParameters.BrowseNodesChunk == BrowseNodesChunk)
                && (clientParameters.LinkCallbackQueueSize == LinkCallbackQueueSize)
                && (clientParameters.LinkRetrialPeriod == LinkRetrialPeriod)
                && (clientParameters.RequestQueueSize == RequestQueueSize)
                && (clientParameters.ResponseQueueSize == ResponseQueueSize);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void ReadXmlElement(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            NoContract.RequiresNotNull(reader, "reader");
            // The same order as in WriteXmlElement.
            base.ReadXmlElement(reader);
            // Values go through the setters, so an out-of-range value in the XML throws
            // ArgumentOutOfRangeException, and PropertyChanged fires for each changed value.
            BrowseNodesChunk = reader.ReadElementContentAsIntWithDefault("BrowseNodesChunk", XmlNs, DefaultBrowseNodesChunk);
            LinkCallbackQueueSize = reader.ReadElementContentAsIntWithDefault("LinkCallbackQueueSize", XmlNs, DefaultLinkCallbackQueueSize);
            LinkRetrialPeriod = reader.ReadElementContentAsIntWithDefault("LinkRetrialPeriod", XmlNs, DefaultLinkRetrialPeriod);
            RequestQueueSize = reader.ReadElementContentAsIntWithDefault("RequestQueueSize", XmlNs, DefaultRequestQueueSize);
            ResponseQueueSize = reader.ReadElementContentAsIntWithDefault("ResponseQueueSize", XmlNs, DefaultResponseQueueSize);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected override void WriteXmlElement(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            NoContract.RequiresNotNull(writer, "writer");
            base.WriteXmlElement(writer);
            // The element order must stay in step with ReadXmlElement, which reads the elements in
            // this sequence.
            writer.WriteElementStringAsIntWithDefault("BrowseNodesChunk", XmlNs, BrowseNodesChunk, DefaultBrowseNodesChunk);
            writer.WriteElementStringAsIntWithDefault("LinkCallbackQueueSize", XmlNs, LinkCallbackQueueSize, DefaultLinkCallbackQueueSize);
            writer.WriteElementStringAsIntWithDefault("LinkRetrialPeriod", XmlNs, LinkRetrialPeriod, DefaultLinkRetrialPeriod);
            writer.WriteElementStringAsIntWithDefault("RequestQueueSize", XmlNs, RequestQueueSize, DefaultRequestQueueSize);
            writer.WriteElementStringAsIntWithDefault("ResponseQueueSize", XmlNs, ResponseQueueSize, DefaultResponseQueueSize);
        }

        /// <summary>
        /// Object invariant of the class.
        /// </summary>
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            base.ObjectInvariant();
            // These invariants mirror the setter preconditions and the getter postconditions
            // above.
            Contract.Invariant(_browseNodesChunk >= 1);
            Contract.Invariant(_linkCallbackQueueSize >= 1);
            Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_linkRetrialPeriod));
            Contract.Invariant(_requestQueueSize >= 1);
            Contract.Invariant(_responseQueueSize >= 1);
        }

        #endregion

        #region Private Members

        [NotNull]
        private string XmlNs
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ObjectUtilities.DataContractStaticNamespace<EasyAEClientParameters>(this);
            }
        }

        [NotNull]
        private EasyAEClientParameters Clone()
        {
            Contract.Ensures(Contract.Result<EasyAEClientParameters>() != null);
            // The copy constructor builds a plain EasyAEClientParameters even when this instance
            // is of a derived type.
            return new EasyAEClientParameters(this);
        }

        #endregion
    }
}
