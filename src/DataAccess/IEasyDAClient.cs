using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.ServiceModel;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{

#region Interface IEasyDAClient

/// <summary>
/// Allows simple access to OPC Data Access servers.
/// </summary>
[ServiceContract(Namespace="http://schemas.datacontract.org/2004/07/BriviNex.EasyOpc.DataAccess", SessionMode=SessionMode.Required)]
[ComVisible(false)]
[DeliveryRequirements(RequireOrderedDelivery=true)]
[Description("Allows simple access to OPC Data Access servers.")]
[InterfaceCompositor(typeof(EasyDAClientCompositor))]
public interface IEasyDAClient: IServiceProvider
{
	#region Properties

    /// <summary>
    /// Gets the handle ranges allocated by this client.
    /// </summary>
    [Description("Infrastructure. Gets the handle ranges allocated by this client.")]
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
    IEnumerable<Int32Range> HandleRanges { [OperationContract] get; }

    /// <summary>
    /// Gets the OPC technologies supported.
    /// </summary>
    [Description("Gets the OPC technologies supported.")]
    OpcTechnologies SupportedTechnologies { [OperationContract] get; }

	#endregion

	#region Methods

    /// <summary>
    /// Determines whether the given item subscription handle is known to this client.
    /// </summary>
    [OperationContract]
    [Description("Determines whether the given item subscription handle is known to this client.")]
    bool IsKnownItemSubscriptionHandle(int handle);

    /// <summary>
    /// Reads multiple named items, using array of argument objects as an input.
    /// </summary>
    [OperationContract]
    [Description("Reads multiple named items, using array of argument objects as an input.")]
    [NotNull]
    DAVtqResult[] ReadMultipleItems(
        [NotNull] DAReadItemArguments[] argumentsArray);

    /// <summary>
    /// Reads multiple named item values from a single OPC server, using array of argument objects as an input.
    /// </summary>
    [OperationContract]
    [Description("Reads multiple named item values from a single OPC server, using array of argument objects as an input.")]
    [NotNull]
    ValueResult[] ReadMultipleItemValues(
        [NotNull] DAReadItemArguments[] argumentsArray);

    /// <summary>
    /// Gets values of multiple OPC properties, specifying an array of property arguments objects.
    /// </summary>
    [OperationContract]
    [Description("Gets values of multiple OPC properties, specifying an array of property arguments objects.")]
    [NotNull]
    ValueResult[] GetMultiplePropertyValues(
        [NotNull] DAPropertyArguments[] argumentsArray);

    /// <summary>
    /// Writes named items into an OPC server or OPC servers. Values, qualities and timestamps are written.
    /// </summary>
    [OperationContract]
    [Description("Writes named items into an OPC server or OPC servers. Values, qualities and timestamps are written.")]
    [NotNull]
	OperationResult[] WriteMultipleItems(
        [NotNull] DAItemVtqArguments[] argumentsArray);

    /// <summary>
    /// Writes values into named items in an  OPC server or OPC servers. Only the item values are written (qualities and timestamp are not
    /// written).
    /// </summary>
    [OperationContract]
    [Description("Writes values into named items in an OPC server or OPC servers. Only the item values are written (qualities and timestamp are not written).")]
    [NotNull]
	OperationResult[] WriteMultipleItemValues(
        [NotNull] DAItemValueArguments[] argumentsArray);

    /// <summary>
    /// Browses the specified computer and returns information about OPC (Data Access) servers found.
    /// </summary>
    [OperationContract]
    [Description("Browses the specified computer and returns information about OPC (Data Access) servers found.")]
    [NotNull]
    ServerElementCollection BrowseServers(
        [NotNull] string location, OpcTechnologies technologies);

    /// <summary>
    /// Browse for child nodes. Specify server descriptor, parent item ID, and node filter.
    /// </summary>
    [OperationContract]
    [Description("Browse for child nodes. Specify server descriptor, parent item ID, and node filter.")]
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    DANodeElementCollection BrowseNodes(
        [NotNull] ServerDescriptor serverDescriptor,
        [NotNull] DANodeDescriptor parentNodeDescriptor,
        [NotNull] DABrowseParameters browseParameters);

    /// <summary>
    /// Browse for access paths. Specify server descriptor, and node descriptor.
    /// </summary>
    [OperationContract]
    [Description("Browse for access paths. Specify server descriptor, and node descriptor.")]
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    string[] BrowseAccessPaths(
        [NotNull] ServerDescriptor serverDescriptor,
        [NotNull] DANodeDescriptor nodeDescriptor);

    /// <summary>
    /// Browse for available item properties. Specify server descriptor, and node descriptor.
    /// </summary>
    [OperationContract]
    [Description("Browse for available item properties. Specify server descriptor, and node descriptor.")]
    [NotNull]
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    DAPropertyElementCollection BrowseProperties(
        [NotNull] ServerDescriptor serverDescriptor,
        [NotNull] DANodeDescriptor nodeDescriptor);

    /// <summary>
    /// Subscribe to changes of multiple OPC items.
    /// </summary>
    [OperationContract]
    [Description("Subscribe to changes of multiple OPC items. The ItemChanged event will be generated for each " +
                 "significant item change. Callback methods will be invoked if they are specified in the " +
                 "argument objects.")]
    [NotNull]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ItemChanged")]
    int[] SubscribeMultipleItems(
        [NotNull] EasyDAItemSubscriptionArguments[] itemSubscriptionArgumentsArray);

    /// <summary>
    /// Changes parameters of subscriptions to multiple OPC items.
    /// </summary>
    [OperationContract]
    [Description("Changes parameters of subscriptions to multiple OPC items.")]
    // ReSharper disable once CA1011
    void ChangeMultipleItemSubscriptions([NotNull] DAHandleGroupArguments[] argumentsArray);

    /// <summary>
    /// Unsubscribe from changes of multiple OPC items, specifying an enumerable of integer handles.
    /// </summary>
    [OperationContract]
    [Description("Unsubscribe from changes of multiple OPC items, specifying an enumerable of integer handles.")]
    void UnsubscribeMultipleItems([NotNull] IEnumerable<Int32> handlesToUnsubscribe);

    /// <summary>
    /// Unsubscribe from changes to all OPC items.
    /// </summary>
    [OperationContract]
    [Description("Unsubscribe from changes to all OPC items.")]
    void UnsubscribeAllItems();

    /// <summary>
    /// Attempts to pull an OPC item change subscribed to by the SubscribeMultipleItems or SubscribeItem method.
    /// </summary>
    [OperationContract]
    [Description("Attempts to pull an OPC item change subscribed to by the SubscribeMultipleItems or SubscribeItem method.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeMultipleItems")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeItem")]
    [CanBeNull]
    EasyDAItemChangedEventArgs PullItemChanged(int millisecondsTimeout);

    /// <summary>
    /// Attempts to pull multiple OPC item changes subscribed to by the SubscribeMultipleItems or SubscribeItem method.
    /// </summary>
    [OperationContract]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Description("Attempts to pull multiple OPC item changes subscribed to by the SubscribeMultipleItems or SubscribeItem method.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeMultipleItems")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeItem")]
    [CanBeNull]
    EasyDAItemChangedEventArgs[] PullMultipleItemChanges(int millisecondsTimeout);

	#endregion

	#region Events
    /// <summary>
    /// Raised when a failure in the eventing infrastructure occurs.
    /// </summary>
    [Description("Raised when a failure in the eventing infrastructure occurs.")]
    event FailureEventHandler EventingFailure;

    /// <summary>
    /// Raised for every significant change in an OPC item subscribed to by the SubscribeItem method.
    /// </summary>
    [Description("Raised for every significant change in an OPC item subscribed to by the SubscribeItem method.")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeItem")]
    event EasyDAItemChangedEventHandler ItemChanged;
	#endregion
}
#endregion

}
