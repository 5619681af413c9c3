using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess;

/// <summary>
/// Implementation of interface <see cref="BriviNex.EasyOpc.DataAccess.IEasyDAClient"/> that delegates to a client
/// composed from the available service providers.
/// </summary>
[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, " +
	"Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
[CLSCompliant(true)]
[ComVisible(false)]
public class CompositeEasyDAClient : CompositeServiceProvider, IEasyDAClient
{
	/// <summary>
	/// Returns the object that provides support for the given service, composed from other available service providers.
	/// </summary>
	/// <param name="serviceType">The type of the service object being requested.</param>
	/// <returns>
	/// An object that implements the <paramref name="serviceType"/> service or null reference
	/// if no service that supports the specified service type is available.
	/// </returns>
	public override object GetService(Type serviceType)
	{
		// A null type is rejected before any comparison, so neither this class nor the base is
		// asked about a null service.
		BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(serviceType, nameof(serviceType));

		// See whether this object supports the interface (has it installed as a provider).
		if (serviceType == typeof(IEasyDAClient))
			return this;

		// Any other service type is resolved from the installed providers by the base class.
		return base.GetService(serviceType);
	}

	/// <summary>
	/// Gets the ranges of handles used by this client.
	/// </summary>
	public IEnumerable<Int32Range> HandleRanges
	{
		get {
			// Callers may enumerate the result without a null check; the composed client must
			// honour this.
			Contract.Ensures(Contract.Result<IEnumerable<Int32Range>>() != null);
			return _client.HandleRanges;
		}
	}

	/// <summary>
	/// Gets the set of OPC technologies supported by this OPC client.
	/// </summary>
	public OpcTechnologies SupportedTechnologies
	{
		get { return _client.SupportedTechnologies; }
	}

	/// <summary>
	/// Determines whether the specified handle identifies a known item subscription.
	/// </summary>
	/// <param name="handle">The handle being tested.</param>
	/// <returns>
	/// A <see langword="Boolean"/> value indicating whether the handle is assigned to an item subscription,
	/// and is thus "known".
	/// </returns>
	public bool IsKnownItemSubscriptionHandle(Int32 handle)
	{
		return _client.IsKnownItemSubscriptionHandle(handle);
	}

	/// <summary>
	/// Reads current item values.
	/// </summary>
	/// <param name="argumentsArray">An array containing the arguments of the operation.</param>
	/// <returns>
	/// The results of the operation; one element for each <seealso cref="DAReadItemArguments"/>
	/// object in <paramref name="argumentsArray"/>.
	/// </returns>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
	{
		// Nulls are rejected both for the array and for any element. The second condition
		// tolerates a null array only so that evaluating it cannot throw before the first
		// condition reports ArgumentNullException.
		Contract.Requires<ArgumentNullException>(argumentsArray != null);
		Contract.Requires<ArgumentException>((argumentsArray == null) ||
			Contract.ForAll(argumentsArray, elem => (elem != null)), "Null element in argumentsArray.");
		Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
		// Results are positional: element i answers argumentsArray[i], so an empty input gives an
		// empty, non-null array.
		Contract.Ensures((Contract.Result<DAVtqResult[]>() == null) ||
			(Contract.Result<DAVtqResult[]>().Length == argumentsArray.Length));
		// Failures are reported inside a result element, never as a null element, so callers can
		// index without checks.
		Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));

		return _client.ReadMultipleItems(argumentsArray);
	}

	/// <summary>
	/// Reads current item values (VQ only).
	/// </summary>
	/// <param name="argumentsArray">An array containing the arguments of the operation.</param>
	/// <returns>
	/// The results of the operation; one element for each <seealso cref="DAReadItemArguments"/>
	/// object in <paramref name="argumentsArray"/>.
	/// </returns>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
	{
		Contract.Requires<ArgumentNullException>(argumentsArray != null);
		Contract.Requires<ArgumentException>((argumentsArray == null) ||
			Contract.ForAll(argumentsArray, elem => (elem != null)), "Null element in argumentsArray.");
		Contract.Ensures(Contract.Result<ValueResult[]>() != null);
		// Results line up one-to-one with the arguments, as in ReadMultipleItems.
		Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
			(Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
		Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

		return _client.ReadMultipleItemValues(argumentsArray);
	}

	/// <summary>
	/// Gets values of item properties.
	/// </summary>
	/// <param name="argumentsArray">An array containing the arguments of the operation.</param>
	/// <returns>
	/// An array of <see cref="ValueResult"/> objects, each containing either the property value or an error
	/// that was encountered. Number of elements in the array is the same as number of elements in
	/// <paramref name="argumentsArray"/>.
	/// </returns>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
	{
		Contract.Requires<ArgumentNullException>(argumentsArray != null);
		Contract.Requires<ArgumentException>((argumentsArray == null) ||
			Contract.ForAll(argumentsArray, elem => (elem != null)), "Null element in argumentsArray.");
		Contract.Ensures(Contract.Result<ValueResult[]>() != null);
		// Each property request gets exactly one value or error, at the same index.
		Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
			(Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
		Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

		return _client.GetMultiplePropertyValues(argumentsArray);
	}

	/// <summary>
	/// Writes item values, together with their timestamps and qualities.
	/// </summary>
	/// <param name="argumentsArray">An array containing the arguments of the operation.</param>
	/// <returns>
	/// The results of the operation; one element for each <seealso cref="DAItemVtqArguments"/>
	/// object in <paramref name="argumentsArray"/>.
	/// </returns>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
	{
		Contract.Requires<ArgumentNullException>(argumentsArray != null);
		Contract.Requires<ArgumentException>((argumentsArray == null) ||
			Contract.ForAll(argumentsArray, elem => (elem != null)), "Null element in argumentsArray.");
		Contract.Ensures(Contract.Result<OperationResult[]>() != null);
		// One result per written item, at the same index; a failed write shows up in its element.
		Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
			(Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
		Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));

		return _client.WriteMultipleItems(argumentsArray);
	}

	/// <summary>
	/// Writes item values.
	/// </summary>
	/// <param name="argumentsArray">An array containing the arguments of the operation.</param>
	/// <returns>
	/// The results of the operation; one element for each <seealso cref="DAItemValueArguments"/>
	/// object in <paramref name="argumentsArray"/>.
	/// </returns>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
	{
		Contract.Requires<ArgumentNullException>(argumentsArray != null);
		Contract.Requires<ArgumentException>((argumentsArray == null) ||
			Contract.ForAll(argumentsArray, elem => (elem != null)), "Null element in argumentsArray.");
		Contract.Ensures(Contract.Result<OperationResult[]>() != null);
		// Same one-to-one, non-null result rule as WriteMultipleItems.
		Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
			(Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
		Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));

		return _client.WriteMultipleItemValues(argumentsArray);
	}

	/// <summary>
	/// Returns a collection of <see cref="ServerElement">ServerElement</see> objects,
	/// each element representing an OPC server.
	/// </summary>
	/// <param name="location">
	/// Location of the OPC server(s) to browse. Usually, this means
	/// <see cref="String.Empty">String.Empty</see> (local machine) or
	/// a machine name of an OPC server (such as <c>"LocalHost"</c>). Must not be null.
	/// </param>
	/// <param name="technologies">Set of technologies to handle.</param>
	/// <returns>Collection of server elements.</returns>
	public ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
	{
		// An empty location is allowed here; only null is rejected.
		Contract.Requires<ArgumentNullException>(location != null);
		Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
		// The collection and all its elements are non-null, even when no server is found.
		Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(), element => element != null));

		return _client.BrowseServers(location, technologies);
	}

	/// <summary>
	/// Returns a collection of <see cref="BriviNex.EasyOpc.DataAccess.AddressSpace.DANodeElement">DANodeElement</see> objects,
	/// each element representing a child node under given parent node.
	/// </summary>
	/// <param name="serverDescriptor">
	/// A reference to the OPC DA server in question. Must not be null.
	/// </param>
	/// <param name="parentNodeDescriptor">
	/// A reference to an existing OPC DA address space node under which to browse the nodes.
	/// Must not be null.
	/// </param>
	/// <param name="browseParameters">
	/// Further parameters of the browse operation. Must not be null.
	/// </param>
	/// <returns>Collection of node elements.</returns>
	public DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor,
		DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)
	{
		Contract.Requires<ArgumentNullException>(serverDescriptor != null);
		Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null);
		Contract.Requires<ArgumentNullException>(browseParameters != null);
		Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
		// The collection and all its elements are non-null, even when the parent has no children.
		Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

		return _client.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
	}

	/// <summary>
	/// Returns a collection of access paths corresponding to an item ID.
	/// </summary>
	/// <param name="serverDescriptor">
	/// A reference to the OPC DA server in question. Must not be null.
	/// </param>
	/// <param name="nodeDescriptor">A reference to an OPC DA address space node (element).
	/// Must not be null.
	/// </param>
	/// <returns>
	/// Collection of access paths.
	/// </returns>
	public string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
	{
		Contract.Requires<ArgumentNullException>(serverDescriptor != null);
		Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
		Contract.Ensures(Contract.Result<string[]>() != null);
		// A node without access paths gives an empty array, never null, and no element is null.
		Contract.Ensures(Contract.ForAll(Contract.Result<string[]>(), element => element != null));

		return _client.BrowseAccessPaths(serverDescriptor, nodeDescriptor);
	}

	/// <summary>
	/// Returns a collection of <see cref="BriviNex.EasyOpc.DataAccess.AddressSpace.DAPropertyElement">DAPropertyElement</see> objects,
	/// each element representing a property of given node.
	/// </summary>
	/// <param name="serverDescriptor">
	/// A reference to the OPC DA server in question. Must not be null.
	/// </param>
	/// <param name="nodeDescriptor">A reference to an OPC DA address space node (element) whose properties to browse.
	/// Must not be null.
	/// </param>
	/// <returns>Collection of property elements.</returns>
	public DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor,
		DANodeDescriptor nodeDescriptor)
	{
		Contract.Requires<ArgumentNullException>(serverDescriptor != null);
		Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
		Contract.Ensures(Contract.Result<DAPropertyElementCollection>() != null);
		// The collection and all its elements are non-null, even when the node has no properties.
		Contract.Ensures(Contract.ForAll(Contract.Result<DAPropertyElementCollection>(), element => element != null));

		return _client.BrowseProperties(serverDescriptor, nodeDescriptor);
	}

	/// <summary>
	/// Establishes item subscriptions (i.e. subscribes each specified item for change events).
	/// </summary>
	/// <param name="itemSubscriptionArgumentsArray">An array of subscription arguments.</param>
	/// <returns>
	/// An array of handles, each element corresponding to an item subscription specified in
	/// <paramref name="itemSubscriptionArgumentsArray"/>. Each handle is to be used
	/// in subsequent operations on the corresponding subscription or subscribed item.
	/// </returns>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public Int32[] SubscribeMultipleItems(
		EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray)
	{
		Contract.Requires<ArgumentNullException>(itemSubscriptionArgumentsArray != null);
		Contract.Requires<ArgumentException>((itemSubscriptionArgumentsArray == null) ||
			Contract.ForAll(itemSubscriptionArgumentsArray, elem => (elem != null)),
			"Null element in itemSubscriptionArgumentsArray.");
		// Handles are positional: handle i belongs to itemSubscriptionArgumentsArray[i], and is
		// later used with ChangeMultipleItemSubscriptions or UnsubscribeMultipleItems.
		Contract.Ensures((Contract.Result<int[]>() == null) || (Contract.Result<int[]>().Length == itemSubscriptionArgumentsArray.Length));
		Contract.Ensures(Contract.Result<int[]>() != null);

		return _client.SubscribeMultipleItems(itemSubscriptionArgumentsArray);
	}

	/// <summary>
	/// Changes grouped item subscription settings.
	/// </summary>
	/// <param name="argumentsArray">An array containing the arguments of the operation.</param>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public void ChangeMultipleItemSubscriptions(DAHandleGroupArguments[] argumentsArray)
	{
		Contract.Requires<ArgumentNullException>(argumentsArray != null);
		// Null elements are rejected, as in the read and write methods.
		Contract.Requires<ArgumentException>((argumentsArray == null) ||
			Contract.ForAll(argumentsArray, elem => (elem != null)), "Null element in argumentsArray.");

		_client.ChangeMultipleItemSubscriptions(argumentsArray);
	}

	/// <summary>
	/// Removes the specified item subscriptions.
	/// </summary>
	/// <param name="handlesToUnsubscribe">
	/// A collection of handles, identifying the item subscriptions to be removed.
	/// </param>
	[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
	public void UnsubscribeMultipleItems(IEnumerable<Int32> handlesToUnsubscribe)
	{
		// Only the sequence itself is checked; unknown or duplicate handles are left to the
		// composed client.
		Contract.Requires<ArgumentNullException>(handlesToUnsubscribe != null);

		_client.UnsubscribeMultipleItems(handlesToUnsubscribe);
	}

	/// <summary>
	/// Removes all item subscriptions.
	/// </summary>
	public void UnsubscribeAllItems()
	{
		_client.UnsubscribeAllItems();
	}

	/// <summary>
	/// Pulls a single item change event.
	/// </summary>
	/// <param name="millisecondsTimeout">
	/// The number of milliseconds to wait before the method returns if no exact information is available yet.
	/// Pass 0 (zero) to indicate that this method is not to block at all in such case. Pass
	/// <see cref="System.Threading.Timeout.Infinite">Timeout.Infinite</see> (-1) to wait indefinitely.
	/// </param>
	/// <returns>
	/// A <see cref="BriviNex.EasyOpc.DataAccess.OperationModel.EasyDAItemChangedEventArgs"/> object identifying the item change event;
	/// or null if the the timeout expires without any event occurring.
	/// </returns>
	/// <exception cref="ArgumentException">Parameter <paramref name="millisecondsTimeout"/> is not a valid timeout value.</exception>
	public EasyDAItemChangedEventArgs PullItemChanged(Int32 millisecondsTimeout)
	{
		// Accepted timeouts are 0 (return at once), Timeout.Infinite (-1), or a positive count of
		// milliseconds, as the parameter documentation describes; anything else throws
		// ArgumentException.
		Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));

		return _client.PullItemChanged(millisecondsTimeout);
	}

	/// <summary>
	/// Pulls an array of <see cref="EasyDAItemChangedEventArgs"/> objects with all pending item changes.
	/// </summary>
	/// <param name="millisecondsTimeout">
	/// The number of milliseconds to wait before the method returns if no exact information is available yet.
	/// Pass 0 (zero) to indicate that this method is not to block at all in such case. Pass
	/// <see cref="System.Threading.Timeout.Infinite">Timeout.Infinite</see> (-1) to wait indefinitely.
	/// </param>
	/// <returns>
	/// Array of <see cref="EasyDAItemChangedEventArgs"/> objects, or null.
	/// </returns>
	/// <exception cref="ArgumentException">Parameter <paramref name="millisecondsTimeout"/> is not a valid timeout value.</exception>
	public EasyDAItemChangedEventArgs[] PullMultipleItemChanges(Int32 millisecondsTimeout)
	{
		Contract.Requires<ArgumentException>(TimeoutUtilities.IsValidTimeout(millisecondsTimeout));
		// Unlike the other array results, null is allowed here; only a returned array must hold no
		// null elements.
		Contract.Ensures((Contract.Result<EasyDAItemChangedEventArgs[]>() == null) ||
			Contract.ForAll(Contract.Result<EasyDAItemChangedEventArgs[]>(), obj => (obj != null)));

		return _client.PullMultipleItemChanges(millisecondsTimeout);
	}

	/// <summary>
	/// Occurs when an OPC item indicates a change on the server.
	/// </summary>
	public event EasyDAItemChangedEventHandler ItemChanged;

	/// <summary>
	/// An event raised when an eventing-related failure has occurred.
	/// </summary>
	public event FailureEventHandler EventingFailure;

	private void ClientOnEventingFailure([NotNull] object sender, [NotNull] FailureEventArgs failureEventArgs)
	{
		Contract.Requires<ArgumentNullException>(sender != null);
		Contract.Requires<ArgumentNullException>(failureEventArgs != null);

		// Copy the delegate to a local before the null test, so that a handler removed on another
		// thread between the test and the call cannot cause a null dereference.
		var eventingFailure = EventingFailure;
		if (eventingFailure != null)
			eventingFailure(sender, failureEventArgs);
	}

	/// <summary>
	/// Callback handler for client event <see cref="ItemChanged"/>.
	/// </summary>
	/// <param name="sender">Reference to the object that raised the event.</param>
	/// <param name="itemChangedEventArgs">
	/// An argument object that contains information related to the event.</param>
	protected void ClientOnItemChanged([NotNull] object sender,
		[NotNull] EasyDAItemChangedEventArgs itemChangedEventArgs)
	{
		// The original sender is passed through unchanged, so subscribers see the composed client,
		// not this object, as the sender.
		Contract.Requires<ArgumentNullException>(sender != null);
		Contract.Requires<ArgumentNullException>(itemChangedEventArgs != null);

		// Same local copy as for EventingFailure, for the same reason: the test and the call then
		// see one delegate.
		var itemChanged = ItemChanged;
		if (itemChanged != null)
			itemChanged(sender, itemChangedEventArgs);
	}

	/// <summary>
	/// Called after <see cref="CompositeServiceProvider.ServiceProviders"/> collection was changed.
	/// </summary>
	protected override void OnServiceProvidersChanged()
	{
		// The base call must run first so that the composed services reflect the new provider
		// collection before the client is rebuilt from them.
		base.OnServiceProvidersChanged();

		// Update client
		UpdateClient();
	}

	private void UpdateClient()
	{
		// Unhook from the previous composed client first, so a replaced client can no longer raise
		// events through this object and handlers are not attached twice when the providers change
		// again.
		if (ObjectUtilities.IsNotNull(_client))
		{
			_client.EventingFailure -= ClientOnEventingFailure;
			_client.ItemChanged -= ClientOnItemChanged;
		}

		// Update client
		var client = GetComposedService<IEasyDAClient>();
		// The composed client is assumed non-null here because the class invariant requires
		// _client to be set; if composition can yield null, the subscriptions below would throw
		// instead.
		Contract.Assume(client != null);
		_client = client;
		// Each new composed client is subscribed so that its item changes and eventing failures
		// are re-raised from this object; subscribers of this object never need to re-attach when
		// the providers change.
		_client.EventingFailure += ClientOnEventingFailure;
		_client.ItemChanged += ClientOnItemChanged;
	}

	[ContractInvariantMethod]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
	protected override void ObjectInvariant()
	{
		base.ObjectInvariant();

		// Every forwarding member relies on this: _client must be set whenever a public method
		// runs.
		Contract.Invariant(_client != null);
	}

	/// <summary>
	/// The field has no initializer; it is set only through UpdateClient, which runs when the
	/// service providers change. Until that happens, every forwarding member would dereference
	/// null.
	/// </summary>
	[NotNull]
	// ReSharper disable once NotNullMemberIsNotInitialized
	private IEasyDAClient _client;
}
