/*
 * Declares the COM interface for parameters shared by every instance of the component, grouped
 * into four parameter objects for the client, engine, link and machine levels. Each group is a
 * settable property annotated not null, so a COM client can read a group or assign a replacement.
 * Only declarations appear here, and the implementing class holds the state.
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
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.Engine;

#endregion

#region COM interface definition

/// <summary>
/// Parameters that are always shared by all instances of the component.
/// </summary>
[CLSCompliant(false)]
[ComVisible(true)]
[Description("Parameters that are always shared by all instances of the component.")]
[Guid("4BF84E81-52FC-4736-817C-C1A8100E7E43")]
[InterfaceKind(ComInterfaceKind.Class)]
[MembersFrom(typeof(_Parameters))]
[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
public interface _EasyAESharedParameters
{
    /// <summary>
    /// The System.Object members are declared again so COM clients can reach them through this
    /// interface; an implementing class satisfies them with the members it inherits from Object.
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
    /// DispId 0 marks the default member that late-bound COM clients get when they use the object
    /// as a value.
    /// </summary>
    [DispId(0)]
    [CanBeNull]
    string DisplayString { [Description("The display string for the current object.")] get; }

    /// <summary>
    /// The getter is annotated never null, while the setter accepts null. Per the description, the
    /// name is empty when the parameter combination has no standard name.
    /// </summary>
    [NotNull]
    string StandardName { [Description("A symbolic name of the current parameter combination if it has a standard name. Empty otherwise.")] get; [CanBeNull] set; }

    /// <summary>
    /// Null is declared an invalid value, paired with ArgumentNullException, which matches the
    /// NotNull annotation. The same pairing recurs on each of the four groups below.
    /// </summary>
    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    EasyAEClientParameters ClientParameters { [Description("Contains parameters that influence operations that target a specific OPC server as a whole.")] get; set; }

    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    EasyAEEngineParameters EngineParameters { [Description("Contains parameters that influence the behavior of the component on the engine (global) level.")] get; set; }

    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_EasyOPC")]
    EasyAELinkParameters LinkParameters { [Description("A \"link\" represents a live subscription connection to OPC events. Contains parameters that influence how EasyOPC works with OPC event subscriptions.")] get; set; }

    [InvalidValueAttribute(null, typeof(ArgumentNullException))]
    [NotNull]
    EasyMachineParameters MachineParameters { [Description("Contains parameters related to operations that target a specific computer but not a specific OPC server, such as browsing for OPC servers using various methods.")] get; set; }

}
#endregion
}
