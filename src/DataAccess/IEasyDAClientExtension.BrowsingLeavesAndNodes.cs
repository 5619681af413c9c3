#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;

#endregion

namespace BriviNex.EasyOpc.DataAccess
{
    public static partial class IEasyDAClientExtension
    {
        #region Browsing

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the specified node, returning leaf nodes ("items").
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="serverDescriptor">
        /// Server descriptor.
        /// </param>
        /// <param name="parentNodeDescriptor">
        /// Parent item descriptor.
        /// </param>
        /// <param name="elementNameFilter">
        /// Additional OPC filter for the item names.
        /// </param>
        /// <param name="vendorFilter">
        /// Vendor-specific OPC filter.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DANodeDescriptor parentNodeDescriptor, [NotNull] string elementNameFilter, [NotNull] string vendorFilter)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
            Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter");
            Contract.Requires<ArgumentNullException>(vendorFilter != null, "vendorFilter");
            // Callers may rely on a non-null collection with no null elements, so an empty browse
            // result yields an empty collection rather than null.
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // This is the one overload in the leaf-browsing chain that builds DABrowseParameters;
            // every shorter BrowseLeaves overload ends up here, so a change to the filter kind or
            // argument order here affects all of them.
            DANodeElementCollection result = client.BrowseNodes(serverDescriptor, parentNodeDescriptor,
                new DABrowseParameters(DABrowseFilter.Leaves, elementNameFilter, vendorFilter));

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the specified node, returning leaf nodes ("items").
        /// The browsing is filtered by element names.
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="serverDescriptor">
        /// Server descriptor.
        /// </param>
        /// <param name="parentNodeDescriptor">
        /// Parent item descriptor.
        /// </param>
        /// <param name="elementNameFilter">
        /// Additional OPC filter for the item names.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DANodeDescriptor parentNodeDescriptor, [NotNull] string elementNameFilter)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
            Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // An empty vendor filter stands for "no vendor-specific filter", so this overload is
            // the five-argument form with only the name filter applied.
            DANodeElementCollection result = client.BrowseLeaves(serverDescriptor, parentNodeDescriptor, elementNameFilter, "");

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the specified node, returning leaf nodes ("items").
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="serverDescriptor">
        /// Server descriptor.
        /// </param>
        /// <param name="parentNodeDescriptor">
        /// Parent item descriptor.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DANodeDescriptor parentNodeDescriptor)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // An empty element name filter is supplied, so all leaves under the given node are
            // returned, subject only to the empty vendor filter added by the next overload.
            DANodeElementCollection result = client.BrowseLeaves(serverDescriptor, parentNodeDescriptor, "");

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the root of the address space, returning leaf nodes ("items").
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="serverDescriptor">
        /// Server descriptor.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // The parent node is given as an empty string, which selects the root of the address
            // space per the summary; this relies on a string-to-DANodeDescriptor conversion, so
            // the call resolves to the node-descriptor overload with an empty name filter.
            DANodeElementCollection result = client.BrowseLeaves(serverDescriptor, "");

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the specified node, returning leaf nodes ("items").
        /// The browsing is filtered by element names and by the vendor.
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <param name="parentItemId">
        /// String representation of the parent item identifier.
        /// </param>
        /// <param name="elementNameFilter">
        /// Additional OPC filter for the item names.
        /// </param>
        /// <param name="vendorFilter">
        /// Vendor-specific OPC filter.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] string machineName,
            [NotNull] string serverClass, [NotNull] string parentItemId, [NotNull] string elementNameFilter, [NotNull] string vendorFilter)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId");
            Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter");
            Contract.Requires<ArgumentNullException>(vendorFilter != null, "vendorFilter");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // The machine name and ProgID are wrapped into a new ServerDescriptor and the parent
            // item id string is passed where a DANodeDescriptor is expected, so the call lands in
            // the descriptor-based overload with both filters kept.
            DANodeElementCollection result = client.BrowseLeaves(
                new ServerDescriptor(machineName, serverClass), parentItemId, elementNameFilter, vendorFilter);

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the specified node, returning leaf nodes ("items").
        /// The browsing is filtered by element names.
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <param name="parentItemId">
        /// String representation of the parent item identifier.
        /// </param>
        /// <param name="elementNameFilter">
        /// Additional OPC filter for the item names.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] string machineName,
            [NotNull] string serverClass, [NotNull] string parentItemId, [NotNull] string elementNameFilter)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId");
            Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // Same defaulting as the descriptor-based chain: an empty vendor filter means none is
            // applied.
            DANodeElementCollection result = client.BrowseLeaves(machineName, serverClass, parentItemId, elementNameFilter, "");

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the specified node, returning leaf nodes ("items").
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <param name="parentItemId">
        /// String representation of the parent item identifier.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] string machineName,
            [NotNull] string serverClass, [NotNull] string parentItemId)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // An empty element name filter returns every leaf under the parent item.
            DANodeElementCollection result = client.BrowseLeaves(machineName, serverClass, parentItemId, "");

            return result;
        }

        /// <summary>
        /// Browses a single level of a hierarchical address space of an OPC DA server,
        /// on the root of the address space, returning leaf nodes ("items").
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <returns>
        /// Collection of <see cref="DANodeElement" /> objects representing information about the child items.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.BrowseNodes(ServerDescriptor, DANodeDescriptor, DABrowseParameters)" />
        [NotNull]
        public static DANodeElementCollection BrowseLeaves([NotNull] this IEasyDAClient client, [NotNull] string machineName,
            [NotNull] string serverClass)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // The empty parent item id selects the root of the address space, so this lists the
            // root-level leaves of the named server.
            DANodeElementCollection result = client.BrowseLeaves(machineName, serverClass, "");

            return result;
        }


        /// <summary>
        /// Browses the OPC DA address space of the specified server.
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.05 an higher versions.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <param name="parentItemId">
        /// String representation of the parent item identifier.
        /// </param>
        /// <param name="browseParameters">
        /// Common parameters for controling browsing behavior.
        /// Determines what is to be returned, and filtering.
        /// </param>
        /// <returns>
        /// Element information. This memnber returns array of <see cref="DANodeElement" /> objects.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static DANodeElementCollection BrowseNodes([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string parentItemId, [NotNull] DABrowseParameters browseParameters)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId");
            Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters");
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // A new ServerDescriptor is built on every call from the machine name and ProgID; the
            // parent item id string stands in for the node descriptor and the browse parameters
            // are passed on untouched, so they alone decide whether leaves, branches or both are
            // returned.
            DANodeElementCollection result = client.BrowseNodes(new ServerDescriptor(machineName, serverClass),
                parentItemId, browseParameters);

            return result;
        }

        /// <summary>
        /// Browses range of access paths of an OPC DA server item.
        /// </summary>
        /// <remarks>
        /// This method works for <strong>OPC&nbsp;DA</strong> version&nbsp;2 servers.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <param name="itemId">
        /// String representation of the item identifier.
        /// </param>
        /// <returns>
        /// Array of access path strings. Each item is a path with which this item can be accessed.
        /// </returns>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static string[] BrowseAccessPaths([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
            // An item with no access paths is reported as an empty array, never as null.
            Contract.Ensures(Contract.Result<string[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<string[]>(), element => element != null));

            // The server is given by machine name and ProgID and converted to a descriptor; the
            // item id is forwarded unchanged, and the result keeps the non-null array and non-null
            // element guarantees from the Ensures clauses above.
            string[] result =
                client.BrowseAccessPaths(new ServerDescriptor(machineName, serverClass), itemId);

            return result;
        }

        /// <summary>
        /// Browses available properties of an OPC DA item.
        /// </summary>
        /// <remarks>
        /// This method works for OPC DA 2.0 an higher versions.
        /// <para>
        /// This method can successfully work without the server supporting the OPC Data Access version 2 Browse interface,
        /// because it has a fallback mechnism. For item ids which are in the OPCITEMURL format as
        /// specified by the OPC DX Specification document, it uses the OPC Data Access version 3
        /// Browse Properties interface.
        /// </para>
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="machineName">
        /// Name of computer.
        /// </param>
        /// <param name="serverClass">
        /// String representation of the ProgID.
        /// </param>
        /// <param name="itemId">
        /// Item identifier.
        /// </param>
        /// <returns>
        /// Collection of property element. Each item describes a property available.
        /// </returns>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.ReadProperty"/>
        /// <seealso cref="O:BriviNex.EasyOpc.DataAccess.IEasyDAClient.ReadPropertyValue"/>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static DAPropertyElementCollection BrowseProperties([NotNull] this IEasyDAClient client, [NotNull] string machineName,
            [NotNull] string serverClass, [NotNull] string itemId)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
            Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
            // Same guarantee for properties: an item with no properties gives an empty collection
            // with no null entries.
            Contract.Ensures(Contract.Result<DAPropertyElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DAPropertyElementCollection>(), element => element != null));

            // Only the server identification is converted here; the version fallback described in
            // the remarks happens in the descriptor-based overload this delegates to.
            DAPropertyElementCollection result =
                client.BrowseProperties(new ServerDescriptor(machineName, serverClass), itemId);

            return result;
        }

        #endregion

        #region Monitoring Supporting Methods

        /// <summary>
        /// Subscribes to changes on a single OPC DA item.
        /// </summary>
        /// <remarks>
        /// You specify the callback with each subscription. It is a good practice to provide
        /// an event handler delegate specific to that subscription which uses the <c>state</c> parameter.
        /// </remarks>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="serverDescriptor">
        /// Server descriptor.
        /// </param>
        /// <param name="itemDescriptor">
        /// Item descriptor. Specifies which item within the server is identified.
        /// </param>
        /// <param name="groupParameters">
        /// Extra configuration parameters for the group (of subscription).
        /// </param>
        /// <param name="callback">
        /// Event handler delegate used to report data changes.
        /// </param>
        /// <param name="state">
        /// Additional user-defined state to be stored with the subscription. This can be an anonymous object.
        /// The user can use this state, for example, from the callback.
        /// If no state needs to be passed, this can be null.
        /// </param>
        /// <returns>
        /// The ClientHandle allocated by the client library. This number can be used in a call
        /// to <see cref="IEasyClient.UnsubscribeMonitoredItem">UnsubscribeMonitoredItem</see>,
        /// and uniquely identifies the subscription.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DAItemDescriptor itemDescriptor, [NotNull] DAGroupParameters groupParameters,
            [CanBeNull] EasyDAItemChangedEventHandler callback, [CanBeNull] object state)
        {
            // Unlike the browsing overloads, there is no Ensures clause here because the result is
            // an int handle, not a reference.
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");
            Contract.Requires<ArgumentNullException>(groupParameters != null, "groupParameters");

            // The single-item subscription is expressed as a batch of one so that all subscribing
            // goes through SubscribeMultipleItems; the callback and state may be null and are
            // passed through unchanged.
            EasyDAItemSubscriptionArguments[] argumentsArray =
                new EasyDAItemSubscriptionArguments[1]
                {
                    new EasyDAItemSubscriptionArguments(serverDescriptor, itemDescriptor, groupParameters, callback, state),
                };

            // Subscribe
            int[] clientHandles = client.SubscribeMultipleItems(argumentsArray);
            // SubscribeMultipleItems is given a one-element array, so the handle for this
            // subscription is the first element; indexing assumes the client returns at least one
            // handle for one argument set and throws IndexOutOfRangeException if it returns an
            // empty array.
            int clientHandle = clientHandles[0];

            return clientHandle;
        }

        /// <summary>
        /// Subscribes to changes on a single OPC DA item.
        /// The <see cref="IEasyDAClient.ItemChanged">ItemChanged</see> event is used to report the data changes.
        /// </summary>
        /// <param name="client">
        /// This object.
        /// </param>
        /// <param name="serverDescriptor">
        /// Server descriptor.
        /// </param>
        /// <param name="itemDescriptor">
        /// Item descriptor. Specifies which item within the server is identified.
        /// </param>
        /// <param name="groupParameters">
        /// Extra configuration parameters for the group (of subscription).
        /// </param>
        /// <param name="state">
        /// Additional user-defined state to be stored with the subscription. This can be an anonymous object.
        /// The user can use this state, for example, from the event handler. If no state needs to be passed, this can be null.
        /// </param>
        /// <returns>
        /// The ClientHandle allocated by the client library. This number can be used in a call
        /// to <see cref="IEasyClient.UnsubscribeMonitoredItem">UnsubscribeMonitoredItem</see>,
        /// and uniquely identifies the subscription.
        /// </returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DAItemDescriptor itemDescriptor, [NotNull] DAGroupParameters groupParameters, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null, "client");
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");
            Contract.Requires<ArgumentNullException>(groupParameters != null, "groupParameters");

            // Passing a null callback means no per-subscription handler is attached, so changes
            // for this subscription are reported only through the client's ItemChanged event, as
            // the summary states.
            int result = client.SubscribeItem(
                serverDescriptor, itemDescriptor, groupParameters, null, state);

            return result;
        }

        #endregion
    }
}
