using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Identification;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;
 
namespace BriviNex.EasyOpc.DataAccess
{
////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// OPC-specific client interface giving easy access to OPC functionality using minimal amount of code.
/// </summary>
///
/// <remarks>
/// This implementation is used whenever the supported technologies are insufficient for the requested technologies.
/// </remarks>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[ComVisible(false)]
[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
public sealed class UnsupportedEasyDAClient : IEasyDAClient, IServiceProvider
{
////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>An error code that represents method invocation error.</summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
private const int ErrorCode = -1;

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>The handle offset for item subscriptions.</summary>
///
/// <remarks>
/// Arbitrarily chosen, to avoid accidental invocations with zeroes etc.
/// </remarks>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
private const int HandleOffset = unchecked((int)0xE0C00A90);

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Creates a new instance of this class.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public UnsupportedEasyDAClient()
: this(OpcTechnologies.All)
{
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Creates a new instance of this class.
/// </summary>
///
/// <param name="supportedTechnologies">
/// Value indicating which OPC technologies are requested to be supported.
/// </param>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public UnsupportedEasyDAClient(OpcTechnologies supportedTechnologies)
{
// Handles start at HandleOffset, so small values such as zero are never issued and a stray zero
// handle is reported as unknown.
this._handleManager = new HandleManager<EasyDAItemSubscriptionArguments>(HandleOffset);
// All handle-manager access goes through this one lock object.
this._serialize = new object();
// The requested technologies are stored as given, even though none of them is served.
this.SupportedTechnologies = supportedTechnologies;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Gets the inner exception for the unsupported packages.
/// </summary>
///
/// <param name="serverDescriptor">
/// OPC server descriptor.
/// </param>
///
/// <returns>
/// Exception instance.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[NotNull]
private static Exception CreateInnerException([NotNull] ServerDescriptor serverDescriptor)
{
Contract.Requires<ArgumentNullException>(serverDescriptor != null);
Contract.Ensures(Contract.Result<Exception>() != null);

// CurrentCulture is used to format the message, so the wording of the technology value may vary
// with the thread's culture.
Exception result = new NotSupportedException(
String.Format(CultureInfo.CurrentCulture,
"The requested OPC Data Access technology '{0}' is not supported. Check the scheme \"{1}\" in server URL string \"{2}\".",
serverDescriptor.Technology, serverDescriptor.Scheme, serverDescriptor.UrlString));

return result;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Gets the inner exception for the unsupported packages.
/// </summary>
///
/// <param name="location">
/// Name or address of the server machine.
/// </param>
/// <param name="technologies">
/// The OPC technologies to be browsed.
/// </param>
///
/// <returns>
/// Exception instance.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[NotNull]
private static Exception CreateInnerException([NotNull] string location, OpcTechnologies technologies)
{
Contract.Requires<ArgumentNullException>(location != null);
Contract.Ensures(Contract.Result<Exception>() != null);

// The technologies value appears in the message as its formatted enum value.
Exception result = new NotSupportedException(
String.Format(CultureInfo.CurrentCulture,
"The location \"{0}\" does not support the requested OPC Data Access technologies '{1}'.",
location, technologies));

return result;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Creates an OPC exception for the unsupported packages.
/// </summary>
///
/// <param name="serverDescriptor">
/// OPC server descriptor.
/// </param>
///
/// <returns>
/// Exception instance.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[NotNull]
private static OpcException CreateOpcException([NotNull] ServerDescriptor serverDescriptor)
{
Contract.Requires<ArgumentNullException>(serverDescriptor != null);
Contract.Ensures(Contract.Result<OpcException>() != null);

// This wraps the per-descriptor error in an OpcException that carries ErrorCode, the same code the
// per-item results use.
OpcException result = OpcException.Create(ErrorCode, CreateInnerException(serverDescriptor));

return result;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Creates an OPC exception for the unsupported packages.
/// </summary>
///
/// <param name="location">
/// Name or address of the server machine.
/// </param>
/// <param name="technologies">
/// The OPC technologies to be browsed.
/// </param>
///
/// <returns>
/// Exception instance.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[NotNull]
private static OpcException CreateOpcException([NotNull] string location, OpcTechnologies technologies)
{
Contract.Requires<ArgumentNullException>(location != null);
Contract.Ensures(Contract.Result<OpcException>() != null);

// This wraps the location error in an OpcException that carries ErrorCode.
OpcException result = OpcException.Create(ErrorCode, CreateInnerException(location, technologies));

return result;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Gets the object that provides customized service from the <see cref="T:System.IServiceProvider"/>
/// implementation.
/// </summary>
///
/// <param name="serviceType">
/// The service needed from the <see cref="T:System.IServiceProvider"/> implementation.
/// </param>
///
/// <returns>
/// <see cref="object"/> instance of the service type if known; otherwise null.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[CanBeNull]
object IServiceProvider.GetService([NotNull] Type serviceType)
{
NoContract.RequiresNotNull(serviceType, "serviceType");
 
// Only IEasyDAClient is served as a service; every other requested type yields null.
if (serviceType == typeof(IEasyDAClient))
return this;
 
return null;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Gets the ranges of handle values that the client uses for independent method invocation.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public IEnumerable<Int32Range> HandleRanges
{
get
{
Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);
// One range is reported, from HandleOffset up to HandleOffset plus 0x0FFFFFFF, which gives
// 0x10000000 possible values. The offset is negative as an int, and adding 0x0FFFFFFF keeps it
// negative, so this constant sum does not overflow.
IEnumerable<Int32Range> result = new[]
{
Int32Range.Create(HandleOffset, (HandleOffset + 0x0FFFFFFF)),
};
return result;
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Gets the OPC technologies that the <see cref="IEasyDAClient"/> supports.
/// </summary>
///
/// <remarks>
/// This implementation does not actually support any technology.
/// </remarks>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public OpcTechnologies SupportedTechnologies { get; private set; }

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Determines whether the client knows about specified item subscription handle.
/// </summary>
///
/// <param name="handle">
/// The handle for an item subscription.
/// </param>
///
/// <returns>
/// true if the client knows about such a handle; otherwise false.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public bool IsKnownItemSubscriptionHandle(int handle)
{
// Handle queries take the same lock as allocation and release, so a check never sees a
// half-finished subscribe or unsubscribe.
lock (this._serialize)
{
return this._handleManager.IsKnownHandle(handle);
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Reads the values of the specified OPC data access items.
/// </summary>
///
/// <param name="argumentsArray">
/// Arguments for each of the calls.
/// </param>
///
/// <returns>
/// Array of <see cref="DAVtqResult"/> objects containing read results.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
{
Contract.Requires<ArgumentNullException>(argumentsArray != null);
Contract.Requires<ArgumentException>(
argumentsArray == null || Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
// The result has exactly one entry per argument and none of them is null; an empty input gives an
// empty result.
Contract.Ensures((Contract.Result<DAVtqResult[]>() == null) || (Contract.Result<DAVtqResult[]>().Length == argumentsArray.Length));
Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));
 
int length = argumentsArray.Length;
DAVtqResult[] results = new DAVtqResult[length];
for (int index = 0; index < length; index++)
{
DAReadItemArguments arguments = argumentsArray[index];
Contract.Assume(arguments != null, "arguments != null");
// Each read fails individually. The result keeps the caller's State and an error built from that
// item's own server descriptor, so results line up one-to-one with the inputs.
results[index] = new DAVtqResult(arguments.State, CreateInnerException(arguments.ServerDescriptor), ErrorCode);
}
 
return results;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Reads the values of the specified OPC data access items, without quality and timestamp.
/// </summary>
///
/// <param name="argumentsArray">
/// Arguments for each of the calls.
/// </param>
///
/// <returns>
/// Array of <see cref="ValueResult"/> objects containing read results.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
{
Contract.Requires<ArgumentNullException>(argumentsArray != null);
Contract.Requires<ArgumentException>(
argumentsArray == null || Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
Contract.Ensures((Contract.Result<ValueResult[]>() == null) || (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));
 
int length = argumentsArray.Length;
ValueResult[] results = new ValueResult[length];
for (int index = 0; index < length; index++)
{
DAReadItemArguments arguments = argumentsArray[index];
Contract.Assume(arguments != null, "arguments != null");
// This follows the same per-item failure pattern as ReadMultipleItems, with the value-only result
// type.
results[index] = new ValueResult(arguments.State, CreateInnerException(arguments.ServerDescriptor), ErrorCode);
}
 
return results;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Reads the values of the specified OPC data access properties.
/// </summary>
///
/// <param name="argumentsArray">
/// Arguments for each of the calls.
/// </param>
///
/// <returns>
/// Array of <see cref="ValueResult"/> objects containing read results.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
{
Contract.Requires<ArgumentNullException>(argumentsArray != null);
Contract.Requires<ArgumentException>(
argumentsArray == null || Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
Contract.Ensures((Contract.Result<ValueResult[]>() == null) || (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));
 
int length = argumentsArray.Length;
ValueResult[] results = new ValueResult[length];
for (int index = 0; index < length; index++)
{
DAPropertyArguments arguments = argumentsArray[index];
Contract.Assume(arguments != null, "arguments != null");
// Property reads fail per item in the same way, and each result keeps that item's State.
results[index] = new ValueResult(arguments.State, CreateInnerException(arguments.ServerDescriptor), ErrorCode);
}
 
return results;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Writes the values of the specified OPC data access items, including quality and timestamp.
/// </summary>
///
/// <param name="argumentsArray">
/// Arguments for each of the calls.
/// </param>
///
/// <returns>
/// Array of <see cref="OperationResult"/> objects containing write results.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
{
Contract.Requires<ArgumentNullException>(argumentsArray != null);
Contract.Requires<ArgumentException>(
argumentsArray == null || Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
Contract.Ensures((Contract.Result<OperationResult[]>() == null) || (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));
 
int length = argumentsArray.Length;
OperationResult[] results = new OperationResult[length];
for (int index = 0; index < length; index++)
{
DAItemVtqArguments arguments = argumentsArray[index];
Contract.Assume(arguments != null, "arguments != null");
// Writes fail per item and never reach a server; the caller's State is carried back in each
// result.
results[index] = new OperationResult(arguments.State, CreateInnerException(arguments.ServerDescriptor), ErrorCode);
}
 
return results;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Writes the values of the specified OPC data access items, without quality and timestamp.
/// </summary>
///
/// <param name="argumentsArray">
/// Arguments for each of the calls.
/// </param>
///
/// <returns>
/// Array of <see cref="OperationResult"/> objects containing write results.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
{
Contract.Requires<ArgumentNullException>(argumentsArray != null);
Contract.Requires<ArgumentException>(
argumentsArray == null || Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
Contract.Ensures((Contract.Result<OperationResult[]>() == null) || (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));
 
int length = argumentsArray.Length;
OperationResult[] results = new OperationResult[length];
for (int index = 0; index < length; index++)
{
DAItemValueArguments arguments = argumentsArray[index];
Contract.Assume(arguments != null, "arguments != null");
// Value-only writes fail per item in the same way as WriteMultipleItems.
results[index] = new OperationResult(arguments.State, CreateInnerException(arguments.ServerDescriptor), ErrorCode);
}
 
return results;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Browses the available OPC servers with the specified technology.
/// </summary>
///
/// <param name="location">
/// Name or address of the server machine. The machine must have OPC Core Components (2.0a or higher) installed.
/// </param>
/// <param name="technologies">
/// The OPC technologies to be browsed.
/// </param>
///
/// <returns>
/// <see cref="ServerElementCollection"/> instance containing elements for available OPC servers.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
{
Contract.Requires<ArgumentNullException>(location != null);
Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(), element => element != null));
 
// Asking for no technologies is answered with an empty collection rather than an error; any other
// request throws.
if (technologies == OpcTechnologies.None)
return ServerElementCollection.Empty;
 
// The browse failure is thrown as an OpcException carrying ErrorCode, with a NotSupportedException
// as its inner exception.
throw CreateOpcException(location, technologies);
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Browses nodes.
/// </summary>
///
/// <param name="serverDescriptor">
/// OPC server descriptor.
/// </param>
/// <param name="parentNodeDescriptor">
/// OPC node descriptor identifying the parent node, or NULL.
/// </param>
/// <param name="browseParameters">
/// The browse parameters.
/// </param>
///
/// <returns>
/// Collection of child nodes.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor, DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)
{
Contract.Requires<ArgumentNullException>(serverDescriptor != null);
Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null);
Contract.Requires<ArgumentNullException>(browseParameters != null);
 
// Node browsing always throws. The message names the technology, scheme and URL string taken from
// the descriptor.
throw CreateOpcException(serverDescriptor);
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Browses access paths for a given OPC node.
/// </summary>
///
/// <param name="serverDescriptor">
/// OPC server descriptor.
/// </param>
/// <param name="nodeDescriptor">
/// OPC node descriptor identifying the parent node, or NULL.
/// </param>
///
/// <returns>
/// Collection of child nodes.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
{
Contract.Requires<ArgumentNullException>(serverDescriptor != null);
Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
 
// Access-path browsing always throws the same kind of error as BrowseNodes.
throw CreateOpcException(serverDescriptor);
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Browses properties.
/// </summary>
///
/// <param name="serverDescriptor">
/// OPC server descriptor.
/// </param>
/// <param name="nodeDescriptor">
/// OPC node descriptor identifying the node, or NULL.
/// </param>
///
/// <returns>
/// Collection of properties.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
{
Contract.Requires<ArgumentNullException>(serverDescriptor != null);
Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
 
// Property browsing always throws the same kind of error as BrowseNodes.
throw CreateOpcException(serverDescriptor);
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Subscribes multiple OPC data access items.
/// </summary>
///
/// <param name="itemSubscriptionArgumentsArray">
/// Arguments for each of the calls.
/// </param>
///
/// <returns>
/// Array of item subscription handles.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public int[] SubscribeMultipleItems(EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
{
Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null);
// A null element is rejected before any handle is allocated, so a bad input never leaves partial
// subscriptions behind.
Contract.Requires<ArgumentException>(itemSubscriptionArgumentsArray == null || Contract.ForAll(itemSubscriptionArgumentsArray, elem => elem != null), "Null element in itemSubscriptionArgumentsArray.");
Contract.Ensures((Contract.Result<int[]>() == null) || (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));
Contract.Ensures(Contract.Result<int[]>() != null);
 
int length = itemSubscriptionArgumentsArray.Length;
int[] results = new int[length];
// Event arguments are built inside the lock but kept here so they can be posted once the lock is
// gone.
EasyDAItemChangedEventArgs[] eventArgsArray = new EasyDAItemChangedEventArgs[length];
 
lock (this._serialize)
{
int index = 0;
foreach (EasyDAItemSubscriptionArguments arguments in itemSubscriptionArgumentsArray)
{
Contract.Assume(arguments != null, "arguments != null");
int handle = this._handleManager.AllocateHandle(arguments);
// Each handle is stored before its event is built, so a callback that runs later can already find
// the handle known and can change or release it.
results[index] = handle;
// Fire an event with the error for each requested item subscription
Exception exception = CreateInnerException(arguments.ServerDescriptor);
// The event carries the same error and ErrorCode that reads would report, so subscribers learn at
// once that the item will never deliver data.
EasyDAItemChangedEventArgs eventArgs = new EasyDAItemChangedEventArgs(arguments)
{
Exception = exception,
ErrorCode = ErrorCode,
};
eventArgsArray[index] = eventArgs;
index++;
}
}
 
// Post the events
EasyDAItemChangedEventHandler eventHandler = this._itemChanged;
// One event is posted per requested subscription, in the order of the input array, first to the
// global ItemChanged handlers and then to that item's own callback.
foreach (EasyDAItemChangedEventArgs eventArgs in eventArgsArray)
{
Contract.Assert(eventArgs != null, "eventArgs != null");
 
// Post the global event
if (eventHandler != null)
eventHandler(this, eventArgs);
 
// Post the callback event
EasyDAItemChangedEventHandler callback = eventArgs.Arguments.Callback;
if (callback != null)
callback(this, eventArgs);
}
 
return results;
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Changes already established subscriptions.
/// </summary>
///
/// <param name="argumentsArray">
/// Arguments for each of the calls.
/// </param>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
public void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
{
Contract.Requires<ArgumentNullException>(argumentsArray != null);
Contract.Requires<ArgumentException>(argumentsArray == null || Contract.ForAll(argumentsArray, elem => elem != null), "Null element in argumentsArray.");
 
lock (this._serialize)
{
// Changing a subscription has no effect beyond validation; a handle counts as known only while it
// was allocated by SubscribeMultipleItems and not yet released.
for (int index = 0; index < argumentsArray.Length; index++)
{
Contract.Assert(argumentsArray[index] != null, "argumentsArray[i] != null");
int handle = argumentsArray[index].Handle;
// The first unknown handle throws, and its position in the input is reported in the message.
if (!this._handleManager.IsKnownHandle(handle))
throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Attempt to change an item subscription using an unknown handle {0} at index {1} in OPC Data Access client for unsupported technologies.", handle, index));
}
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Removes subscription of multiple items.
/// </summary>
///
/// <param name="handlesToUnsubscribe">
/// Handles for item subscriptions to be unsubscribed.
/// </param>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public void UnsubscribeMultipleItems(IEnumerable<int> handlesToUnsubscribe)
{
Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null);
 
lock (this._serialize)
{
// The sequence is copied once inside the lock so that the check pass and the free pass see the
// same handles even if enumerating the input is not repeatable.
int[] array = handlesToUnsubscribe.ToArray();
// All handles are checked before any is freed, so an unknown handle anywhere in the input throws
// and leaves every subscription in place.
for (int index = 0; index < array.Length; index++)
{
int handle = array[index];
if (!this._handleManager.IsKnownHandle(handle))
throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Attempt to unsubscribe an item subscription using an unknown handle {0} at index {1} in OPC Data Access client for unsupported technologies.", handle, index));
}
 
// Every handle here passed the known-handle check under the same lock, so each free is expected to
// succeed. A handle listed twice would pass the check twice but could only be freed once.
foreach (int handle in array)
{
bool freed = this._handleManager.FreeHandle(handle);
Contract.Assume(freed, "handle");
}
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Removes subscriptions of all items.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public void UnsubscribeAllItems()
{
lock (this._serialize)
{
// Every handle is released at once; afterwards all previously issued handles are reported as
// unknown.
this._handleManager.FreeAllHandles();
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Waits for a change of an OPC data access item and returns its value or only value, using a timeout.
/// This method can only be used if <see cref="ItemChangedSink"/> property has the value of
/// <see cref="ComSinkMechanism.PullMechanism"/>.
/// </summary>
///
/// <param name="millisecondsTimeout">
/// The timeout in milliseconds.
/// Value of <see cref="Timeout.Infinite"/> indicates an infinite timeout.
/// </param>
///
/// <returns>
/// Information related to the event that has occurred.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout)
{
Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
// Pulling is not offered here. The timeout is validated first, so an invalid timeout fails the
// precondition before this exception is thrown.
throw new NotSupportedException();
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Waits for changes of OPC data access items and returns its values or only values, using a timeout.
/// This method can only be used if <see cref="ItemChangedSink"/> property has the value of
/// <see cref="ComSinkMechanism.PullMechanism"/>.
/// </summary>
///
/// <param name="millisecondsTimeout">
/// The timeout in milliseconds.
/// Value of <see cref="Timeout.Infinite"/> indicates an infinite timeout.
/// </param>
///
/// <returns>
/// Array of objects containing information about changes.
/// </returns>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout)
{
Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
// This has the same behaviour as PullItemChanged: validate the timeout, then throw.
throw new NotSupportedException();
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Raised when a failure in the eventing infrastructure occurs.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[Description("Raised when a failure in the eventing infrastructure occurs.")]
public event FailureEventHandler EventingFailure
{
add
{
FailureEventHandler handler1;
FailureEventHandler handler2 = this._eventingFailure;
// This is a lock-free add: a new delegate list is combined and swapped in only if the field still
// holds the list it was built from; otherwise the loop retries with the newer list.
do
{
// handler1 is the snapshot the combined delegate is built from. The exchange succeeds only if the
// field still equals it.
handler1 = handler2;
FailureEventHandler handler3 = (FailureEventHandler) Delegate.Combine(handler1, value);
handler2 = Interlocked.CompareExchange<FailureEventHandler>(ref this._eventingFailure, handler3, handler1);
}
while (handler2 != handler1);
}
// This is a lock-free remove with the same retry loop as add. Removing a handler that is not
// registered leaves the list unchanged.
remove
{
FailureEventHandler handler1;
FailureEventHandler handler2 = this._eventingFailure;
do
{
handler1 = handler2;
FailureEventHandler handler3 = (FailureEventHandler)Delegate.Remove(handler1, value);
handler2 = Interlocked.CompareExchange<FailureEventHandler>(ref this._eventingFailure, handler3, handler1);
}
while (handler2 != handler1);
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Occurs when a change in information about an OPC data access item takes place.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
public event EasyDAItemChangedEventHandler ItemChanged
{
add
{
// This uses the same compare-and-swap retry loop as EventingFailure, so subscribing never takes
// _serialize and cannot deadlock with a handler that subscribes.
EasyDAItemChangedEventHandler handler1;
EasyDAItemChangedEventHandler handler2 = this._itemChanged;
do
{
handler1 = handler2;
EasyDAItemChangedEventHandler handler3 = (EasyDAItemChangedEventHandler) Delegate.Combine(handler1, value);
handler2 = Interlocked.CompareExchange<EasyDAItemChangedEventHandler>(ref this._itemChanged, handler3, handler1);
}
while (handler2 != handler1);
}
// Removal retries until no concurrent add or remove changed the field between the read and the
// swap.
remove
{
EasyDAItemChangedEventHandler handler1;
EasyDAItemChangedEventHandler handler2 = this._itemChanged;
do
{
handler1 = handler2;
EasyDAItemChangedEventHandler handler3 = (EasyDAItemChangedEventHandler)Delegate.Remove(handler1, value);
handler2 = Interlocked.CompareExchange<EasyDAItemChangedEventHandler>(ref this._itemChanged, handler3, handler1);
}
while (handler2 != handler1);
}
}

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
///  Event handler for the <see cref="IEasyDAClient.EventingFailure">IEasyDAClient.EventingFailure</see>;
///  is null if no listeners are registered.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[field: NonSerialized]
private FailureEventHandler _eventingFailure;

////////////////////////////////////////////////////////////////////////////////////////////////////
/// <summary>
///  Event handler for the ItemChanged event; is null if no listeners are registered.
/// </summary>
////////////////////////////////////////////////////////////////////////////////////////////////////
 
[field: NonSerialized]
private EasyDAItemChangedEventHandler _itemChanged;
 
[NotNull]
private readonly HandleManager<EasyDAItemSubscriptionArguments> _handleManager;
 
[NotNull]
private readonly object _serialize;
[ContractInvariantMethod]
protected void ObjectInvariant()
{
// The handle manager and the lock object are set in the constructor and never replaced.
Contract.Invariant(_handleManager != null);
Contract.Invariant(_serialize != null);
}

}

}
