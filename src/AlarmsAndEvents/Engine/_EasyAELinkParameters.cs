/*
 * Declares the COM interface through which COM and late-bound clients reach link parameters: a
 * retrial delay, a subscription buffer size, the fastest and slowest notification rates, a
 * standard name and a display string. Only the members are declared here, and the implementing
 * class supplies the behavior. The fixed Guid keeps the interface identity stable for registered
 * clients.
 */
namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{

#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;

#endregion

#region COM interface definition

/// <summary>
/// Contains parameters that influence operations that target a specific OPC item.
/// </summary>
[CLSCompliant(false)]
[ComVisible(true)]
[Description("Contains parameters that influence operations that target a specific OPC item.")]
[Guid("776CD206-1C58-4E31-A753-CFE977A3FC57")]
[InterfaceKind(ComInterfaceKind.Class)]
[MembersFrom(typeof(_Parameters))]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyAELinkParameters
{
    /// <summary>
    /// Object's own ToString, Equals, GetHashCode and GetType are declared again so COM clients can
    /// call them through this interface; an implementing class satisfies them with the members it
    /// inherits from System.Object.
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
    [Description("Gets the Type of the current Link.")]
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
    Type GetType();

    /// <summary>
    /// DispId 0 makes this the default member, so a COM client that uses the object where a value
    /// is expected gets the display string.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    [NotNull]
    string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [CanBeNull] set; }

    int LinkRetrialDelay { [Description("Link retrial delay. Number of milliseconds.")] get; set; }

    int BufferSize { [Description("Subscription buffer size.")] get; set; }

    int FastestNotificationRate { [Description("Fastest notification rate. Number of milliseconds.")] get; set; }

    int SlowestNotificationRate { [Description("Slowest notification rate. Number of milliseconds.")] get; set; }

}
#endregion
}
