/*
 * Extension methods on IEasyDAClient that expand short argument lists into full write and
 * branch-browse calls. Each overload checks its reference arguments with Code Contracts, fills in
 * what the caller left out (VarTypes.Empty as data type, empty strings as filters or parent, a
 * ServerDescriptor built from machine name and server class) and forwards to a longer overload.
 * The write chains end either in client.WriteItem with a DAVtq or in WriteMultipleItemValues with
 * a one-element array, whose single result is then checked. The branch chains end in
 * client.BrowseNodes with DABrowseFilter.Branches, and server browsing forwards the client's
 * SupportedTechnologies.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;
using JetBrains.Annotations;
using System.Diagnostics.Contracts;
namespace BriviNex.EasyOpc.DataAccess
{
	#region Extension methods
	public static partial class IEasyDAClientExtension
	{
		#region Extension methods for writing

		/// <summary>
		/// Full timestamped write: every other argument is required non-null, and both the
		/// timestamp and the data type must pass DAUtilities checks before anything reaches the
		/// client.
		/// </summary>
		public static void WriteItem(
			[NotNull] this IEasyDAClient client,
			[NotNull] string machineName, [NotNull] string serverClass,
			[NotNull] string itemId, [CanBeNull] object value, DateTime timestamp, [NotNull] DAQuality quality,
			[NotNull] VarType dataType)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(itemId != null, "itemId", "value != null");
			Contract.Requires<ArgumentNullException>(quality != null, "quality", "value != null");
			// A timestamp rejected by DAUtilities.IsValidTime fails here with ArgumentException,
			// so an out-of-range DateTime never gets packed into a DAVtq.
			Contract.Requires<ArgumentException>(DAUtilities.IsValidTime(timestamp), "timestamp", "IsValidTime(time)");
			Contract.Requires<ArgumentNullException>(dataType != null, "dataType", "dataType != null");
			// A non-null data type can still be refused; IsValidDataType failing raises
			// ArgumentOutOfRangeException rather than ArgumentNullException, so callers can tell
			// the two cases apart.
			Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType", "IsValidDataType(dataType)");
			// Value, timestamp and quality are packed into one DAVtq, so the client receives the
			// three as a single value-timestamp-quality triple together with the explicit type.
			client.WriteItem(machineName, serverClass, itemId, new DAVtq(value, timestamp, quality), dataType);
		}

		/// <summary>
		/// Same write without a data type; it repeats the null and timestamp checks because the
		/// target overload would otherwise report failures under its own contract.
		/// </summary>
		public static void WriteItem(
			[NotNull] this IEasyDAClient client,
			[NotNull] string machineName, [NotNull] string serverClass,
			[NotNull] string itemId, [CanBeNull] object value, DateTime timestamp, [NotNull] DAQuality quality)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(itemId != null, "itemId", "value != null");
			Contract.Requires<ArgumentException>(DAUtilities.IsValidTime(timestamp), "timestamp", "IsValidTime(time)");
			Contract.Requires<ArgumentNullException>(quality != null, "quality", "value != null");
			// VarTypes.Empty fills the missing type, and it must still satisfy IsValidDataType in
			// the overload above, or the call fails there.
			client.WriteItem(machineName, serverClass, itemId, value, timestamp, quality, VarTypes.Empty);
		}

		/// <summary>
		/// Single-item write by descriptors; it reports nothing through a return value, so the
		/// outcome reaches the caller only by way of EasyUtilities.CheckSuccess or an exception.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static void WriteItemValue(
			[NotNull] this IEasyDAClient client,
			[NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor,
			[CanBeNull] object value)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
			Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor", "value != null");
			// One argument set is wrapped into a one-element array so the multi-item write can
			// serve a single item.
			var operationResults = client.WriteMultipleItemValues(new DAItemValueArguments[]
					{new DAItemValueArguments(serverDescriptor, itemDescriptor, value)});
			// Index 0 is the only slot, because exactly one DAItemValueArguments was passed in.
			var operationResult = operationResults[0];
			Contract.Assert(operationResult != null);
			// These two asserts tie the exception to the sign of ErrorCode: with an exception the
			// code must be zero or negative, without one it must be zero or positive. For example,
			// an exception with ErrorCode -5 passes, while ErrorCode 3 with an exception fails the
			// first assert; ErrorCode 0 fits either case.
			Contract.Assert((operationResult.Exception == null) || (operationResult.ErrorCode <= 0));
			Contract.Assert((operationResult.Exception != null) || (operationResult.ErrorCode >= 0));
			// The result is handed to CheckSuccess last, after the asserts have checked that its
			// exception and code agree.
			EasyUtilities.CheckSuccess(operationResult);
		}

		/// <summary>
		/// Builds both descriptors from plain strings: the ServerDescriptor from machine name and
		/// server class, the DAItemDescriptor from the item id and the data type, which must pass
		/// IsValidDataType first.
		/// </summary>
		public static void WriteItemValue(
			[NotNull] this IEasyDAClient client,
			[NotNull] string machineName, [NotNull] string serverClass,
			[NotNull] string itemId, [CanBeNull] object value, [NotNull] VarType dataType)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(itemId != null, "itemId", "value != null");
			Contract.Requires<ArgumentNullException>(dataType != null, "dataType", "dataType != null");
			Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType", "IsValidDataType(dataType)");
			// The actual write happens in the descriptor overload above, which also does the
			// result check.
			client.WriteItemValue(new ServerDescriptor(machineName, serverClass), new DAItemDescriptor(itemId, dataType), value);
		}

		/// <summary>
		/// Shortest write form: the data type is left to VarTypes.Empty and the call goes through
		/// the string-and-type overload, so both descriptors are still built there.
		/// </summary>
		public static void WriteItemValue(
			[NotNull] this IEasyDAClient client,
			[NotNull] string machineName, [NotNull] string serverClass,
			[NotNull] string itemId, [CanBeNull] object value)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(itemId != null, "itemId", "value != null");
			// Null checks are repeated here so a missing argument fails with this method's
			// parameter name before delegation.
			client.WriteItemValue(machineName, serverClass, itemId, value, VarTypes.Empty);
		}

		#endregion

		#region Extension methods for browsing
		#region Servers

		/// <summary>
		/// The caller picks only the location; the technology set is not an argument of this
		/// overload.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static ServerElementCollection BrowseServers([NotNull] this IEasyDAClient client, [NotNull] string location)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(location != null, "location", "value != null");
			Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
			// The client's own SupportedTechnologies are passed, so the search covers whatever
			// technologies that client instance reports.
			return client.BrowseServers(location, client.SupportedTechnologies);
		}
		#endregion
		#region Branches

		/// <summary>
		/// Most complete descriptor-based branch browse; every shorter BrowseBranches overload in
		/// this class reaches it, directly or through other overloads.
		/// </summary>
		[NotNull]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor parentNodeDescriptor,
		[NotNull] string elementNameFilter, [NotNull] string vendorFilter)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
			Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor", "value != null");
			Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter", "value != null");
			Contract.Requires<ArgumentNullException>(vendorFilter != null, "vendorFilter", "value != null");
			// Name and vendor filters travel together with DABrowseFilter.Branches in one
			// DABrowseParameters, so BrowseNodes receives the Branches filter together with both
			// text filters.
			var result = client.BrowseNodes(serverDescriptor, parentNodeDescriptor,
				new DABrowseParameters(DABrowseFilter.Branches, elementNameFilter, vendorFilter));
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			// The postcondition covers the elements too: the collection itself and each element in
			// it must be non-null.
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor parentNodeDescriptor, [NotNull] string elementNameFilter)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
			Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor", "value != null");
			Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter", "value != null");
			// No vendor filter given, so an empty string is passed in its place.
			var result = client.BrowseBranches(serverDescriptor, parentNodeDescriptor, elementNameFilter, string.Empty);
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor parentNodeDescriptor)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
			Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor", "value != null");
			// Drops the name filter the same way, with an empty string, and relies on the
			// four-argument overload for the vendor default.
			var result = client.BrowseBranches(serverDescriptor, parentNodeDescriptor, string.Empty);
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] ServerDescriptor serverDescriptor)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor", "value != null");
			// The empty literal goes in the parent position; the compiler binds it among the
			// overloads taking a ServerDescriptor first.
			var result = client.BrowseBranches(serverDescriptor, "");
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		/// <summary>
		/// String-based entry point: machine name and server class become a ServerDescriptor, while
		/// parentItemId stays a string for the descriptor-based overload to take.
		/// </summary>
		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] string machineName, [NotNull] string serverClass,
		[NotNull] string parentItemId, [NotNull] string elementNameFilter, [NotNull] string vendorFilter)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId", "value != null");
			Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter", "value != null");
			Contract.Requires<ArgumentNullException>(vendorFilter != null, "vendorFilter", "value != null");
			// Only the server is wrapped here; the parent, name filter and vendor filter are
			// passed through unchanged.
			var result = client.BrowseBranches(new ServerDescriptor(machineName, serverClass), parentItemId, elementNameFilter, vendorFilter);
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] string machineName, [NotNull] string serverClass,
		[NotNull] string parentItemId, [NotNull] string elementNameFilter)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId", "value != null");
			Contract.Requires<ArgumentNullException>(elementNameFilter != null, "elementNameFilter", "value != null");
			// Fills the vendor filter with an empty string and stays within the string-based
			// chain.
			var result = client.BrowseBranches(machineName, serverClass, parentItemId, elementNameFilter, string.Empty);
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] string machineName, [NotNull] string serverClass, [NotNull] string parentItemId)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			Contract.Requires<ArgumentNullException>(parentItemId != null, "parentItemId", "value != null");
			// Adds an empty name filter and continues to the four-string overload, which then
			// supplies the vendor default.
			var result = client.BrowseBranches(machineName, serverClass, parentItemId, string.Empty);
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}

		[NotNull]
		public static DANodeElementCollection BrowseBranches([NotNull] this IEasyDAClient client,
		[NotNull] string machineName, [NotNull] string serverClass)
		{
			Contract.Requires<ArgumentNullException>(client != null, "client", "value != null");
			Contract.Requires<ArgumentNullException>(machineName != null, "machineName", "value != null");
			Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass", "value != null");
			// With only machine name and server class given, an empty string fills the
			// parentItemId position, and the remaining defaults come from the longer overloads.
			var result = client.BrowseBranches(machineName, serverClass, string.Empty);
			Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
			Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));
			return result;
		}
		#endregion
		#endregion
	}
	#endregion
}
