namespace BriviNex.EasyOpc.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using JetBrains.Annotations;
    using BriviNex.BaseLib;
    using BriviNex.BaseLib.Diagnostics.Contracts;
    using BriviNex.BaseLib.OperationModel;
    using BriviNex.BaseLib.Threading.Utilities;
    using BriviNex.EasyOpc.DataAccess.AddressSpace;
    using BriviNex.EasyOpc.DataAccess.OperationModel;

    /// <summary>
    /// Dummy EasyOPC Data Access Client.
    /// This class is meant to be used only as a default service implementation.
    /// </summary>
    internal class DummyEasyDAClient : IEasyDAClient, IServiceProvider
    {
        #region ## object GetService(Type serviceType)

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>A service object of type serviceType. -or- null if there is no service object of type serviceType.</returns>
        [CanBeNull]
        public object GetService([NotNull] Type serviceType)
        {
            // The argument is checked even though the result is always null, so a null serviceType
            // is reported rather than answered with null.
            NoContract.RequiresNotNull(serviceType, "serviceType");

            // Dummy
            return null;
        }

        #endregion

        #region ## HandleRanges

        /// <summary>
        /// The handle ranges used by this client to provide the client handles for items.
        /// </summary>
        public IEnumerable<Int32Range> HandleRanges
        {
            // This getter never throws, unlike most members here, so code that only inspects the
            // ranges works against this client.
            get
            {
                // The postcondition promises a non-null sequence. Callers can enumerate the handle
                // ranges without a null check, and here they get zero ranges.
                Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);

                // Dummy
                IEnumerable<Int32Range> result = Enumerable.Empty<Int32Range>();
                // An empty sequence, not null, keeps the Ensures above satisfied.
                return result;
            }
        }

        #endregion

        #region ## SupportedTechnologies

        /// <summary>
        /// Gets the OPC technologies supported by this instance, system-wide.
        /// </summary>
        /// <value>A member of the <see cref="OpcTechnologies"/> enumeration.</value>
        public OpcTechnologies SupportedTechnologies
        {
            // Dummy
            get { return OpcTechnologies.None; }
        }

        #endregion

        #region ## IsKnownItemSubscriptionHandle(int handle)

        /// <summary>
        /// Returns a value indicating whether the given handle belongs to any item subscription previously established by this instance.
        /// </summary>
        /// <param name="handle">The handle value to query.</param>
        /// <returns>True if the client handle given belongs to any item subscription previously established.</returns>
        public bool IsKnownItemSubscriptionHandle(int handle)
        {
            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## ReadMultipleItems(DAReadItemArguments[] argumentsArray)

        /// <summary>
        /// Performs an OPC read operation for multiple items.
        /// </summary>
        /// <param name="argumentsArray">An array of read item operations.</param>
        /// <returns>An array of item value-quality-timestamp results.</returns>
        /// <remarks>
        /// <para>For each item, the operation might succeed (providing its properly-typed current value,
        /// quality, and timestamp) or fail (providing a failure code and message).</para>
        /// <para>This method performs buffered read on all available OPC technologies and transports. If properties
        /// for a particular item are requested, a secondary read operation is performed which typically does not use the
        /// buffered read mechanism (if applicable). If a property retrieval fails, it does not cause failure of the whole item read
        /// operation (only an error code and message are provided for the unsuccessful train.</para>
        /// </remarks>
        public DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
        {
            // The preconditions run before the refusal. A caller who passes null gets
            // ArgumentNullException, not NotSupportedException, so argument errors surface the
            // same way they would with a working client.
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            // The null test in front of ForAll keeps the element check from walking a null array
            // if this condition is evaluated on its own, apart from the null check above it. An
            // empty array passes both checks, because ForAll over no elements is true, and then
            // reaches the NotSupportedException below.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)

        /// <summary>
        /// Performs an OPC read operation for multiple item values.
        /// </summary>
        /// <param name="argumentsArray">An array of read item operations.</param>
        /// <returns>An array of raw value results.</returns>
        /// <remarks>
        /// <para>For each item value, the operation might succeed (providing the untyped value; ignoring quality,
        /// timestamp, and properties) or fail (providing a failure code and message).</para>
        /// <para>This method performs buffered read on all available OPC technologies and transports. If properties
        /// for a particular item are requested, a secondary read operation is performed which typically does not use the
        /// buffered read mechanism (if applicable). If a property retrieval fails, it does not cause failure of the whole item read
        /// operation (only an error code and message are provided for the unsuccessful train.</para>
        /// </remarks>
        public ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
        {
            // A null array fails here before the refusal below.
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            // Same guard as in ReadMultipleItems. An empty array passes and reaches the
            // NotSupportedException.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)

        /// <summary>
        /// Performs an OPC operation all properties of multiple items.
        /// </summary>
        /// <param name="argumentsArray">An array of identifying pairs of item access path and item ID, with the data access
        /// technologies to use.</param>
        /// <returns>An array of results, each containing either a typed array of running multiple operation for the properties
        /// of an item or a failure code and message.</returns>
        /// <remarks>
        /// <para>Upon successful completion of this call, each element of the resulting array of results contains either
        /// a typed array of property results or an indication of the item failure (a failure code and message).</para>
        /// <para>This method performs buffered read on all available OPC technologies and transports. Use non-default
        /// <see cref="EasyDAPropertyArguments.ReadMethod"/> to obtain properties through the non-buffered read.</para>
        /// </remarks>
        public ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
        {
            // A null array fails here before the refusal below.
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            // Same guard as in ReadMultipleItems. An empty array passes and reaches the
            // NotSupportedException.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## WriteMultipleItems(DAItemVtqArguments[] argumentsArray)

        /// <summary>
        /// Performs an OPC write operation for the value-quality-timestamp of multiple items.
        /// </summary>
        /// <param name="argumentsArray">An array of identifying pairs of item access path and item ID, along with value-quality-timestamp
        /// to write.</param>
        /// <returns>An array of results - assuming, for the simplicity of the following description, that all of them failed.
        /// The first element of the resulting array corresponds to the first element of <i>argumentsArray</i>, et cetera.
        /// Defined constants assigned to <i>OperationResult.Succeeded</i>:
        /// <description>
        /// <item>S_OK - the server successfully wrote the value, timestamp, and quality.</item>
        /// <item>S_FALSE - the server successfully wrote the quality and value, however the timestamp was ignored.</item>
        /// </description></returns>
        /// <remarks>
        /// <para>For each item value-quality-value triple, the operation might either succeed, in which case <i>OperationResult.Succeeded</i>
        /// is set to true; or fail, in which case it is set to false and <i>OperationResult.OperationalErrorMessage</i> is set to
        /// a text provided by the OPC server explaining reason of failure.</para>
        /// <para>This method performs buffered write on all available OPC technologies and transports (assuming the respective items are
        /// accepting write requests). If the buffered write fails, a non-buffered write is attempted. If individual write attempts are required,
        /// call <b>WriteItem</b> on the elements of <i>argumentsArray</i>.</para>
        /// </remarks>
        public OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
        {
            // A null array fails here before the refusal below.
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            // Same guard as in ReadMultipleItems. An empty array passes and reaches the
            // NotSupportedException.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)

        /// <summary>
        /// Performs an OPC write operation for values of multiple items.
        /// </summary>
        /// <param name="argumentsArray">An array of identifying pairs of item access path and item ID, along with the typed values to write.</param>
        /// <returns>An array of operation results, assuming, for the simplicity of the following description, that all of them failed.
        /// The first element of the resulting array corresponds to the first element of <i>argumentsArray</i>, et cetera.
        /// Defined constants assigned to <i>OperationResult.Succeeded</i>:
        /// <description>
        /// <item>S_OK - the server successfully wrote the value.</item>
        /// </description></returns>
        /// <remarks>
        /// <para>For each item value, the operation might either succeed, in which case <i>OperationResult.Succeeded</i>
        /// is set to true; or fail, in which case it is set to false and <i>OperationResult.OperationalErrorMessage</i> is set to
        /// a text provided by the OPC server explaining reason of failure.</para>
        /// <para>This method performs buffered write on all available OPC technologies and transports (assuming the respective items are
        /// accepting write requests). If the buffered write fails, a non-buffered write is attempted. If individual write attempts are required,
        /// call <b>WriteItemValue</b> on the elements of <i>argumentsArray</i>.</para>
        /// </remarks>
        public OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
        {
            // A null array fails here before the refusal below.
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            // Same guard as in ReadMultipleItems. An empty array passes and reaches the
            // NotSupportedException.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## BrowseServers(string location, OpcTechnologies technologies)

        /// <summary>
        /// Browses servers available at a specific location and using a specific networking technology.
        /// </summary>
        /// <param name="location">Location to browse (usually a computer name, but ip form is also accepted).
        /// The empty string, null, or "localhost" stand for the local machine.</param>
        /// <param name="technologies">A member of <see cref="OpcTechnologies"/> enumeration.</param> 
        /// <returns>Collection of descriptors of found servers.</returns>
        public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
        {
            // An empty string passes this check. Only null is rejected before the refusal.
            Contract.Requires<ArgumentNullException>(location != null, "location");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion

        #region ## BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)

        /// <summary>
        /// Browses elements in the namespace on an OPC server.
        /// </summary>
        /// <param name="serverDescriptor">Descriptor of the server to browse.</param>
        /// <param name="parentNodeDescriptor">Descriptor of the node whose children should be browsed;
        /// use null to browse top-level nodes.</param>
        /// <param name="browseParameters">Browse parameters.</param>
        /// <returns>Collection of descriptors of children of the specified node.</returns>
        public DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor,
            DABrowseParameters browseParameters)
        {
            // Each descriptor is checked in turn, so the first null argument decides which
            // parameter name the exception reports.
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
            // This check applies to every call, so any call that reaches the NotSupportedException
            // has a non-null parent descriptor.
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor", "value != null");
            // This is the last check before the NotSupportedException.
            Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters", "value != null");

            // Dummy
            throw new NotSupportedException();
        }

        #endregion
        
        #region ## BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)

        /// <summary>
        /// Retrieves the access path of a node.
        /// </summary>
        /// <param name="serverDescriptor">Descriptor of the server.</param>
        /// <param name="nodeDescriptor">Descriptor of the node.</param>
        /// <returns>Name used for accessing the information (for use in subsequent Read/Write/Subscribe calls)
        /// associated with the name given, in the same technology.</returns>
        public string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            // The server descriptor is checked first. If both arguments are null, the exception
            // names serverDescriptor.
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
            // This check is the last one before the NotSupportedException.
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor", "value != null");

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)

        /// <summary>
        /// Retrieves all available properties for a node.
        /// </summary>
        /// <param name="serverDescriptor">Descriptor of the server.</param>
        /// <param name="nodeDescriptor">Descriptor of the node.</param>
        /// <returns>Collection of descriptors and data types of available properties.</returns>
        public DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            // The server descriptor is checked first. If both arguments are null, the exception
            // names serverDescriptor.
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
            // This check is the last one before the NotSupportedException.
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null, "nodeDescriptor", "value != null");

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)

        /// <summary>
        /// Performs an OPC subscribe operation for multiple items.
        /// </summary>
        /// <param name="itemSubscriptionArgumentsArray">An array of subscription parameters.</param>
        /// <returns>An array of client handles for the individual item subscriptions, in the same order as <i>itemSubscriptionArguments</i>.</returns>
        /// <remarks>
        /// <para>This method performs grouping of the subscription requests to minimize the number of OPC calls. DA 3.0 servers are used
        /// in preference to DA 2.05 servers which are preferred to DA 1.0. Although not guaranteed, the subscription request parameters - that
        /// is update rate and deadband - are used to assign an item to a most suitable link group in each OPC server.</para>
        /// <para>Internally, the actual OPC group object or subscription object may be created, updated, or deleted on an ongoing basis,
        /// within the subscriptions managed directly or indirectly by this instance. The caller needs not to be aware of it.</para>
        /// </remarks>
        public int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
        {
            // A null array fails here before the refusal below.
            Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, "itemSubscriptionArgumentsArray");
            // The null test in front of ForAll keeps the element scan off a null array. An empty
            // array passes and then gets NotSupportedException.
            Contract.Requires<ArgumentException>((itemSubscriptionArgumentsArray == null)
                || Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null), "Null element in itemSubscriptionArgumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
        /// <summary>
        /// Changes subscriptions of multiple items.
        /// </summary>
        /// <param name="argumentsArray">An array of handle group arguments to use for modification of subscription parameters.</param>
        /// <remarks>
        /// <para>This method is used to change subscription parameters for multiple items.</para>
        /// <para>Although not guaranteed, the change request parameters - that
        /// is update rate and deadband - are used to assign an item to a most suitable link group in each OPC server.</para>
        /// </remarks>
        public void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
        {
            // A null array fails here before the refusal below.
            Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
            // Same guard as in ReadMultipleItems. An empty array passes and reaches the
            // NotSupportedException.
            Contract.Requires<ArgumentException>((argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
        /// <summary>
        /// Removes the subscription of multiple items.
        /// </summary>
        /// <param name="handlesToUnsubscribe">Enumeration of client handles to items to remove from the subscription.</param>
        /// <remarks>
        /// <para>This method is used to remove the subscription of multiple items.</para>
        /// </remarks>
        public void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
        {
            // Only null is rejected here. An empty sequence passes and gets NotSupportedException,
            // and the sequence is never enumerated.
            Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null, "handlesToUnsubscribe");

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## UnsubscribeAllItems()

        /// <summary>
        /// Removes subscriptions of all items, in all DA client groups.
        /// </summary>
        public void UnsubscribeAllItems()
        {
            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## event EasyDAItemChangedEventHandler ItemChanged

        /// <summary>
        /// Occurs when an item has been changed.
        /// </summary>
        [field: NonSerialized]
        public event EasyDAItemChangedEventHandler ItemChanged;
        #endregion

        #region ## EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
        /// <summary>
        /// Pulls item changes from the event queue.
        /// </summary>
        /// <param name="millisecondsTimeout">Timeout to wait, in milliseconds, or <see cref="System.Threading.Timeout.Infinite"/>.</param>
        /// <returns>Item change information, or null in case of timeout.</returns>
        public EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
        {
            // The timeout is validated before the refusal, so an invalid timeout reports
            // ArgumentException rather than NotSupportedException.
            Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
        /// <summary>
        /// Pulls multiple item changes from the event queue.
        /// </summary>
        /// <param name="millisecondsTimeout">Timeout to wait, in milliseconds, or <see cref="System.Threading.Timeout.Infinite"/>.</param>
        /// <returns>Array of item change information, or null in case of timeout.</returns>
        /// <remarks>
        /// Refer to <see cref="PullItemChanged"/> for detailed discussion.
        /// </remarks>
        public EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
        {
            // The timeout is validated before the refusal, so an invalid timeout reports
            // ArgumentException rather than NotSupportedException.
            Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

            // Dummy
            throw new NotSupportedException();
        }
        #endregion

        #region ## EventHandler EventingFailure
        /// <summary>
        /// Occurs when a failure in the eventing infrastructure occurs.
        /// </summary>
        [Description("Raised when a failure in the eventing infrastructure occurs.")]
        [field: NonSerialized]
        public event FailureEventHandler EventingFailure;
        #endregion
    }
}
