using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;

using JetBrains.Annotations;

using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Extensions;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.Generic;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// Extends the <see cref="IEasyDAClient"/> interface.
    /// </summary>
    public static partial class IEasyDAClientExtension
        // ReSharper restore InconsistentNaming
    {
        // === API: SubscribeItem ===

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="dataType">The desired data type of the item.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="percentDeadband">The percent deadband requested for the item.</param>
        /// <param name="callback">The callback to invoke when data change event occurs.</param>
        /// <param name="state">Opaque state object that will be pass to the callback when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId, [NotNull] VarType dataType,
            int requestedUpdateRate, float percentDeadband, [CanBeNull] EasyDAItemChangedEventHandler callback, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(dataType != null);
            // Data type, update rate and deadband are checked at each public entry point, so a bad
            // value fails on the overload the caller used rather than deeper in the chain.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType));
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidPercentDeadband(percentDeadband));

            // Every single-item overload ends here. This is the only place the server, item and
            // group descriptors are built from the plain arguments. For example, (machineName,
            // serverClass, itemId, type, 1000, 0) becomes a ServerDescriptor, a DAItemDescriptor
            // and a DAGroupParameters(1000, 0).
            var handle = client.SubscribeItem(new ServerDescriptor(machineName, serverClass),
                new DAItemDescriptor(itemId, dataType), new DAGroupParameters(requestedUpdateRate, percentDeadband), callback, state);
            return handle;
        }

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="dataType">The desired data type of the item.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="percentDeadband">The percent deadband requested for the item.</param>
        /// <param name="state">Opaque state object that will be pass to the callback when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId, [NotNull] VarType dataType,
            int requestedUpdateRate, float percentDeadband, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(dataType != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType));
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidPercentDeadband(percentDeadband));

            // The callback is forced to null so that all single-item overloads end in the same
            // most general overload. Validation there runs again on the same values.
            var handle = client.SubscribeItem(machineName, serverClass, itemId, dataType,
                requestedUpdateRate, percentDeadband, null, state);
            return handle;
        }

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="dataType">The desired data type of the item.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="callback">The callback to invoke when data change event occurs.</param>
        /// <param name="state">Opaque state object that will be pass to the callback when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId, [NotNull] VarType dataType,
            int requestedUpdateRate, [CanBeNull] EasyDAItemChangedEventHandler callback, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(dataType != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType));
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));

            // A deadband of 0 is the fixed default when the caller gives none. This is why no
            // deadband precondition is checked in this overload.
            var handle = client.SubscribeItem(machineName, serverClass, itemId, dataType,
                requestedUpdateRate, 0, callback, state);
            return handle;
        }

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="dataType">The desired data type of the item.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="state">Opaque state object that will be pass to the callback when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId, [NotNull] VarType dataType,
            int requestedUpdateRate, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(dataType != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType));
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));

            // Deadband defaults to 0 here too. The state-only overload then forwards a null
            // callback, so the state is carried without a callback.
            var handle = client.SubscribeItem(machineName, serverClass, itemId, dataType,
                requestedUpdateRate, 0, state);
            return handle;
        }

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="callback">The callback to invoke when data change event occurs.</param>
        /// <param name="state">Opaque state object that will be pass to the callback when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId,
            int requestedUpdateRate, [CanBeNull] EasyDAItemChangedEventHandler callback, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));

            // The data type comes from VarTypes.Empty rather than from the caller, so there is no
            // caller data type to validate. The request then goes through the callback overload,
            // which adds a deadband of 0.
            var handle = client.SubscribeItem(machineName, serverClass, itemId,
                VarTypes.Empty, requestedUpdateRate, callback, state);
            return handle;
        }

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="callback">The callback to invoke when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId,
            int requestedUpdateRate, [CanBeNull] EasyDAItemChangedEventHandler callback)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));

            // Same defaults as the overload above (VarTypes.Empty and a deadband of 0), with the
            // state set to null.
            var handle = client.SubscribeItem(machineName, serverClass, itemId,
                VarTypes.Empty, requestedUpdateRate, callback, null);
            return handle;
        }

        /// <summary>
        /// Subscribes a single OPC item, and returns its subscription handle.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="machineName">The OPC server machine name.</param>
        /// <param name="serverClass">The OPC server ID.</param>
        /// <param name="itemId">The item ID.</param>
        /// <param name="requestedUpdateRate">The update rate requested for the item.</param>
        /// <param name="state">Opaque state object that will be pass to the callback when data change event occurs.</param>
        /// <returns>A subscription handle for the subscribed item.</returns>
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId,
            int requestedUpdateRate, [CanBeNull] object state)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));

            // VarTypes.Empty is used with the state-only overload. That overload adds a deadband
            // of 0 and a null callback.
            var handle = client.SubscribeItem(machineName, serverClass, itemId,
                VarTypes.Empty, requestedUpdateRate, state);
            return handle;
        }

        /// <summary>
        /// The CA1062 suppression is here because the null checks are written as Code Contracts
        /// preconditions rather than explicit if-throw statements.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static int SubscribeItem([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string itemId,
            int requestedUpdateRate)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidUpdateRate(requestedUpdateRate));

            // The cast selects the overload that takes a callback rather than the one that takes
            // an opaque state object. The result is no callback and no state, with the data type
            // left as VarTypes.Empty.
            var handle = client.SubscribeItem(machineName, serverClass, itemId,
                requestedUpdateRate, (EasyDAItemChangedEventHandler)null);
            return handle;
        }

        /// <summary>
        /// Subscribes multiple OPC items, and returns an array of their subscription handles.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="itemGroupArgumentsArray">An array of group subscription arguments.</param>
        /// <returns>An array of subscription handles.</returns>
        [NotNull]
        public static int[] SubscribeMultipleItems([NotNull] this IEasyDAClient client,
            [NotNull] DAItemGroupArguments[] itemGroupArgumentsArray)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(itemGroupArgumentsArray != null);
            // A null element is rejected up front because each element is later wrapped into a
            // subscription argument.
            Contract.Requires<ArgumentException>((itemGroupArgumentsArray == null)
                || Contract.ForAll(itemGroupArgumentsArray, elem => elem != null), "Null element in itemGroupArgumentsArray.");
            Contract.Ensures(Contract.Result<int[]>() != null);

            // Passing null delegates to the callback overload with no callback attached to any
            // element.
            var handles = SubscribeMultipleItems(client, itemGroupArgumentsArray, null);
            return handles;
        }

        /// <summary>
        /// Subscribes multiple OPC items, and returns an array of their subscription handles.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="itemGroupArgumentsArray">An array of group subscription arguments.</param>
        /// <param name="callback">The callback to invoke when data change event occurs.</param>
        /// <returns>An array of subscription handles.</returns>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static int[] SubscribeMultipleItems([NotNull] this IEasyDAClient client,
            [NotNull] DAItemGroupArguments[] itemGroupArgumentsArray,
            [CanBeNull] EasyDAItemChangedEventHandler callback)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(itemGroupArgumentsArray != null);
            // The "== null ||" guard keeps ForAll from ever enumerating a null array, even though
            // the precondition just above already rejects null. A null element fails with
            // ArgumentException, not ArgumentNullException.
            Contract.Requires<ArgumentException>((itemGroupArgumentsArray == null)
                || Contract.ForAll(itemGroupArgumentsArray, elem => elem != null), "Null element in itemGroupArgumentsArray.");
            Contract.Ensures(Contract.Result<int[]>() != null);

            // One subscription argument is built per element, and every element shares the same
            // callback. An empty input array gives an empty argument array.
            var subscriptionArgumentsArray = itemGroupArgumentsArray.ConvertAllWithContract(
                itemGroupArguments => new EasyDAItemSubscriptionArguments(itemGroupArguments, callback));

            // The handles array returned by the client is passed through unchanged. The
            // postcondition only guarantees it is not null.
            var handles = client.SubscribeMultipleItems(subscriptionArgumentsArray);
            return handles;
        }

        // === API: ChangeItemSubscription ===

        /// <summary>
        /// Changes parameters of an existing single OPC item subscription.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="handle">The item subscription handle to change parameters of.</param>
        /// <param name="groupParameters">Specification of group parameters.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static void ChangeItemSubscription([NotNull] this IEasyDAClient client,
            int handle, [NotNull] DAGroupParameters groupParameters)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(groupParameters != null);

            // A single change is sent as a one-element batch, so it goes through the same client
            // path as batch changes. The handle is not validated here.
            var handleGroupArgumentsArray = new[] { new DAHandleGroupArguments(handle, groupParameters) };
            client.ChangeMultipleItemSubscriptions(handleGroupArgumentsArray);
        }

        // === API: UnsubscribeItem ===

        /// <summary>
        /// Unsubscribes a single OPC item.
        /// </summary>
        /// <param name="client">The client instance.</param>
        /// <param name="handle">The item subscription handle to unsubscribe.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static void UnsubscribeItem([NotNull] this IEasyDAClient client, int handle)
        {
            Contract.Requires<ArgumentNullException>(client != null);

            var itemHandlesArray = new[] { handle };
            // Unsubscribing one item is sent as a one-element batch of handles. The handle value
            // is not checked here, so any int reaches the client.
            client.UnsubscribeMultipleItems(itemHandlesArray);
        }
    }
}
