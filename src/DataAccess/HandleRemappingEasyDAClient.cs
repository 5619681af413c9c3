namespace BriviNex.EasyOpc.DataAccess
{

#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Collections.Generic.Utilities;
using BriviNex.BaseLib.Identification;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.OperationModel;

#endregion


/// <summary>
/// Remaps the subscription handles exposed externally from the subscription handles of the client that handles them internally.
/// </summary>
[Designable(false)]
[InheritTesters(false)]
[ComVisible(false)]
public class HandleRemappingEasyDAClient : DelegatingEasyDAClient
{
    /// <summary>
    /// Cookie manager.
    /// </summary>
    [NotNull]
    private readonly CookieManager _cookieManager;


    /// <summary>
    /// Dictionary of remapped handles.
    /// </summary>
    [NotNull]
    private readonly Dictionary<int, int> _handleDictionary;

    /// <summary>
    /// A (cached) list of handle ranges.
    /// </summary>
    [CanBeNull]
    private IEnumerable<Int32Range> _handleRanges;

    /// <summary>
    /// Object for synchronizing.
    /// </summary>
    [NotNull]
    private readonly object _synchronize;

    /// <summary>
    /// Creates a client that issues its own item subscription handles.
    /// </summary>
    public HandleRemappingEasyDAClient()
    {
        _cookieManager = new CookieManager();
        _handleDictionary = new Dictionary<int, int>();
        _synchronize = new object();
    }


    /// <summary>
    /// Returns enumeration of handle ranges that have been used as subscription handles.
    /// </summary>
    public override IEnumerable<Int32Range> HandleRanges
    {
        get
        {
            Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);
            lock (_synchronize)
            {
                if (_handleRanges == null)
                {
                    // Built once and cached. The range runs from Offset to Offset + Mask, e.g.
                    // Offset 0x10000 with Mask 0xFFFF gives 0x10000..0x1FFFF.
                    _handleRanges = EnumerableUtilities.One(
                        Int32Range.Create((int) _cookieManager.Offset, (int) (_cookieManager.Offset + _cookieManager.Mask)));
                }
                return _handleRanges;
            }
        }
    }

    /// <summary>
    /// Determines whether specified handle is a known item subscription handle for this client.
    /// </summary>
    /// <param name="handle">The handle.</param>
    /// <returns>Returns true if the specified handle is known, otherwise false.</returns>
    public override bool IsKnownItemSubscriptionHandle(int handle)
    {
        // Only external handles are known here; the inner client's handles are not keys.
        lock (_synchronize)
            return _handleDictionary.ContainsKey(handle);
    }


    #region SubscribeMultipleItems methods

    /// <summary>
    /// Subscribes multiple items in one stroke, and returns the new item subscription handles.
    /// </summary>
    /// <param name="itemSubscriptionArgumentsArray">An array of arguments for item subscriptions.</param>
    /// <returns>Item subscription handles.</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
    {
        Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, "itemSubscriptionArgumentsArray");
        Contract.Requires<ArgumentException>((itemSubscriptionArgumentsArray == null) ||
            Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null), "Null element in itemSubscriptionArgumentsArray.");
        Contract.Ensures((Contract.Result<int[]>() == null) ||
            (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));

        var itemSubscriptionArgumentsDictionary = new Dictionary<int, EasyDAItemSubscriptionArguments>();
        foreach (EasyDAItemSubscriptionArguments currentItemSubscriptionArguments in itemSubscriptionArgumentsArray)
        {
            // Each handle is skipped while already mapped, so it cannot collide with a live
            // subscription. Handles drawn in this loop are not yet in _handleDictionary, so
            // uniqueness within the batch rests on the cookie manager.
            int currentHandle = ObtainNewHandle();
            Contract.Assume(!itemSubscriptionArgumentsDictionary.ContainsKeyWithContract(currentHandle));
            itemSubscriptionArgumentsDictionary.AddNew(currentHandle, currentItemSubscriptionArguments);
        }

        int[] itemSubscriptionHandles = SubscribeMultipleItems(itemSubscriptionArgumentsDictionary);
        return itemSubscriptionHandles;
    }

    /// <summary>
    /// Subscribes multiple items in one stroke, and returns the new item subscription handles.
    /// </summary>
    /// <param name="itemSubscriptionArgumentsDictionary">A Dictionary where the keys are the item subscription handles, while
    /// the values are the arguments for item subscription.</param>
    /// <returns>Item subscription handles.</returns>
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    protected int[] SubscribeMultipleItems([NotNull] Dictionary<int, EasyDAItemSubscriptionArguments> itemSubscriptionArgumentsDictionary)
    {
        Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsDictionary != null, "itemSubscriptionArgumentsDictionary");
        Contract.Ensures(Contract.Result<int[]>() != null);

        // The inner client is called outside the lock. Values and Keys of the same unmodified
        // Dictionary enumerate in matching order, so requestedHandles[i] belongs to
        // externalHandles[i].
        int[] requestedHandles = base.SubscribeMultipleItems(itemSubscriptionArgumentsDictionary.Values.ToArray());
        int[] externalHandles = itemSubscriptionArgumentsDictionary.Keys.ToArray();
        lock (_synchronize)
        {
            // The loop is bounded by the inner result, not by the key count. If the inner client
            // returns fewer handles, the remaining external handles are still returned but never
            // mapped, and UnmapHandle later rejects them.
            int count = requestedHandles.Length;
            for (int i = 0; i < count; i++)
            {
                int externalHandle = externalHandles[i];
                _handleDictionary[externalHandle] = requestedHandles[i];
            }
        }
        // Callers get the external handles (the dictionary keys), never the inner client's
        // handles.
        return externalHandles;
    }
    #endregion


    #region ChangeMultipleItemSubscriptions method

    /// <summary>
    /// Changes specified item subscriptions to a specified state.
    /// </summary>
    /// <param name="argumentsArray">Array of arguments for the state change of item subscription(s).</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
    {
        Contract.Requires<ArgumentNullException>(argumentsArray != null, "argumentsArray");
        Contract.Requires<ArgumentException>((argumentsArray == null) ||
            Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
        DAHandleGroupArguments[] newArgumentsArray;
        // All handles are translated before anything is passed on, so one unknown handle throws
        // ArgumentException and no change reaches the inner client.
        lock (_synchronize)
        {
            int count = argumentsArray.Length;
            newArgumentsArray = new DAHandleGroupArguments[count];
            for (int i = 0; i < count; i++)
            {
                DAHandleGroupArguments arguments = argumentsArray[i];
                Contract.Assume(arguments != null, "arguments != null");
                int newHandle = UnmapHandle(arguments.Handle);
                // A copy carries the inner handle, leaving the caller's arguments unmodified.
                newArgumentsArray[i] = new DAHandleGroupArguments(arguments) { Handle = newHandle };
            }
        }
        base.ChangeMultipleItemSubscriptions(newArgumentsArray);
    }
    #endregion


    #region UnsubscribeItem method

    /// <summary>
    /// Unsubscribes multiple item in one stroke.
    /// </summary>
    /// <param name="handlesToUnsubscribe">Enumeration of subscription handles to unsubscribe.</param>
    public override void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
    {
        Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null, "handlesToUnsubscribe");
        IEnumerable<int> newHandles;
        int[] handles;
        lock (_synchronize)
        {
            // The handles are translated under this lock, before the inner client is called; an
            // unknown handle throws here and nothing is passed on.
            handles = handlesToUnsubscribe.ToArray();
            newHandles = handles.Select(UnmapHandle).ToArray();
        }
        base.UnsubscribeMultipleItems(newHandles);
        lock (_synchronize)
            foreach (int handle in handles)
                _handleDictionary.Remove(handle);
    }
    #endregion


    #region UnsubscribeAllItems method

    /// <summary>
    /// Unsubscribes all subscribed items.
    /// </summary>
    public override void UnsubscribeAllItems()
    {
        // The inner client unsubscribes first; the map is cleared only afterwards. If the base
        // call throws, the mappings are kept.
        base.UnsubscribeAllItems();
        lock (_synchronize)
            _handleDictionary.Clear();
    }
    #endregion


    /// <summary>
    /// Returns item subscription handles.
    /// </summary>
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    protected IEnumerable<int> GetItemSubscriptionHandles()
    {
        Contract.Ensures(Contract.Result<IEnumerable<int>>() != null);
        // This exposes the live key collection without the lock. Callers must not enumerate it
        // while subscriptions change.
        return _handleDictionary.Keys;
    }

    /// <summary>
    /// Determines whether the specified handle is taken.
    /// This method is not part of any interface, and is meant solely for internal use.
    /// </summary>
    /// <param name="handle">The handle to check.</param>
    protected virtual bool IsItemSubscriptionHandleTaken(int handle)
    {
        // No contracts for this method
        return _handleDictionary.ContainsKey(handle);
    }

    /// <summary>
    /// Returns a new, unused handle.
    /// </summary>
    protected int ObtainNewHandle()
    {
        // No contracts for this method
        int result;
        // This loops until the cookie manager yields an unmapped value. If every value in the
        // range is mapped, it never ends. It reads _handleDictionary while holding _synchronize.
        lock (_synchronize)
        {
            do
            {
                result = _cookieManager.NextCookieValue();
            }
            while (IsItemSubscriptionHandleTaken(result));
        }
        return result;
    }

    #region Helpers
    /// <summary>
    /// Callers must hold _synchronize, since the dictionary is not thread-safe.
    /// </summary>
    private int UnmapHandle(int handle)
    {
        // No contracts for this method
        int result;
        // Unknown handles are rejected rather than passed through, because an external value may
        // coincide with an unrelated inner handle.
        if (!_handleDictionary.TryGetValue(handle, out result))
            throw new ArgumentException("Item subscription handle is invalid in handle remapper for OPC Data Access.");
        return result;
    }
    #endregion


    #region Invariant
    /// <summary>
    /// Defines the invariant for this class.
    /// </summary>
    [ContractInvariantMethod]
    protected override void ObjectInvariant()
    {
        base.ObjectInvariant();
        Contract.Invariant(_cookieManager != null);
        Contract.Invariant(_handleDictionary != null);
        Contract.Invariant(_synchronize != null);
    }
    #endregion
}
}
