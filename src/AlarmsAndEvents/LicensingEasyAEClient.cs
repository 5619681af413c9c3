/*
 * Wraps an alarms-and-events client so that every forwarded operation first passes a license
 * check. Each overridden query or command asks the shared static Licensing object whether the
 * license is valid for Instance and NamedCaller.CallerName, and throws an OpcException carrying
 * ErrorCode if it is not. Otherwise it forwards the call to the delegating base. Notifications
 * take a different path: Undelegate lets the base process them first, and on a failed check
 * replaces the event arguments with an invalidated copy instead of throwing. The licensing object
 * is built once per type in the static constructor and is shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Specialized;
using BriviNex.BaseLib.Licensing;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.AlarmsAndEvents.OperationModel;
using BriviNex.EasyOpc.OperationModel;

// ReSharper disable once CheckNamespace
namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    /////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Provides licensing wrapper for <see cref="IEasyAEClient"/>.
    /// </summary>
    /////////////////////////////////////////////////////////////////////
	[ComVisible(false), Designable(false), InheritTesters(false)]
    [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Local")]
    public partial class LicensingEasyAEClient: DelegatingEasyAEClient, ILicensed
    {
        /// <summary>
        /// The same code, -1, is used for the exception thrown from calls and for the ErrorCode set
        /// on invalidated notifications, so both failure paths report one value.
        /// </summary>
        private const int ErrorCode = -1;
        /// <summary>
        /// Passed to Easy.CreateEasyLicensing when the shared licensing object is created.
        /// </summary>
        private const string OptionName = "EasyAEClient";

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Core part of the license checks.
        /// </summary>
        [NotNull]
        private static readonly CommonLicensing Licensing;

        /// <summary>
        /// The field cannot use an inline initializer because Start must run on the created object,
        /// and the activation result must be asserted, before any instance uses it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static LicensingEasyAEClient()
        {
            // A static constructor runs once, before the type is first used, so all wrappers share
            // this licensing object and its state.
            Licensing = Easy.CreateEasyLicensing(OptionName);
            Licensing.Start();
            Contract.Assert(Licensing.ActivateLicense());
        }

        /////////////////////////////////////////////////////////////////////
        [NotNull]
        public INamedCaller NamedCaller { get; private set; }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns underlying instance.
        /// </summary>
        [NotNull]
        public IEasyAEClient Instance { get; private set; }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Provides information about the license that was used to permit loading this component.
        /// </summary>
        [Description("Provides dictionary of license data fields and their values.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
        public StringObjectDictionary LicenseInfo
        {
            // Reads the license held by the shared licensing object, so every instance reports the
            // same dictionary.
            get
            {
                Contract.Ensures(Contract.Result<StringObjectDictionary>() != null);
                ILicense license = Licensing.License;
                // Assume tells the contract checker that License is non-null at this point. The
                // Ensures above then depends only on InfoDictionary.
                Contract.Assume(license != null);
                var result = license.InfoDictionary;
                return result;
            }
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns an object that represents a service provided by the component.
        /// </summary>
        /// <returns>
        /// Returns null in case the service is not available.
        /// </returns>
        protected override Object GetService(Type serviceType)
        {
            if (serviceType == typeof(ILicensed))
                // Special case -- we want to provide the interface instead of letting the base do it, which would return the instance
                return this;
            // Every service type other than ILicensed, including a null or unknown type, goes to
            // the delegating base.
            return base.GetService(serviceType);
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Called when the license check fails, to produce an invalidated event argument object.
        /// </summary>
        [NotNull]
        private static EasyAENotificationEventArgs InvalidateEventArgs
            (
            [NotNull] EasyAENotificationEventArgs eventArgs,
            [NotNull] Exception exception
            )
        {
            // Called only from Undelegate, with the base-processed arguments and the exception
            // from a failed license check.
            Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
            Contract.Requires<ArgumentNullException>(exception != null, "exception");
            Contract.Ensures(Contract.Result<EasyAENotificationEventArgs>() != null);

            // The copy constructor keeps the rest of the original arguments, and the initializer
            // then wipes everything that would describe an event. For example, a notification
            // arriving with ActiveChanged true and EventData set leaves here with ChangeMask 0,
            // ActiveChanged false, EventData null, Exception set and ErrorCode -1. The object
            // passed in is not modified by these assignments.
            eventArgs = new EasyAENotificationEventArgs(eventArgs)
                {
                ChangeMask = 0,
                Refresh = false,
                RefreshComplete = false,
                Exception = exception,
                ErrorCode = ErrorCode,
                ActiveChanged = false,
                AcknowledgedChanged = false,
                AttributeChanged = false,
                SeverityChanged = false,
                QualityChanged = false,
                EnabledChanged = false,
                MessageChanged = false,
                SubconditionChanged = false,
                EventData = null
                };
            // The invalidated copy is returned, and the caller delivers it in place of the
            // original.
            return eventArgs;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of GetConditionState.
        /// </summary>
        public override AEConditionState GetConditionState
            (
            ServerDescriptor serverDescriptor,
            AENodeDescriptor sourceDescriptor,
            string conditionName,
            long[] attributes
            )
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
            Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
            Contract.Requires<ArgumentNullException>(attributes != null, "attributes");
		    // The result must never be null, so a failed license check has to throw rather than
		    // return null.
		    Contract.Ensures(Contract.Result<AEConditionState>() != null);   
            // A null result, or a result that is not an Exception, counts as a valid license. The
            // check runs before the base call, so an unlicensed call never reaches the wrapped
            // client.
            Exception licenseExceptionCopy = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            if (licenseExceptionCopy != null)
                throw OpcException.Create(ErrorCode, licenseExceptionCopy);

            // Forwards unchanged to the delegating base once the license is confirmed.
            var result = base.GetConditionState (serverDescriptor, sourceDescriptor, conditionName, attributes);
            return result;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of AcknowledgeCondition.
        /// </summary>
        public override void AcknowledgeCondition
            (
            ServerDescriptor serverDescriptor,
            AENodeDescriptor sourceDescriptor,
            string conditionName,
            DateTime activeTime,
            long cookie,
            string acknowledgerId,
            string comment
            )
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(sourceDescriptor != null, "sourceDescriptor");
            Contract.Requires<ArgumentNullException>(conditionName != null, "conditionName");
            // The time must be UTC. For example, a value built with DateTimeKind.Local or
            // Unspecified fails this precondition with ArgumentException.
            Contract.Requires<ArgumentException>(activeTime.Kind == DateTimeKind.Utc, "The arguments activeTime must be in UTC.");
            Contract.Requires<ArgumentNullException>(acknowledgerId != null, "acknowledgerId");
            Contract.Requires<ArgumentNullException>(comment != null, "comment");
            // Checked after all argument preconditions, so bad arguments are reported before
            // license problems.
            Exception licenseExceptionCopy = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            if (licenseExceptionCopy != null)
                throw OpcException.Create(ErrorCode, licenseExceptionCopy);

            // Only reached when the license check returned no exception.
            base.AcknowledgeCondition (serverDescriptor, sourceDescriptor, conditionName, activeTime, cookie, acknowledgerId, comment);
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of BrowseServers.
        /// </summary>
        public override ServerElementCollection BrowseServers
            (
            string location,
            OpcTechnologies technologies
            )
        {
            Contract.Requires<ArgumentNullException>(location != null, "location");
            Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
            // Besides being non-null, the returned collection must contain no null elements.
            Contract.Ensures(Contract.ForAll(Contract.Result<ServerElementCollection>(), element => element != null));
            // Same license gate as the other operations, so browsing servers is blocked just like
            // condition operations.
            Exception licenseExceptionCopy = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            if (licenseExceptionCopy != null)
                throw OpcException.Create(ErrorCode, licenseExceptionCopy);

            // The location is passed through unchanged.
            var result = base.BrowseServers (location, technologies);
            return result;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of BrowseNodes.
        /// </summary>
        public override AENodeElementCollection BrowseNodes
            (
            ServerDescriptor serverDescriptor,
            AENodeDescriptor parentNodeDescriptor,
            AEBrowseParameters browseParameters
            )
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(parentNodeDescriptor != null, "parentNodeDescriptor");
            Contract.Requires<ArgumentNullException>(browseParameters != null, "browseParameters");
            Contract.Ensures(Contract.Result<AENodeElementCollection>() != null);
            // The license is checked before any browsing work is delegated.
            Exception licenseExceptionCopy = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            if (licenseExceptionCopy != null)
                throw OpcException.Create(ErrorCode, licenseExceptionCopy);

            var result = base.BrowseNodes (serverDescriptor, parentNodeDescriptor, browseParameters);
            return result;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of QueryEventCategories.
        /// </summary>
        public override AECategoryElementCollection QueryEventCategories
            (
            ServerDescriptor serverDescriptor,
            AEEventType eventTypes
            )
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(eventTypes != null, "eventTypes");
            Contract.Ensures(Contract.Result<AECategoryElementCollection>() != null);
            // A failed check throws here, before the base query runs.
            Exception licenseExceptionCopy = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            if (licenseExceptionCopy != null)
                throw OpcException.Create(ErrorCode, licenseExceptionCopy);

            var result = base.QueryEventCategories (serverDescriptor, eventTypes);
            return result;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of QuerySourceConditions.
        /// </summary>
        public override AEConditionElementCollection QuerySourceConditions
            (
            ServerDescriptor serverDescriptor,
            AENodeDescriptor sourceNodeDescriptor
            )
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
            Contract.Requires<ArgumentNullException>(sourceNodeDescriptor != null, "sourceNodeDescriptor");
            // The source descriptor must also have a non-null QualifiedName.
            Contract.Requires(sourceNodeDescriptor == null || sourceNodeDescriptor.QualifiedName != null);
            Contract.Ensures(Contract.Result<AEConditionElementCollection>() != null);
            // Same gate and error code as every other operation in this class.
            Exception licenseExceptionCopy = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            if (licenseExceptionCopy != null)
                throw OpcException.Create(ErrorCode, licenseExceptionCopy);

            // Runs only after both argument rules and the license check pass.
            var result = base.QuerySourceConditions (serverDescriptor, sourceNodeDescriptor);
            return result;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Processes the result of the event notification.
        /// </summary>
        protected override EasyAENotificationEventArgs Undelegate(EasyAENotificationEventArgs eventArgs)
        {
            Contract.Requires<ArgumentNullException>(eventArgs != null, "eventArgs");
            // When the notification's arguments carry a callback, they must also carry non-null
            // State.
            Contract.Requires<ArgumentException>(eventArgs == null || eventArgs.Arguments.Callback == null || eventArgs.Arguments.State != null);
		    Contract.Ensures(Contract.Result<EasyAENotificationEventArgs>() != null);
            // The base processes the notification first. Any invalidation therefore copies from
            // the base result, not from the raw arguments.
            eventArgs = base.Undelegate (eventArgs);
            // Apply license check
            Exception exception = Licensing.CheckLicenseValidity(Instance, NamedCaller.CallerName) as Exception;
            // Unlike the query and command methods, a failed check here does not throw. The
            // subscriber still receives a notification, now holding the exception and no event
            // data.
            if (exception != null)
                eventArgs = InvalidateEventArgs(eventArgs, exception);
            // When the license is valid, this is exactly what the base returned.
            return eventArgs;
        }

        /// <summary>
        /// These conditions must hold after every public member call on an instance.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            // The static constructor assigns the licensing object, so it is expected to be set for
            // every instance.
            Contract.Invariant(Licensing != null);
            // Every license check passes Instance, so it must be set whenever a check can run.
            Contract.Invariant(Instance != null);
            // Every license check reads NamedCaller.CallerName, so a null NamedCaller would break
            // all calls and notifications.
            Contract.Invariant(NamedCaller != null);
        }
    }
}
