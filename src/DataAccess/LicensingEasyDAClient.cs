/*
 * Wraps another IEasyDAClient and checks the license before it forwards each operation, using one
 * CommonLicensing object that all instances share and that the static constructor sets up. Each
 * check passes the wrapped instance and the caller name from NamedCaller. Batch read, write and
 * property calls that fail the check get one failure result per argument instead of being
 * forwarded. Browse calls that fail throw an OpcException. Item-change notifications are first
 * processed by the base Undelegate and then checked again. Calls that pass go to the inherited
 * implementations, and the constructor sets BaseClient to the same wrapped object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Collections.Specialized;
using BriviNex.BaseLib.Licensing;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// Represents an EasyDAClient with licensing capabilities.
    /// </summary>
    [ComVisible(false)]
    [BriviNex.BaseLib.Annotations.Designable(false)]
    [InheritTesters(false)]
    [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
    public class LicensingEasyDAClient : DelegatingEasyDAClient, ILicensed
    {
        /// <summary>
        /// Error code placed in every result, exception and event argument produced when the
        /// license check fails, so callers can tell license failures apart by this value.
        /// </summary>
        private const int ErrorCode = -1;

        /// <summary>
        /// Option name passed to Easy.CreateEasyLicensing when the shared licensing object is
        /// created.
        /// </summary>
        private const string OptionName = "EasyDAClient";

        /// <summary>
        /// One licensing object for the whole type, assigned only in the static constructor. Every
        /// instance and every call checks against it, and LicenseInfo reads from it.
        /// </summary>
        [NotNull]
        private static readonly CommonLicensing Licensing;

        /// <summary>
        /// Static constructor.
        /// </summary>
        /// <remarks>
        /// This constructor ensures the license check is completed before the class is used.
        /// </remarks>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static LicensingEasyDAClient()
        {
            // Runs once, before any instance or static member is used. The licensing object is
            // created, then started, and only then is the license activated. Activation is passed
            // to Contract.Assert rather than branched on.
            Licensing = Easy.CreateEasyLicensing(OptionName);
            Licensing.Start();
            Contract.Assert(Licensing.ActivateLicense());
        }

        /// <summary>
        /// Invalidates the specified event arguments with the specified exception.
        /// </summary>
        /// <param name="eventArgs">Event arguments to invalidate.</param>
        /// <param name="exception">Exception to set.</param>
        [NotNull]
        private static EasyDAItemChangedEventArgs InvalidateEventArgs(
            [NotNull] EasyDAItemChangedEventArgs eventArgs, [NotNull] Exception exception)
        {
            // Both inputs are required, and the result is promised to be non-null.
            Contract.Requires<ArgumentNullException>(eventArgs != null);
            Contract.Requires<ArgumentNullException>(exception != null);
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs>() != null);

            // The object initializer sets Exception, ErrorCode and Vtq on a new event-arguments
            // object built from the incoming one. The incoming object's own properties are not
            // assigned here. Setting Vtq to null means subscribers receive the error with no
            // value, quality or timestamp.
            eventArgs = new EasyDAItemChangedEventArgs(eventArgs)
                        {
                            Exception = exception,
                            ErrorCode = ErrorCode,
                            Vtq = null
                        };
            return eventArgs;
        }

        /// <summary>
        /// Creates a client that checks the licence on every call and forwards the call to <paramref name="instance"/>.
        /// </summary>
        /// <param name="instance">The wrapped object.</param>
        /// <param name="namedCaller">The caller whose name is licensed.</param>
        public LicensingEasyDAClient([NotNull] IEasyDAClient instance, [NotNull] INamedCaller namedCaller)
        {
            // A null wrapped client or a null caller is rejected before any state is stored.
            Contract.Requires<ArgumentNullException>(instance != null);
            Contract.Requires<ArgumentNullException>(namedCaller != null);

            // Instance is kept separately so each license check can pass the wrapped client.
            // BaseClient gets the same object for the inherited forwarding members.
            Instance = instance;
            NamedCaller = namedCaller;
            BaseClient = instance;
        }

        /// <summary>
        /// Instance of the wrapped object.
        /// </summary>
        [NotNull]
        public IEasyDAClient Instance { get; private set; }

        /// <summary>
        /// Contains information about the caller.
        /// </summary>
        /// <remarks>
        /// This property provides the caller name for <see cref="CommonLicensing.CheckLicenseValidity"/>.
        /// </remarks>
        [NotNull]
        public INamedCaller NamedCaller { get; private set; }

        /// <summary>
        /// The license is checked on every call, so a license that stops being valid affects the
        /// next call. If the check fails, nothing reaches the wrapped client.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override DAVtqResult[] ReadMultipleItems(DAReadItemArguments[] argumentsArray)
        {
            // Callers must pass a non-null array with no null elements. The result is promised to
            // be non-null, as long as the input, and free of null entries. An empty array gives an
            // empty result on either path.
            Contract.Requires<ArgumentNullException>(argumentsArray != null);
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
            Contract.Ensures((Contract.Result<DAVtqResult[]>() == null) ||
                             (Contract.Result<DAVtqResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                // Builds one failure result per argument, in input order, each keeping that
                // argument's State. For example, three read arguments give three DAVtqResult
                // entries, each holding the license exception and error code -1.
                var resultsValue = argumentsArray.Select(
                    arguments => new DAVtqResult(arguments.State, exception, LicensingEasyDAClient.ErrorCode)).ToArray();
                return resultsValue;
            }
            // Process the call
            return base.ReadMultipleItems(argumentsArray);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override ValueResult[] ReadMultipleItemValues(DAReadItemArguments[] argumentsArray)
        {
            // Same gate as ReadMultipleItems, but the failure results are ValueResult entries.
            // Each carries its argument's State, the license exception and -1.
            Contract.Requires<ArgumentNullException>(argumentsArray != null);
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
                             (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                // Select keeps the input order, so the result at index i always belongs to
                // argumentsArray[i].
                var resultsValue = argumentsArray.Select(
                    arguments => new ValueResult(arguments.State, exception, LicensingEasyDAClient.ErrorCode)).ToArray();
                return resultsValue;
            }
            // Process the call
            return base.ReadMultipleItemValues(argumentsArray);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override ValueResult[] GetMultiplePropertyValues(DAPropertyArguments[] argumentsArray)
        {
            // Property reads follow the same rule. A failed check yields one ValueResult per
            // property argument, and the wrapped client is not asked for any property.
            Contract.Requires<ArgumentNullException>(argumentsArray != null);
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures((Contract.Result<ValueResult[]>() == null) ||
                             (Contract.Result<ValueResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                var resultsValue = argumentsArray.Select(
                    arguments => new ValueResult(arguments.State, exception, LicensingEasyDAClient.ErrorCode)).ToArray();
                return resultsValue;
            }
            // Process the call
            return base.GetMultiplePropertyValues(argumentsArray);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override OperationResult[] WriteMultipleItems(DAItemVtqArguments[] argumentsArray)
        {
            // When the license is invalid, no value is written to any item. Each argument gets an
            // OperationResult holding the exception and -1.
            Contract.Requires<ArgumentNullException>(argumentsArray != null);
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<OperationResult[]>() != null);
            Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
                             (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                // The OperationResult keeps the caller's State, so a failed write can be matched
                // back to its request.
                var resultsValue = argumentsArray.Select(
                    arguments => new OperationResult(arguments.State, exception, LicensingEasyDAClient.ErrorCode)).ToArray();
                return resultsValue;
            }
            // Process the call
            return base.WriteMultipleItems(argumentsArray);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override OperationResult[] WriteMultipleItemValues(DAItemValueArguments[] argumentsArray)
        {
            // The value-only write path has the same gate and the same per-argument failure
            // results as WriteMultipleItems.
            Contract.Requires<ArgumentNullException>(argumentsArray != null);
            Contract.Requires<ArgumentException>(
                (argumentsArray == null) || Contract.ForAll(argumentsArray, elem => elem != null),
                "Null element in argumentsArray.");
            Contract.Ensures(Contract.Result<OperationResult[]>() != null);
            Contract.Ensures((Contract.Result<OperationResult[]>() == null) ||
                             (Contract.Result<OperationResult[]>().Length == argumentsArray.Length));
            Contract.Ensures(Contract.ForAll(Contract.Result<OperationResult[]>(), result => result != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                var resultsValue = argumentsArray.Select(
                    arguments => new OperationResult(arguments.State, exception, LicensingEasyDAClient.ErrorCode)).ToArray();
                return resultsValue;
            }
            // Process the call
            return base.WriteMultipleItemValues(argumentsArray);
        }

        // Browsing

        /// <inheritdoc/>
        public override ServerElementCollection BrowseServers(string location, OpcTechnologies technologies)
        {
            // Browse methods return a single collection rather than one result per argument. A
            // failed license check therefore has no per-item slot and surfaces as a thrown
            // exception.
            Contract.Requires<ArgumentNullException>(location != null);
            Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(), element => element != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                // The license exception is wrapped in an OpcException with error code -1 and
                // thrown before the base browse runs.
                throw OpcException.Create(LicensingEasyDAClient.ErrorCode, exception);
            }
            // Process the call
            var result = base.BrowseServers(location, technologies);
            return result;
        }

        /// <inheritdoc/>
        public override DANodeElementCollection BrowseNodes(ServerDescriptor serverDescriptor,
            DANodeDescriptor parentNodeDescriptor, DABrowseParameters browseParameters)
        {
            // All three descriptors and parameters must be non-null. The result is promised to be
            // a non-null collection with no null elements.
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null);
            Contract.Requires<ArgumentNullException>(browseParameters != null);
            Contract.Ensures(Contract.Result<DANodeElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DANodeElementCollection>(), element => element != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                // Node browsing is blocked the same way as server browsing. The caller receives an
                // OpcException instead of an empty collection.
                throw OpcException.Create(LicensingEasyDAClient.ErrorCode, exception);
            }
            // Process the call
            var result = base.BrowseNodes(serverDescriptor, parentNodeDescriptor, browseParameters);
            return result;
        }

        /// <inheritdoc/>
        public override string[] BrowseAccessPaths(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            // Access-path browsing throws on an invalid license. When the license is valid, the
            // returned array is promised to contain no null strings.
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
            Contract.Ensures(Contract.Result<string[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<string[]>(), element => element != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                throw OpcException.Create(LicensingEasyDAClient.ErrorCode, exception);
            }
            // Process the call
            var result = base.BrowseAccessPaths(serverDescriptor, nodeDescriptor);
            return result;
        }

        /// <inheritdoc/>
        public override DAPropertyElementCollection BrowseProperties(ServerDescriptor serverDescriptor, DANodeDescriptor nodeDescriptor)
        {
            // Property browsing follows the same pattern: check, throw OpcException with -1 on
            // failure, otherwise forward to the base implementation.
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
            Contract.Ensures(Contract.Result<DAPropertyElementCollection>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<DAPropertyElementCollection>(), element => element != null));

            // Check for the license first
            Exception exception = Licensing.CheckLicenseValidity(this.Instance, this.NamedCaller.CallerName);
            if (exception != null)
            {
                throw OpcException.Create(LicensingEasyDAClient.ErrorCode, exception);
            }
            // Process the call
            var result = base.BrowseProperties(serverDescriptor, nodeDescriptor);
            return result;
        }

        // Licensing

        /// <summary>
        /// Contains dictionary of license data fields and their values.
        /// </summary>
        [Description("Provides dictionary of license data fields and their values.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        public StringObjectDictionary LicenseInfo
        {
            // Reads the license from the static licensing object, so every instance returns the
            // same dictionary regardless of its wrapped client or caller.
            get
            {
                Contract.Ensures(Contract.Result<StringObjectDictionary>() != null);
                Contract.Ensures(Contract.Result<StringObjectDictionary>() != null);

                var license = Licensing.License;
                // Contract.Assume tells the contract checker the license is present. It does not
                // create one when it is absent.
                Contract.Assume(license != null);
                var result = license.InfoDictionary;
                return result;
            }
        }

        // Service support

        /// <inheritdoc/>
        protected override object GetService(Type serviceType)
        {
            Contract.Requires<ArgumentNullException>(serviceType != null);

            object result;
            // A request for ILicensed is answered with this object, which implements ILicensed and
            // exposes LicenseInfo. Every other service type goes to the base class.
            if (serviceType == typeof(ILicensed))
            {
                // This object itself provides the licensing information.
                result = this;
            }
            else
            {
                result = base.GetService(serviceType);
            }
            return result;
        }

        /// <summary>
        /// Called for each item-change notification. The base transformation runs first, so the
        /// license check applies to the event arguments as the base returns them. If the check then
        /// fails, the arguments are replaced with an invalidated version. Because the check runs
        /// per event, a license that becomes invalid during a subscription turns later
        /// notifications into errors carrying code -1.
        /// </summary>
        protected override EasyDAItemChangedEventArgs Undelegate(
            EasyDAItemChangedEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(eventArgs != null);
            // If the notification's arguments have a callback, their State must be non-null.
            Contract.Requires<ArgumentException>((eventArgs == null) ||
                (eventArgs.Arguments.Callback == null) || (eventArgs.Arguments.State != null));
            Contract.Ensures(Contract.Result<EasyDAItemChangedEventArgs>() != null);

            eventArgs = base.Undelegate(eventArgs);
            // Check the license now.
            Exception licenseProblem = Licensing.CheckLicenseValidity(this.Instance,
                this.NamedCaller.CallerName);
            if (licenseProblem != null) {
                // Failure replaces the arguments returned to the caller rather than dropping the
                // notification, so subscribers still receive an event.
                eventArgs = InvalidateEventArgs(eventArgs, licenseProblem);
            }
            return eventArgs;
        }

        /// <summary>
        /// Object invariant.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // These invariants hold for every instance: the shared licensing object exists, and
            // both values stored by the constructor stay non-null, since their setters are private
            // and set only there.
            Contract.Invariant(Licensing != null);
            Contract.Invariant(this.Instance != null);
            Contract.Invariant(this.NamedCaller != null);
        }
    }
}
