/*
 * Wraps another IEasyDAClient and passes each read, write, browse and subscription call on to it,
 * so that a derived class can change only the parts it overrides. The base client is set through
 * BaseClient, which moves this object's handlers for the base client's ItemChanged and
 * EventingFailure events from the old client to the new one. Those handlers raise the same events
 * again from this object, and item-change arguments are first sent through the Undelegate hook.
 * Subscription arguments going out pass through the Delegate hook, and pulled notifications coming
 * back pass through Undelegate; both hooks return their input by default. BaseClient must be
 * assigned before any forwarding member is used, because every one of them reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;
// ReSharper disable CheckNamespace
namespace BriviNex.EasyOpc.DataAccess
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Forwards all functionality to base client.
    /// </summary>
    [ComVisible(false)]
    [Designable, Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable")]
    public class ForwardingEasyDAClient : IDisposable, IEasyDAClient, IServiceProvider
    {
        #region Construction

        /// <summary>
        /// Destructor.
        /// </summary>
        ~ForwardingEasyDAClient()
        {
            // Passing false keeps the finalizer away from the base client, since managed objects
            // it refers to may already have been finalized when this runs.
            Dispose(false);
        }

        #endregion

        #region Invariant

        // ReSharper disable once InconsistentNaming
        [ContractInvariantMethod]
        // ReSharper disable once MemberCanBePrivate.Global
        protected virtual void ObjectInvariant()
        {
            // The invariant is checked only while the flag is clear. Forwarding members and the
            // BaseClient setter set the flag so the check is skipped during their work. Setting it
            // here also stops a nested invariant check from starting while this one runs.
            if (!_insideContractInvariantMethod)
            {
                _insideContractInvariantMethod = true;
                try
                {
                    Contract.Invariant(_baseClient != null);
                }
                finally
                {
                    // Clearing the flag in finally means that a failed invariant, which throws,
                    // does not leave later checks switched off for good.
                    _insideContractInvariantMethod = false;
                }
            }
        }

        protected virtual void __n0b645b34a53a190514324bd4() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Base client to which the functionality is forwarded.
        /// </summary>
        [Description("Base client to which the functionality is forwarded.")]
        [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        [InvalidValue(null, typeof(ArgumentNullException))]
        [NotNull]
        public IEasyDAClient BaseClient
        {
            get
            {
                // The field is returned directly. The promise of a non-null result holds once the
                // setter has run at least once.
                Contract.Ensures(Contract.Result<IEasyDAClient>() != null);
                return _baseClient;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
            set
            {
                Contract.Requires<ArgumentNullException>(value != null, "value");
                // Assigning the same instance again returns early, so the handlers are never
                // attached twice; a second attach would make each base event be raised twice from
                // this object.
                if (ReferenceEquals(value, _baseClient))
                    return;
                // The previous flag value is saved and put back afterwards instead of being
                // cleared. A setter called while another suppressed section is running therefore
                // leaves that section's flag set.
                bool previousInsideContractInvariant = _insideContractInvariantMethod;
                _insideContractInvariantMethod = true;
                // On the first assignment the field is still null and there are no handlers to
                // detach.
                if (HasBaseClient())
                {
                    // Detaching from the old client stops its events from reaching this object
                    // after the switch. The old client is not disposed here; only Dispose disposes
                    // the current one.
                    _baseClient.EventingFailure -= this.BaseClientOnEventingFailure;
                    _baseClient.ItemChanged -= this.BaseClientOnItemChanged;
                }
                _baseClient = value;
                // Handlers are attached only after the field holds the new client, so events are
                // always taken from the client that BaseClient returns.
                _baseClient.EventingFailure += this.BaseClientOnEventingFailure;
                _baseClient.ItemChanged += this.BaseClientOnItemChanged;
                _insideContractInvariantMethod = previousInsideContractInvariant;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Runs the full cleanup, including the base client, and then stops the finalizer
            // because nothing is left for it to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this object and optionally releases the managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            Contract.Ensures(_disposed);
            // A second call does nothing, so Dispose can be called more than once. The flag is set
            // on the finalizer path as well.
            if (!_disposed)
            {
                // Disposing this object also disposes the base client when it implements
                // IDisposable, so a base client shared with other code is disposed for that code
                // too. The as cast with ?. skips base clients that are not disposable.
                if (disposing)
                {
                    (BaseClient as IDisposable)?.Dispose();
                }
                _disposed = true;
            }
        }

        #endregion

        #region IServiceProvider Members

        /// <summary>
        ///   Gets the service object of the specified type.
        /// </summary>
        [CanBeNull]
        object IServiceProvider.GetService([NotNull] Type serviceType)
        {
            // The explicit interface member checks its argument and defers to the protected
            // virtual overload, so derived classes can add services of their own.
            BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(serviceType, nameof(serviceType));

            return GetService(serviceType);
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        [CanBeNull]
        protected virtual object GetService([NotNull] Type serviceType)
        {
            Contract.Requires<ArgumentNullException>(serviceType != null, nameof(serviceType));

            // For these two types the wrapper answers with itself. Disposing or calling through
            // the returned object then goes through this class's members and overrides, not
            // straight to the base client.
            if (serviceType == typeof(IDisposable))
            {
                return this;
            }

            if (serviceType == typeof(IEasyDAClient))
            {
                return this;
            }

            // Every other service type is looked up on the base client, and its result, null
            // included, is returned unchanged.
            return BaseClient.GetService(serviceType);
        }

        #endregion

        #region Public Methods

        [Description("Infrastructure. Gets the handle ranges allocated by this client.")]
        [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        public virtual IEnumerable<Int32Range> HandleRanges
        {
            get
            {
                Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);
                // The handle ranges come straight from the base client; this wrapper allocates no
                // handles of its own.
                return BaseClient.HandleRanges;
            }
        }

        [Description("Gets the OPC technologies supported.")]
        [SuppressMessage("BriviNex.VSI", "CX5201:DefaultValueSupport")]
        public virtual OpcTechnologies SupportedTechnologies
        {
            get { return BaseClient.SupportedTechnologies; }
        }

        #region OPC DA Client Reading

        public virtual bool IsKnownItemSubscriptionHandle(int handle)
        {
            // Every forwarding member below follows the same pattern: save the flag, set it so
            // invariant checks are skipped while the base client runs, call the base client, then
            // restore the saved value. Restoring the saved value rather than writing false keeps
            // nesting right. For example, a call made while the flag is already true leaves it
            // true, so an outer suppressed section is not cut short.
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            bool result = BaseClient.IsKnownItemSubscriptionHandle(handle);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
            // The null test before ForAll keeps the element check from walking a null array.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.", nameof(argumentsArray));
            Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
            // The result has one entry per argument and no null entries. An override of this
            // method must keep both promises.
            Contract.Ensures((Contract.Result<DAVtqResult[]>() == null) || (Contract.Result<DAVtqResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Both the arguments and the result pass through unchanged; no hook is applied on
            // reads.
            DAVtqResult[] result = BaseClient.ReadMultipleItems(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.", nameof(argumentsArray));
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures((Contract.Result<ValueResult[]>() == null) || (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // The value-only read is forwarded the same way, with no hook and with one result per
            // argument.
            ValueResult[] result = BaseClient.ReadMultipleItemValues(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.", nameof(argumentsArray));
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures((Contract.Result<ValueResult[]>() == null) || (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Property value requests are forwarded unchanged, and the result keeps one entry per
            // argument.
            ValueResult[] result = BaseClient.GetMultiplePropertyValues(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        #endregion

        #region OPC DA Client Writing

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.", nameof(argumentsArray));
            Contract.Ensures(Contract.Result<OperationResult[]>() != null);
            Contract.Ensures((Contract.Result<OperationResult[]>() == null) || (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Writes with full value, timestamp and quality arguments go to the base client as
            // they are.
            OperationResult[] result = BaseClient.WriteMultipleItems(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.", nameof(argumentsArray));
            Contract.Ensures(Contract.Result<OperationResult[]>() != null);
            Contract.Ensures((Contract.Result<OperationResult[]>() == null) || (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Value-only writes are forwarded unchanged, and the result has one operation result
            // per argument.
            OperationResult[] result = BaseClient.WriteMultipleItemValues(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        #endregion

        #region OPC DA Client Browsing and Properties

        public virtual ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
        {
            Contract.Requires<ArgumentNullException>(location != null, nameof(location));
            Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(), element => element != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // The location string and technology flags are handed to the base client without being
            // checked beyond the null precondition.
            ServerElementCollection result = BaseClient.BrowseServers(location, technologies);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        public virtual DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor,
            DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, nameof(serverDescriptor));
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, nameof(parentNodeDescriptor));
            Contract.Requires<ArgumentNullException>(browseParameters != null, nameof(browseParameters));
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // All three descriptors must be non-null, and the collection returned by the base
            // client is passed back as it is.
            DANodeElementCollection result = BaseClient.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        public virtual string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, nameof(serverDescriptor));
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, nameof(nodeDescriptor));
            Contract.Ensures(Contract.Result<string[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<string[]>(), element => element != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // The access paths array comes straight from the base client; the contract requires
            // that it holds no null entries.
            string[] result = BaseClient.BrowseAccessPaths(serverDescriptor, nodeDescriptor);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        public virtual DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, nameof(serverDescriptor));
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, nameof(nodeDescriptor));
            Contract.Ensures(Contract.Result<DAPropertyElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DAPropertyElementCollection>(), element => element != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Property browsing is forwarded unchanged under the same non-null rules as node
            // browsing.
            DAPropertyElementCollection result = BaseClient.BrowseProperties(serverDescriptor, nodeDescriptor);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        #endregion

        #region Item Subscriptions

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
        {
            Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, nameof(itemSubscriptionArgumentsArray));
            Contract.Requires<ArgumentException>((itemSubscriptionArgumentsArray == null) ||
                Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null),
                "Null element in itemSubscriptionArgumentsArray.", nameof(itemSubscriptionArgumentsArray));
            // The handle array promised to the caller has as many entries as the caller's own
            // arguments, even though the base client receives the output of Delegate.
            Contract.Ensures((Contract.Result<int[]>() == null) || (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));
            Contract.Ensures(Contract.Result<int[]>() != null);
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Delegate runs before the base call. It is the only hook applied on the subscribe
            // path, and the handles returned by the base client are not changed.
            int[] result = BaseClient.SubscribeMultipleItems(Delegate(itemSubscriptionArgumentsArray));
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public virtual void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
        {
            Contract.Requires<ArgumentNullException>(argumentsArray != null, nameof(argumentsArray));
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.", nameof(argumentsArray));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Handle groups are forwarded unchanged; there is no Delegate step on change requests.
            BaseClient.ChangeMultipleItemSubscriptions(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
        }

        public virtual void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
        {
            Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null, nameof(handlesToUnsubscribe));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // The sequence is passed on without being enumerated here, so any enumeration, and any
            // side effect it has, happens inside the base client.
            BaseClient.UnsubscribeMultipleItems(handlesToUnsubscribe);
            _insideContractInvariantMethod = previousInsideContractInvariant;
        }

        public virtual void UnsubscribeAllItems()
        {
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            // Forwarded with no arguments. There is no local subscription state in this class to
            // clear.
            BaseClient.UnsubscribeAllItems();
            _insideContractInvariantMethod = previousInsideContractInvariant;
        }

        #endregion

        #region Callback Support (Push Model)

        [Description("Raised for every significant change in an OPC item subscribed to by the SubscribeItem method.")]
        [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeItem")]
        public event EasyDAItemChangedEventHandler ItemChanged
        {
            add
            {
                bool previousInsideContractInvariant = _insideContractInvariantMethod;
                _insideContractInvariantMethod = true;
                // Lock-free add. The current list is read, a combined list is built, and the field
                // is swapped only if it still holds the list that was read. For example, if two
                // threads both read list A, one swaps in A+x; the other's CompareExchange then
                // sees A+x instead of A, fails, rereads and builds A+x+y.
                for (;;)
                {
                    EasyDAItemChangedEventHandler oldHandler = _easyDAItemChangedEvent;
                    EasyDAItemChangedEventHandler newHandler =
                        (EasyDAItemChangedEventHandler)System.Delegate.Combine(oldHandler, value);
                    // CompareExchange returns the value the field held before the call. When that
                    // value is the list that was read, the swap took place and the loop ends.
                    if (ReferenceEquals(Interlocked.CompareExchange(ref _easyDAItemChangedEvent, newHandler, oldHandler), oldHandler))
                        break;
                }
                _insideContractInvariantMethod = previousInsideContractInvariant;
            }
            // ReSharper disable once DelegateSubtraction
            remove
            {
                bool previousInsideContractInvariant = _insideContractInvariantMethod;
                _insideContractInvariantMethod = true;
                for (;;)
                {
                    EasyDAItemChangedEventHandler oldHandler = _easyDAItemChangedEvent;
                    EasyDAItemChangedEventHandler newHandler =
                        (EasyDAItemChangedEventHandler)System.Delegate.Remove(oldHandler, value);
                    if (ReferenceEquals(Interlocked.CompareExchange(ref _easyDAItemChangedEvent, newHandler, oldHandler), oldHandler))
                        break;
                }
                _insideContractInvariantMethod = previousInsideContractInvariant;
            }
        }


        public virtual EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
        {
            // The timeout is accepted only if TimeoutUtilities considers it valid; the value is
            // then passed to the base client unchanged.
            Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            EasyDAItemChangedEventArgs eventArgs = BaseClient.PullItemChanged(millisecondsTimeout);
            // A null from the base client is returned as null without calling Undelegate, whose
            // contract does not accept null.
            var undelegatedResult = (eventArgs == null) ? null : Undelegate(eventArgs);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return undelegatedResult;
        }

        public virtual EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
        {
            Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
            Contract.Ensures((Contract.Result<EasyDAItemChangedEventArgs[]>() == null) ||
                // ReSharper disable once AssignNullToNotNullAttribute
                Contract.ForAll(Contract.Result<EasyDAItemChangedEventArgs[]>(), obj => obj != null));
            bool previousInsideContractInvariant = _insideContractInvariantMethod;
            _insideContractInvariantMethod = true;
            EasyDAItemChangedEventArgs[] argumentsArray = BaseClient.PullMultipleItemChanges(millisecondsTimeout);
            // A non-null array goes through the array Undelegate, which builds a new array even
            // when the per-item conversion is the identity.
            var undelegatedResult = argumentsArray == null ? null : Undelegate(argumentsArray);
            _insideContractInvariantMethod = previousInsideContractInvariant;
            return undelegatedResult;
        }

        #endregion

        #region Event Failure Handling

        [Description("Raised when a failure in the eventing infrastructure occurs.")]
        public event FailureEventHandler EventingFailure
        {
            add
            {
                // Same compare-and-swap loop as ItemChanged, applied to the failure handler list.
                bool previousInsideContractInvariant = _insideContractInvariantMethod;
                _insideContractInvariantMethod = true;
                for (;;)
                {
                    FailureEventHandler oldHandler = _eventingFailureEvent;
                    FailureEventHandler newHandler =
                        (FailureEventHandler)System.Delegate.Combine(oldHandler, value);
                    if (ReferenceEquals(Interlocked.CompareExchange(ref _eventingFailureEvent, newHandler, oldHandler), oldHandler))
                        break;
                }
                _insideContractInvariantMethod = previousInsideContractInvariant;
            }
            // ReSharper disable once DelegateSubtraction
            remove
            {
                bool previousInsideContractInvariant = _insideContractInvariantMethod;
                _insideContractInvariantMethod = true;
                for (;;)
                {
                    FailureEventHandler oldHandler = _eventingFailureEvent;
                    FailureEventHandler newHandler =
                        (FailureEventHandler)System.Delegate.Remove(oldHandler, value);
                    // The swap is retried until no other thread has changed the list between the
                    // read and the exchange.
                    if (ReferenceEquals(Interlocked.CompareExchange(ref _eventingFailureEvent, newHandler, oldHandler), oldHandler))
                        break;
                }
                _insideContractInvariantMethod = previousInsideContractInvariant;
            }
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Handler lists are left out of serialization, so subscribers are not carried along with a
        /// serialized instance.
        /// </summary>
        [field: NonSerialized]
        private EasyDAItemChangedEventHandler _easyDAItemChangedEvent;

        [field: NonSerialized]
        private FailureEventHandler _eventingFailureEvent;


        /// <summary>
        /// Null only before the first BaseClient assignment; the setter never assigns null to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private IEasyDAClient _baseClient;
        /// <summary>
        /// Set once by Dispose(bool) and never cleared, which makes disposal a one-time step.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Protected so that derived classes can use the same save, set and restore pattern around
        /// their own calls to the base client.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected bool _insideContractInvariantMethod;

        #endregion


        #region Protected Methods

        [NotNull]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Delegate")]
        protected virtual EasyDAItemSubscriptionArguments[] Delegate(
            [NotNull] EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
        {
            Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, nameof(itemSubscriptionArgumentsArray));
            Contract.Ensures(Contract.Result<EasyDAItemSubscriptionArguments[]>() != null);
            // The default returns the same array instance. An override may replace the arguments,
            // but SubscribeMultipleItems promises the caller as many handles as the caller passed
            // in, so changing the array length works against that promise.
            return itemSubscriptionArgumentsArray;
        }

        /// <summary>
        ///   Raises the <see cref="EventingFailure"/> event.
        /// </summary>
        protected void InvokeEventingFailure([NotNull] FailureEventArgs failureEventArgs)
        {
            Contract.Requires<ArgumentNullException>(failureEventArgs != null, nameof(failureEventArgs));

            // The handler list is copied to a local first, so a concurrent remove that empties the
            // field between the null test and the call cannot cause a null invocation.
            FailureEventHandler handler = _eventingFailureEvent;
            handler?.Invoke(this, failureEventArgs);
        }

        protected void InvokeItemChanged([NotNull] EasyDAItemChangedEventArgs itemChangedEventArgs)
        {
            Contract.Requires<ArgumentNullException>(itemChangedEventArgs != null, nameof(itemChangedEventArgs));

            // The same local copy is taken here, so raising the event is not disturbed by a
            // concurrent remove.
            EasyDAItemChangedEventHandler handler = _easyDAItemChangedEvent;
            handler?.Invoke(this, itemChangedEventArgs);
        }


        /// <summary>
        /// The default conversion is the identity and returns the same instance.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
        protected virtual EasyDAItemChangedEventArgs Undelegate([NotNull] EasyDAItemChangedEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(eventArgs != null, nameof(eventArgs));
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs>() != null);
            // Used by both pull methods and by the pushed ItemChanged path, so an override changes
            // all three in one place.
            return eventArgs;
        }

        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Undelegate")]
        protected EasyDAItemChangedEventArgs[] Undelegate([NotNull] EasyDAItemChangedEventArgs[] eventArgsArray)
        {
            Contract.Requires<ArgumentNullException>(eventArgsArray != null, nameof(eventArgsArray));
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs[]>() != null);
            // Each element goes through the virtual single-item overload, so overriding that
            // overload also covers arrays. For example, three notifications give a new
            // three-element array; with the default conversion it holds the same three instances.
            return eventArgsArray.Select(eventArgs => Undelegate(eventArgs)).ToArray();
        }

        #endregion

        #region Event Handlers

        private void BaseClientOnEventingFailure(
            [NotNull] object sender, [NotNull] FailureEventArgs failureEventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null, nameof(sender));
            Contract.Requires<ArgumentNullException>(failureEventArgs != null, nameof(failureEventArgs));
            // The failure is raised again with this object as sender; the base client's sender is
            // not passed on.
            InvokeEventingFailure(failureEventArgs);
        }

        private void BaseClientOnItemChanged(
            [NotNull] object sender, [NotNull] EasyDAItemChangedEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(sender != null, nameof(sender));
            Contract.Requires<ArgumentNullException>(eventArgs != null, nameof(eventArgs));
            // Pushed notifications are converted by Undelegate before this object's subscribers
            // see them, the same as pulled ones.
            InvokeItemChanged(Undelegate(eventArgs));
        }

        #endregion Event Handlers

        #region Private Methods

        [ContractVerification(false)]
        private bool HasBaseClient()
        {
            // Static contract checking is turned off here so that testing a field marked non-null
            // against null is not flagged; the test is needed because the setter runs before the
            // field is first assigned.
            bool result = _baseClient != null;
            return result;
        }

        #endregion
    }
}
