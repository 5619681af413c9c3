namespace BriviNex.EasyOpc.AlarmsAndEvents
{
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;

using JetBrains.Annotations;
using BriviNex.BaseLib.Collections.ObjectModel.Extensions;

using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.OperationModel;

#endregion

    /// <summary>
    /// Methods of this class serve as extension to <see cref="IEasyAEClient"/>. Although
    /// these methods do not really implement their stated purpose (to be members of
    /// <b>IEasyAEClient</b>), because interfaces do not allow extension methods at this time,
    /// the extensions may be used with <b>EasyAEClient</b> type as well as with <b>IEasyAEClient</b>.
    /// </summary>
    [ComVisible(false)]
    public static class IEasyAEClientExtension
    {
        #region Common methods

        /// <summary>
        /// Gets the OPC servers registered on a particular computer.
        /// </summary>
        /// <param name="client">
        /// This object (see the documentation of the
        /// <see cref="IEasyAEClientExtension"/> class).
        /// </param>
        /// <param name="location">
        /// The remote node name (<i>host name</i>) on which the servers are registered.
        /// <b>Empty</b> string or <b>null</b> value can be used to designate the local computer.
        /// </param>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public ServerElementCollection BrowseServers(
            [NotNull] this IEasyAEClient client, [NotNull] string location)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (location == null)
                throw new ArgumentNullException("location");
            // Code Contracts treat the if-throw checks above as preconditions only when they come
            // before the first Contract call. New checks must therefore be added above this line.
            Contract.Ensures(Contract.Result<ServerElementCollection>() != null);

            // This uses the client's own SupportedTechnologies, so the result covers only the
            // technologies the client is configured for.
            return client.BrowseServers(location, client.SupportedTechnologies);
        }

        #endregion

        #region Condition methods

        /// <summary>
        /// Gets the condition state.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public AEConditionState GetConditionState([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor sourceDescriptor,
            [NotNull] string conditionName)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (sourceDescriptor == null)
                throw new ArgumentNullException("sourceDescriptor");
            if (conditionName == null)
                throw new ArgumentNullException("conditionName");
            Contract.Ensures(Contract.Result<AEConditionState>() != null);

            // An empty attribute array asks for the condition state without any extra attributes.
            return client.GetConditionState(serverDescriptor, sourceDescriptor, conditionName, new long[0]);
        }

        /// <summary>
        /// Gets the condition state.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public AEConditionState GetConditionState([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string qualifiedSourceName, [NotNull] string conditionName, [NotNull] long[] attributes)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (qualifiedSourceName == null)
                throw new ArgumentNullException("qualifiedSourceName");
            if (conditionName == null)
                throw new ArgumentNullException("conditionName");
            if (attributes == null)
                throw new ArgumentNullException("attributes");
            Contract.Ensures(Contract.Result<AEConditionState>() != null);

            return client.GetConditionState(new ServerDescriptor(machineName, serverClass),
                new AENodeDescriptor(qualifiedSourceName), conditionName, attributes);
        }

        /// <summary>
        /// Gets the condition state.
        /// </summary>
        [NotNull]
        static public AEConditionState GetConditionState([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string qualifiedSourceName, [NotNull] string conditionName)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (qualifiedSourceName == null)
                throw new ArgumentNullException("qualifiedSourceName");
            if (conditionName == null)
                throw new ArgumentNullException("conditionName");
            Contract.Ensures(Contract.Result<AEConditionState>() != null);

            // This defaults to an empty attribute array, the same as the descriptor overload.
            return GetConditionState(client, machineName, serverClass, qualifiedSourceName, conditionName,
                new long[0]);
        }

        /// <summary>
        /// Acknowledges a condition.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public void AcknowledgeCondition([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor sourceDescriptor,
            [NotNull] string conditionName, DateTime activeTime, long cookie,
            [NotNull] string acknowledgerId)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (sourceDescriptor == null)
                throw new ArgumentNullException("sourceDescriptor");
            if (conditionName == null)
                throw new ArgumentNullException("conditionName");
            // The activeTime is checked with AEUtilities.IsValidTime before the call. An invalid
            // time throws ArgumentException with a null message.
            if (!AEUtilities.IsValidTime(activeTime))
                throw new ArgumentException(null, "activeTime");
            if (acknowledgerId == null)
                throw new ArgumentNullException("acknowledgerId");
            // EndContractBlock marks the if-throw checks above as the method's preconditions,
            // because no other Contract call ends the block here.
            Contract.EndContractBlock();

            // The comment is passed as an empty string, not null.
            client.AcknowledgeCondition(serverDescriptor, sourceDescriptor, conditionName,
                activeTime, cookie, acknowledgerId, "");
        }

        /// <summary>
        /// Acknowledges a condition.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public void AcknowledgeCondition([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string qualifiedSourceName, [NotNull] string conditionName, DateTime activeTime,
            long cookie, [NotNull] string acknowledgerId, [NotNull] string comment)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (qualifiedSourceName == null)
                throw new ArgumentNullException("qualifiedSourceName");
            if (conditionName == null)
                throw new ArgumentNullException("conditionName");
            if (acknowledgerId == null)
                throw new ArgumentNullException("acknowledgerId");
            if (comment == null)
                throw new ArgumentNullException("comment");
            Contract.EndContractBlock();

            client.AcknowledgeCondition(new ServerDescriptor(machineName, serverClass),
                new AENodeDescriptor(qualifiedSourceName), conditionName, activeTime, cookie,
                acknowledgerId, comment);
        }

        /// <summary>
        /// Acknowledges a condition with an empty comment.
        /// </summary>
        static public void AcknowledgeCondition([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string qualifiedSourceName, [NotNull] string conditionName, DateTime activeTime,
            long cookie, [NotNull] string acknowledgerId)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (qualifiedSourceName == null)
                throw new ArgumentNullException("qualifiedSourceName");
            if (conditionName == null)
                throw new ArgumentNullException("conditionName");
            if (acknowledgerId == null)
                throw new ArgumentNullException("acknowledgerId");
            Contract.EndContractBlock();

            // The comment defaults to an empty string.
            AcknowledgeCondition(client, machineName, serverClass, qualifiedSourceName, conditionName,
                activeTime, cookie, acknowledgerId, "");
        }

        #endregion

        #region Node browsing methods

        /// <summary>
        /// Browses areas (areas only, <b>no</b> sources).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseAreas([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor parentNodeDescriptor,
            [NotNull] string vendorFilter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (parentNodeDescriptor == null)
                throw new ArgumentNullException("parentNodeDescriptor");
            if (vendorFilter == null)
                throw new ArgumentNullException("vendorFilter");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            // Browsing is restricted to areas through AEBrowseFilter.Areas. BrowseSources differs
            // only in this filter.
            return BrowseNodes(client, serverDescriptor, parentNodeDescriptor, vendorFilter, AEBrowseFilter.Areas);
        }

        /// <summary>
        /// Browses areas (areas only, <b>no</b> sources).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseAreas([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor parentNodeDescriptor)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (parentNodeDescriptor == null)
                throw new ArgumentNullException("parentNodeDescriptor");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            // An empty vendor filter is passed.
            return BrowseAreas(client, serverDescriptor, parentNodeDescriptor, "");
        }

        /// <summary>
        /// Browses areas (areas only, <b>no</b> sources).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseAreas([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseAreas(client, serverDescriptor, ""); // The root node
        }

        /// <summary>
        /// Browses areas (areas only, <b>no</b> sources).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseAreas([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] string parentQualifiedName, [NotNull] string vendorFilter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (parentQualifiedName == null)
                throw new ArgumentNullException("parentQualifiedName");
            if (vendorFilter == null)
                throw new ArgumentNullException("vendorFilter");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseAreas(client, new ServerDescriptor(machineName, serverClass),
                new AENodeDescriptor(parentQualifiedName), vendorFilter);
        }

        /// <summary>
        /// Browses areas (areas only, <b>no</b> sources).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseAreas([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, [NotNull] string parentQualifiedName)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (parentQualifiedName == null)
                throw new ArgumentNullException("parentQualifiedName");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseAreas(client, machineName, serverClass, parentQualifiedName, "");
        }

        /// <summary>
        /// Browses areas (areas only, <b>no</b> sources).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseAreas([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseAreas(client, machineName, serverClass, ""); // The root node
        }

        /// <summary>
        /// Browses nodes. Used typically to browse areas, sources, or both.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public AENodeElementCollection BrowseNodes(
            [NotNull] this IEasyAEClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] AENodeDescriptor parentNodeDescriptor,
            [NotNull] string vendorFilter, AEBrowseFilter browseFilter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (parentNodeDescriptor == null)
                throw new ArgumentNullException("parentNodeDescriptor");
            if (vendorFilter == null)
                throw new ArgumentNullException("vendorFilter");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            // The filter kind and the vendor filter are combined into one AEBrowseParameters for
            // the client call.
            return client.BrowseNodes(serverDescriptor, parentNodeDescriptor,
                new AEBrowseParameters(browseFilter, vendorFilter));
        }

        /// <summary>
        /// Browses nodes. Used typically to browse areas, sources, or both.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        static public AENodeElementCollection BrowseNodes([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, [NotNull] string parentQualifiedName,
            [NotNull] AEBrowseParameters browseParameters)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (parentQualifiedName == null)
                throw new ArgumentNullException("parentQualifiedName");
            if (browseParameters == null)
                throw new ArgumentNullException("browseParameters");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return client.BrowseNodes(new ServerDescriptor(machineName, serverClass),
                new AENodeDescriptor(parentQualifiedName), browseParameters);
        }

        /// <summary>
        /// Browses sources (sources only, <b>no</b> areas).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseSources([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor parentNodeDescriptor,
            [NotNull] string vendorFilter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (parentNodeDescriptor == null)
                throw new ArgumentNullException("parentNodeDescriptor");
            if (vendorFilter == null)
                throw new ArgumentNullException("vendorFilter");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            // Browsing is restricted to sources through AEBrowseFilter.Sources.
            return BrowseNodes(client, serverDescriptor, parentNodeDescriptor, vendorFilter, AEBrowseFilter.Sources);
        }

        /// <summary>
        /// Browses sources (sources only, <b>no</b> areas).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseSources([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AENodeDescriptor parentNodeDescriptor)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (parentNodeDescriptor == null)
                throw new ArgumentNullException("parentNodeDescriptor");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            // An empty vendor filter is passed.
            return BrowseSources(client, serverDescriptor, parentNodeDescriptor, "");
        }

        /// <summary>
        /// Browses sources (sources only, <b>no</b> areas).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseSources([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseSources(client, serverDescriptor, ""); // The root node
        }

        /// <summary>
        /// Browses sources (sources only, <b>no</b> areas).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseSources([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, [NotNull] string parentQualifiedName,
            [NotNull] string vendorFilter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (parentQualifiedName == null)
                throw new ArgumentNullException("parentQualifiedName");
            if (vendorFilter == null)
                throw new ArgumentNullException("vendorFilter");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseSources(client, new ServerDescriptor(machineName, serverClass),
                new AENodeDescriptor(parentQualifiedName), vendorFilter);
        }

        /// <summary>
        /// Browses sources (sources only, <b>no</b> areas).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseSources([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, [NotNull] string parentQualifiedName)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (parentQualifiedName == null)
                throw new ArgumentNullException("parentQualifiedName");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseSources(client, machineName, serverClass, parentQualifiedName, "");
        }

        /// <summary>
        /// Browses sources (sources only, <b>no</b> areas).
        /// </summary>
        [NotNull]
        static public AENodeElementCollection BrowseSources([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);

            return BrowseSources(client, machineName, serverClass, ""); // The root node
        }

        #endregion

        #region Queries

        /// <summary>
        /// Performs an event category query, returning the conditions associated with
        /// the given category.
        /// </summary>
        [NotNull]
        static public AEConditionElementCollection QueryCategoryConditions(
            [NotNull] this IEasyAEClient client, [NotNull] ServerDescriptor serverDescriptor, long categoryId)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);

            AECategoryElement categoryElement;
            // This queries all categories of all event types on every call and then looks up one
            // id. The query cost is paid even when only one category is wanted.
            if (!QueryEventCategories(client, serverDescriptor).TryGetValue(categoryId, out categoryElement))
                throw new OpcException(Resource1.ExceptionMessage_UnknownEventCategoryId, -1);

            // TryGetValue returned true, so the element is taken as non-null. Assume records this
            // for the static contract checker only and adds no runtime check.
            Contract.Assume(categoryElement != null);

            return categoryElement.ConditionElements;
        }

        /// <summary>
        /// Performs an event category query, returning the conditions associated with
        /// the given category.
        /// </summary>
        [NotNull]
        static public AEConditionElementCollection QueryCategoryConditions(
            [NotNull] this IEasyAEClient client, [NotNull] string machineName, [NotNull] string serverClass,
            long categoryId)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);

            return QueryCategoryConditions(client, new ServerDescriptor(machineName, serverClass), categoryId);
        }

        /// <summary>
        /// Performs an event category query, returning the event categories on the specified server.
        /// Both simple and tracking applicable event types are included.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public AECategoryElementCollection QueryEventCategories([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor
            )
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            Contract.Ensures(Contract.Result<AECategoryElementCollection>() != null);

            // AEEventTypes.All requests both simple and tracking event types, as the summary
            // states.
            return client.QueryEventCategories(serverDescriptor, AEEventTypes.All);
        }

        /// <summary>
        /// Performs an event category query, returning the event categories on the specified server.
        /// Both simple and tracking applicable event types are always included.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public AECategoryElementCollection QueryEventCategories([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, [NotNull] AEEventType eventTypes)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (eventTypes == null)
                throw new ArgumentNullException("eventTypes");
            Contract.Ensures(Contract.Result<AECategoryElementCollection>() != null);

            return client.QueryEventCategories(new ServerDescriptor(machineName, serverClass), eventTypes);
        }

        /// <summary>
        /// Performs an event category query, returning the event categories on the specified server.
        /// Both simple and tracking applicable event types are always included.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public AECategoryElementCollection QueryEventCategories([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass
            )
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            Contract.Ensures(Contract.Result<AECategoryElementCollection>() != null);

            // This passes AEEventTypes.All, the same default as the descriptor overload.
            return client.QueryEventCategories(new ServerDescriptor(machineName, serverClass), AEEventTypes.All);
        }

        /// <summary>
        /// Performs a source query, returning the conditions associated with the given source.
        /// </summary>
        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        static public AEConditionElementCollection QuerySourceConditions(
            [NotNull] this IEasyAEClient client, [NotNull] string machineName, [NotNull] string serverClass,
            [NotNull] AENodeDescriptor sourceNodeDescriptor)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (sourceNodeDescriptor == null)
                throw new ArgumentNullException("sourceNodeDescriptor");
            // This is a Code Contracts precondition on a member of the descriptor. It follows the
            // if-throw checks so that they still count as preconditions.
            Contract.Requires(sourceNodeDescriptor.QualifiedName != null);
            Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);

            return client.QuerySourceConditions(new ServerDescriptor(machineName, serverClass),
                sourceNodeDescriptor);
        }

        /// <summary>
        /// Performs an event category query, returning the available attributes for this category.
        /// </summary>
        [NotNull]
        static public AEAttributeElementCollection QueryCategoryAttributes(
            [NotNull] this IEasyAEClient client, [NotNull] ServerDescriptor serverDescriptor, long categoryId)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            Contract.Ensures(Contract.Result<AEAttributeElementCollection>() != null);

            AECategoryElement categoryElement;
            // This does the same all-categories lookup as QueryCategoryConditions. The same
            // OpcException with code -1 is thrown for an unknown id.
            if (!QueryEventCategories(client, serverDescriptor).TryGetValue(categoryId, out categoryElement))
                throw new OpcException(Resource1.ExceptionMessage_UnknownEventCategoryId, -1);

            // The element is taken as non-null after a successful TryGetValue. This is a hint to
            // the checker, not a runtime check.
            Contract.Assume(categoryElement != null);

            return categoryElement.AttributeElements;
        }

        /// <summary>
        /// Performs an event category query, returning the available attributes for this category.
        /// </summary>
        [NotNull]
        static public AEAttributeElementCollection QueryCategoryAttributes(
            [NotNull] this IEasyAEClient client, [NotNull] string machineName, [NotNull] string serverClass,
            long categoryId)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            Contract.Ensures(Contract.Result<AEAttributeElementCollection>() != null);

            return QueryCategoryAttributes(client, new ServerDescriptor(machineName, serverClass), categoryId);
        }

        #endregion

        #region Subscription methods

        /// <summary>
        /// Adds a new subscription, containing the parameters specified by the
        /// <paramref name="arguments"/> structure object and the specified callback.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] OperationModel.EasyAEEventsSubscriptionArguments arguments)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (arguments == null)
                throw new ArgumentNullException("arguments");

            // The arguments object is passed apart field by field. Only the object itself is
            // checked for null here, and its members go to the client unchecked.
            return client.SubscribeEvents(arguments.ServerDescriptor, arguments.SubscriptionParameters,
                arguments.RefreshWhenActive, arguments.Callback, arguments.State);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] AESubscriptionParameters subscriptionParameters,
            bool refreshWhenActive, [CanBeNull] object state)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (serverDescriptor == null)
                throw new ArgumentNullException("serverDescriptor");
            if (subscriptionParameters == null)
                throw new ArgumentNullException("subscriptionParameters");
            Contract.EndContractBlock();

            // This passes a null callback, so only the state object is associated with the
            // subscription.
            return client.SubscribeEvents(serverDescriptor, subscriptionParameters,
                refreshWhenActive, null, state);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] EasyAENotificationEventHandler callback, [CanBeNull] object state,
            [NotNull] AESubscriptionFilter filter, [NotNull] AEAttributeSetDictionary returnedAttributesByCategory,
            bool active, bool refreshWhenActive)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            // The rate is range-checked before any descriptor is built, so an invalid rate fails
            // with ArgumentOutOfRangeException before the server is contacted.
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            if (returnedAttributesByCategory == null)
                throw new ArgumentNullException("returnedAttributesByCategory");
            // Note: <paramref name="callback"/> may be null!
            Contract.EndContractBlock();

            // Every public subscribe shortcut ends here. The active flag, rate, filter and
            // attributes are packed into one AESubscriptionParameters, and a new ServerDescriptor
            // is built from the machine name and server class.
            return client.SubscribeEvents(new ServerDescriptor(machineName, serverClass),
                new AESubscriptionParameters(active, notificationRate, filter, returnedAttributesByCategory),
                refreshWhenActive, callback, state);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] object state, [NotNull] AESubscriptionFilter filter,
            [NotNull] AEAttributeSetDictionary returnedAttributesByCategory, bool active, bool refreshWhenActive)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            if (returnedAttributesByCategory == null)
                throw new ArgumentNullException("returnedAttributesByCategory");
            Contract.EndContractBlock();

            // The callback is passed as null, so notifications are delivered only through whatever
            // the client does without a handler. The state is still carried along.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                null, state, filter, returnedAttributesByCategory, active, refreshWhenActive);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] object state, [NotNull] AESubscriptionFilter filter,
            [NotNull] AEAttributeSetDictionary returnedAttributesByCategory, bool active)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            if (returnedAttributesByCategory == null)
                throw new ArgumentNullException("returnedAttributesByCategory");
            Contract.EndContractBlock();

            // The default is refreshWhenActive = true. Callers that need no refresh on activation
            // must use the ten-argument overload.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                state, filter, returnedAttributesByCategory, active, true);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] object state,
            [NotNull] AESubscriptionFilter filter, [NotNull] AEAttributeSetDictionary returnedAttributesByCategory)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            if (returnedAttributesByCategory == null)
                throw new ArgumentNullException("returnedAttributesByCategory");
            Contract.EndContractBlock();

            // The default is active = true, which leads in turn to refreshWhenActive = true.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                state, filter, returnedAttributesByCategory, true);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] object state, [NotNull] AESubscriptionFilter filter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            Contract.EndContractBlock();

            // This calls the public overload with an object state, not the private callback
            // overload, because the state is typed object.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                state, filter, AEAttributeSetDictionary.Empty);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] EasyAENotificationEventHandler callback)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            // Note: <paramref name="callback"/> may be null!
            Contract.EndContractBlock();

            // This resolves to the private overload that takes a callback before the state. Here
            // the filter is a freshly constructed AESubscriptionFilter, not
            // AESubscriptionFilter.Empty.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                callback, null, new AESubscriptionFilter());
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] object state)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            Contract.EndContractBlock();

            // This passes AESubscriptionFilter.Empty as the filter, with no attributes, and active
            // and refresh both true.
            return SubscribeEvents(client, machineName, serverClass, notificationRate, state,
                AESubscriptionFilter.Empty);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        static public int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            Contract.EndContractBlock();

            // The null literal converts to both the callback and the state overloads, and C# picks
            // the more specific delegate type, so this call goes to the callback overload with a
            // null callback and a null state.
            return SubscribeEvents(client, machineName, serverClass, notificationRate, null);
        }

        /// <summary>
        /// Modifies an existing event subscription by specifying new notification rate and filter.
        /// </summary>
        /// <param name="client">
        /// This object (see the documentation of the
        /// <see cref="IEasyAEClientExtension"/> class).
        /// </param>
        /// <param name="handle">
        /// Numeric handle to the subscription. This handle has been returned by the
        /// <see cref="IEasyAEClient.SubscribeEvents(EasyAEEventsSubscriptionArguments)">subscribe</see> method.
        /// </param>
        /// <param name="notificationRate">
        /// New notification rate for the subscription.
        /// </param>
        /// <param name="filter">
        /// New notification event filter for the subscription.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        static public void ChangeEventSubscription([NotNull] this IEasyAEClient client,
            int handle, int notificationRate, [NotNull] AESubscriptionFilter filter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            Contract.EndContractBlock();

            // The last argument is always passed as true by this shortcut.
            client.ChangeEventSubscription(handle, notificationRate, filter, true);
        }

        /// <summary>
        /// Modifies an existing event subscription by specifying new notification rate.
        /// </summary>
        /// <param name="client">
        /// This object (see the documentation of the
        /// <see cref="IEasyAEClientExtension"/> class).
        /// </param>
        /// <param name="handle">
        /// Numeric handle to the subscription. This handle has been returned by the
        /// <see cref="IEasyAEClient.SubscribeEvents(EasyAEEventsSubscriptionArguments)">subscribe</see> method.
        /// </param>
        /// <param name="notificationRate">
        /// New notification rate for the subscription.
        /// </param>
        static public void ChangeEventSubscription([NotNull] this IEasyAEClient client,
            int handle, int notificationRate)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            Contract.EndContractBlock();

            // AESubscriptionFilter.Empty is passed as the new filter together with the new rate.
            ChangeEventSubscription(client, handle, notificationRate, AESubscriptionFilter.Empty);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        private static int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] EasyAENotificationEventHandler callback, [CanBeNull] object state,
            [NotNull] AESubscriptionFilter filter, [NotNull] AEAttributeSetDictionary returnedAttributesByCategory,
            bool active)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            if (returnedAttributesByCategory == null)
                throw new ArgumentNullException("returnedAttributesByCategory");
            Contract.EndContractBlock();

            // This forwards to the public full overload with refreshWhenActive set to true, so
            // every private chain ends in the same single call to the client.
            return SubscribeEvents(client, machineName, serverClass, notificationRate, callback, state, filter,
                returnedAttributesByCategory, active, true);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        private static int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] EasyAENotificationEventHandler callback, [CanBeNull] object state,
            [NotNull] AESubscriptionFilter filter, [NotNull] AEAttributeSetDictionary returnedAttributesByCategory)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            if (returnedAttributesByCategory == null)
                throw new ArgumentNullException("returnedAttributesByCategory");
            Contract.EndContractBlock();

            // This defaults active to true and continues through the nine-argument private
            // overload.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                callback, state, filter, returnedAttributesByCategory, true);
        }

        /// <summary>
        /// Adds a new subscription, containing the specified parameters and the specified callback.
        /// </summary>
        /// <returns>
        /// Numeric handle to the newly added subscription. The handle serves as a reference
        /// to the subscription when calling subscription methods.
        /// </returns>
        private static int SubscribeEvents([NotNull] this IEasyAEClient client,
            [NotNull] string machineName, [NotNull] string serverClass, int notificationRate,
            [CanBeNull] EasyAENotificationEventHandler callback, [CanBeNull] object state,
            [NotNull] AESubscriptionFilter filter)
        {
            if (client == null)
                throw new ArgumentNullException("client");
            if (machineName == null)
                throw new ArgumentNullException("machineName");
            if (serverClass == null)
                throw new ArgumentNullException("serverClass");
            if (!AEUtilities.IsValidNotificationRate(notificationRate))
                throw new ArgumentOutOfRangeException("notificationRate");
            if (filter == null)
                throw new ArgumentNullException("filter");
            Contract.EndContractBlock();

            // An empty attribute dictionary means no extra attributes are requested per category.
            // The call then continues through the private chain.
            return SubscribeEvents(client, machineName, serverClass, notificationRate,
                callback, state, filter, AEAttributeSetDictionary.Empty);
        }

        #endregion
    }
}
