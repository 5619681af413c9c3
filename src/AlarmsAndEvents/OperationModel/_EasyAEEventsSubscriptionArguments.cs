/*
 * Declares the COM interface for subscription arguments that takes its member set from the plain
 * event subscription arguments interface, and the members below repeat that set one for one. They
 * are the server descriptor, the subscription parameters, the caller state and the
 * refresh-on-connect flag. For the descriptor and the parameters, null is declared invalid through
 * a pairing with ArgumentNullException.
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
/// Holds an OPC server descriptor, event subscription parameters, and possibly a callback method, as arguments to subscription operation.
/// </summary>
[CLSCompliant(false)]
[ComVisible(true)]
[Description("Holds an OPC server descriptor, event subscription parameters, and possibly a callback method, as arguments to subscription operation.")]
[Guid("D3B65F45-3ED9-4482-84F2-E13D0F4F0B3E")]
[InterfaceKind(ComInterfaceKind.Class)]
[MembersFrom(typeof(_AEEventsSubscriptionArguments))]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyAEEventsSubscriptionArguments
{
    /// <summary>
    /// The System.Object members are declared again for COM access; implementers satisfy them with
    /// the members they inherit from Object.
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
    /// DispId 0 makes this the default member for late-bound clients.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    /// <summary>
    /// May be null, so any object of the caller's choosing can travel with the operation.
    /// </summary>
    [CanBeNull]
    object State { [Description("An arbitrary object associated with the operation.")] get; set; }

    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    ServerDescriptor ServerDescriptor { [Description("Gets or sets the OPC server descriptor that is an argument to the operation.")] get; set; }

    /// <summary>
    /// Annotated not null and paired with ArgumentNullException, so assigning null is declared
    /// invalid; these parameters apply when the subscription is created.
    /// </summary>
    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    AESubscriptionParameters SubscriptionParameters { [Description("Subscription parameters to be used when the subscription is created.")] get; set; }

    /// <summary>
    /// Has the same declaration as the same-named member of the plain arguments interface, so COM
    /// clients see identical refresh-on-connect members on both.
    /// </summary>
    [PropertyBehavior(true)]
    bool RefreshWhenActive { [Description("When set, the subscription will automatically perform a Refresh after each successful connection to the server.")] get; set; }
}
#endregion

}
