using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;

using System.Diagnostics.Contracts;

using JetBrains.Annotations;

using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;

using BriviNex.BaseLib.Extensions;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
/// Extends the <see cref="DelegatingEasyDAClient">DelegatingEasyDAClient</see> with polling for
/// item changes from server.
/// </summary>
[ComVisible(false)]
[DesignableAttribute(false)]
[InheritTesters(false)]
[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dequeuing")]
public class DequeuingEasyDAClient: DelegatingEasyDAClient, IEasyDAClientDequeuing
{
    #region Private Fields

    private int _itemChangedQueueCapacityRequest;
    private int _itemChangedQueuePollingTimeout;
    private volatile bool _disposed;
    private int _polling;

    #endregion

    #region Construction

    /// <summary>
    /// Creates a client with the default queue capacity request and polling timeout.
    /// </summary>
    public DequeuingEasyDAClient()
    {
        _itemChangedQueueCapacityRequest = DefaultItemChangedQueueCapacityRequest;
        _itemChangedQueuePollingTimeout = DefaultItemChangedQueuePollingTimeout;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Polling loop, to be executed on a separate thread.
    /// </summary>
    private void ItemChangedPollLoop()
    {
        // Runs until disposal; each pass blocks in the base client for at most the polling
        // timeout, so disposal is noticed within one timeout.
        while (!_disposed)
        {
            EasyDAItemChangedEventArgs[] itemChangedEventArgsArray;
            try
            {
                // The property is read on every pass, so a changed timeout takes effect on the
                // next pull.
                itemChangedEventArgsArray = BaseClient.PullMultipleItemChanges(this.ItemChangedQueuePollingTimeout);
            }
            catch (BaseLib.ProcedureCallException exception)
            {
                EventingError(exception);
                // A failed pull ends this loop for good; polling resumes only when a later
                // subscription starts a new loop.
                Interlocked.Exchange(ref _polling, 0);
                break;
            }

            // A null result means nothing arrived within the timeout; the loop simply pulls again.
            if (itemChangedEventArgsArray != null)
            {
                foreach (EasyDAItemChangedEventArgs itemChangedEventArgs in itemChangedEventArgsArray)
                {
                    // Seems to be necessary even for polling.
                    Contract.Assume(itemChangedEventArgs != null);
                    
                    // The item-changed event is raised before the per-item callback, so handlers
                    // see each change first.
                    InvokeItemChanged(Undelegate(itemChangedEventArgs));

                    // The callback comes from the arguments the item was subscribed with; items
                    // subscribed without one raise only the event.
                    var callback = itemChangedEventArgs.Arguments.Callback;
                    if (callback != null)
                        callback(this, itemChangedEventArgs);
                }
            }
        }
    }

    #endregion

    #region IEasyDAClient Implementation

    /// <summary>
    /// Pulls an item value from the queue of changed item values within the specified time limit.
    /// </summary>
    /// <param name="millisecondsTimeout">
    /// Nonnegative number of milliseconds representing the wait time, <see cref="BaseLib.Threading.Utilities.TimeoutUtilities.InfiniteTimeout"/> representing
    /// infinite time, or zero for immediate return.
    /// </param>
    public override EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        // This client consumes the base client's queue itself on the poll loop, so callers cannot
        // pull from it directly.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Pulls multiple item values from the queue of changed item values within the specified time limit.
    /// </summary>
    /// <param name="millisecondsTimeout">
    /// Nonnegative number of milliseconds representing the wait time, <see cref="BaseLib.Threading.Utilities.TimeoutUtilities.InfiniteTimeout"/> representing
    /// infinite time, or zero for immediate return.
    /// </param>
    public override EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
    {
        Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

        // Direct pulls are refused for the same reason as the single-item pull.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Subscribes to the specified items and returns its server handles.
    /// The <see cref="BriviNex.EasyOpc.DataAccess.OperationModel.EasyDAItemSubscriptionArguments.Callback"/> method will be called on the client's thread on any server event.
    /// </summary>
    /// <param name="itemSubscriptionArgumentsArray">An array of item subscription arguments.</param>
    /// <returns>An array of item server handles.</returns>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    public override int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
    {
        Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null, "itemSubscriptionArgumentsArray");
        Contract.Requires<ArgumentException>((itemSubscriptionArgumentsArray == null) || (Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null)),
            "Null element in itemSubscriptionArgumentsArray.");
        // When a result is returned it holds one server handle per subscription argument, in the
        // same order.
        Contract.Ensures((Contract.Result<int[]>() == null) || (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));

        // Start polling
        StartPolling();

        // Call the base method
        int[] serverHandleArray = base.SubscribeMultipleItems(itemSubscriptionArgumentsArray);

        return serverHandleArray;
    }

    #endregion

    #region IEasyDAClientDequeuing Implementation

    /// <summary>
    /// Gets or sets the length of the client-specific queue.
    /// </summary>
    public int ItemChangedQueueCapacityRequest
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() > 0);

            return this._itemChangedQueueCapacityRequest;
        }
        set
        {
            // Zero and negative capacities are rejected.
            Contract.Requires<ArgumentOutOfRangeException>(value > 0);

            this._itemChangedQueueCapacityRequest = value;
        }
    }

    /// <summary>
    /// Gets or sets the timeout used in polling for item changes.
    /// </summary>
    public int ItemChangedQueuePollingTimeout
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() > 0);

            return this._itemChangedQueuePollingTimeout;
        }
        set
        {
            // Zero is rejected here although pull methods accept it for immediate return; a zero
            // timeout would turn the poll loop into a busy spin.
            Contract.Requires<ArgumentOutOfRangeException>(value > 0);

            this._itemChangedQueuePollingTimeout = value;
        }
    }

    #endregion

    #region Component/Temporal Overrides

    /// <summary>
    /// Release the unmanaged resources used by this component, and optionally releases the managed resources.
    /// Override this method to add cleanup code.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Set before base disposal so the running poll loop exits after its current pull returns,
        // which can take up to the polling timeout.
        this._disposed = true;
        base.Dispose(disposing);
    }

    #endregion

    #region IServiceProvider Overrides

    /// <summary>
    /// Returns an implementation of the specified service type for this object.
    /// </summary>
    protected override object GetService(Type serviceType)
    {
        Contract.Requires<ArgumentNullException>(serviceType != null, "serviceType");

        // Lets callers discover the dequeuing settings through the service lookup.
        if (serviceType == typeof(IEasyDAClientDequeuing))
        {
            return this;
        }

        return base.GetService(serviceType);
    }

    #endregion

    #region Default Values

    /// <summary>
    /// Default value for the <see cref="IEasyDAClientDequeuing.ItemChangedQueueCapacityRequest">ItemChangedQueueCapacityRequest</see> property.
    /// </summary>
    public const int DefaultItemChangedQueueCapacityRequest = 1000;
    /// <summary>
    /// Default value for the <see cref="IEasyDAClientDequeuing.ItemChangedQueuePollingTimeout">ItemChangedPollingTimeout</see> property.
    /// </summary>
    public const int DefaultItemChangedQueuePollingTimeout = 2000;

    #endregion

    #region Implementation Helpers

    /// <summary>
    /// Reports the specified <see cref="BaseLib.FailureEventArgs.Exception">Exception</see> to subscribers of the
    /// <see cref="IEasyDAClientEnqueuing.EventingError">EventingError</see> event.
    /// </summary>
    /// <param name="exception">Object representing the error.</param>
    private void EventingError([NotNull] Exception exception)
    {
        Contract.Requires<ArgumentNullException>(exception != null, "exception");

        InvokeEventingFailure(new BaseLib.FailureEventArgs(exception));
    }

    /// <summary>
    /// Start the polling loop using multithreading.
    /// </summary>
    private void StartPolling()
    {
        // Enqueue with the base client
        IEasyDAClientEnqueuing enqueuingInterface = this.BaseClient.GetService<IEasyDAClientEnqueuing>();
        if (enqueuingInterface != null)
        {
            // The requested capacity is pushed to the base client on every subscription, so a
            // change applies at the next subscribe; if the base client has no enqueuing service,
            // the request is ignored.
            enqueuingInterface.PullItemChangedQueueCapacity = this.ItemChangedQueueCapacityRequest;
        }

        // Start a new task, unless a loop is already running
        if (Interlocked.CompareExchange(ref _polling, 1, 0) == 0)
            new Action(ItemChangedPollLoop).BeginInvoke(null, null);
    }

    #endregion
}
}
