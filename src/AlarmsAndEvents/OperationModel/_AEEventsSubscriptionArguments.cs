/*
 * Declares the COM interface for the arguments of an event subscription: the OPC server to
 * subscribe to, the subscription parameters, a caller-owned state object, and whether a refresh
 * follows each successful connection. ServerDescriptor and SubscriptionParameters are annotated
 * not null and pair null with ArgumentNullException, while State may hold null. Only declarations
 * appear here.
 */
namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{

#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;

#endregion

#region COM interface definition

/// <summary>
/// Holds an OPC server descriptor and event subscription parameters as arguments to subscription operation.
/// </summary>
[CLSCompliant(false)]
[ComVisible(true)]
[Description("Holds an OPC server descriptor and event subscription parameters as arguments to subscription operation.")]
[Guid("13AF6838-C205-49EE-84F5-D7C997C9D752")]
[InterfaceKind(ComInterfaceKind.Class)]
[MembersFrom(typeof(_OperationArguments))]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _AEEventsSubscriptionArguments
{
    /// <summary>
    /// The System.Object members are declared again so COM clients can call them through the
    /// interface; implementers inherit them from Object.
    /// </summary>
    [CanBeNull]
    [Description("Returns a string that represents the current object.")]
    string ToString();

    [Description("Determines whether the specified object is equal to the current object.")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
    bool Equals([CanBeNull] object obj);

    [Description("Returns a hash code for the current object.")]
    int GetHashCode();

    [CanBeNull]
    [Description("Gets the Type of the current instance.")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
    Type GetType();

    /// <summary>
    /// DispId 0 makes the display string the default member for late-bound COM clients.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    /// <summary>
    /// Typed as object and allowed to be null, so callers may attach any value of their own to the
    /// operation.
    /// </summary>
    [CanBeNull]
    object State { [Description("An arbitrary object associated with the operation.")] get; set; }

    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    ServerDescriptor ServerDescriptor { [Description("Gets or sets the OPC server descriptor that is an argument to the operation.")] get; set; }

    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    AESubscriptionParameters SubscriptionParameters { [Description("Subscription parameters to be used when the subscription is created.")] get; set; }

    /// <summary>
    /// Per its description, setting this makes the subscription perform a Refresh after each
    /// successful connection to the server, not only the first one.
    /// </summary>
    [PropertyBehavior(true)]
    bool RefreshWhenActive { [Description("When set, the subscription will automatically perform a Refresh after each successful connection to the server.")] get; set; }

}
#endregion

}
