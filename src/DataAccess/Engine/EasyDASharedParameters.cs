/*
 * Holds the four parameter groups that every component instance shares (client, engine, machine
 * and topic) as one COM-visible, serializable object. Each group sits in a non-null field behind a
 * property setter. The setter unhooks the old group, hooks the new one and raises PropertyChanged,
 * so a change inside any group reappears on this object under a prefixed name such as "Client.X".
 * Binary serialization, XML reading and writing, designer reset and cloning all go through these
 * same properties. Equality and hashing compare all four groups by value, and ToString uses that
 * equality to print defaults.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections;
using BriviNex.BaseLib.Composition;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using BriviNex.EasyOpc.Engine;

#pragma warning disable 1591

namespace BriviNex.EasyOpc.DataAccess.Engine
{
[Serializable]
[Guid("2DDD07B1-E93E-4ECF-A88C-3E44AD7300B9")]
[ClassInterface(ClassInterfaceType.None)]
[CLSCompliant(true)]
[ComDefaultInterface(typeof(_EasyDASharedParameters))]
[ComVisible(true)]
[Description("Parameters that are always shared by all instances of the component.")]
[Designable]
[MembersFrom(typeof(_Parameters))]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDASharedParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Instances(typeof(EasyDASharedParameters))]
[KnownType(typeof(EasyDAEngineParameters))]
[System.Runtime.Serialization.KnownType(typeof(BriviNex.EasyOpc.Engine.EasyMachineParameters))]
[KnownType(typeof(EasyDAClientParameters))]
[KnownType(typeof(EasyDATopicParameters))]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class EasyDASharedParameters :
    Parameters, _EasyDASharedParameters, ICloneable, INotifyPropertyChanged
{
/// <summary>
/// Backing delegate for the PropertyChanged event. It is NonSerialized, so subscribers are not
/// written out with the object, and only the lock-free event accessors change it.
/// </summary>
[NonSerialized]
private PropertyChangedEventHandler _propertyChanged;

/// <summary>
/// Client group. The invariant requires it to be non-null, and the ClientParameters setter keeps
/// this object subscribed to its PropertyChanged.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[NotNull]
private EasyDAClientParameters _clientParameters;

/// <summary>
/// Engine group, kept non-null and subscribed through the EngineParameters setter in the same way.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[NotNull]
private EasyDAEngineParameters _engineParameters;

/// <summary>
/// Machine group, kept non-null and subscribed through the MachineParameters setter.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[NotNull]
private EasyMachineParameters _machineParameters;

/// <summary>
/// Topic group, kept non-null and subscribed through the TopicParameters setter.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[NotNull]
private EasyDATopicParameters _topicParameters;

#region Implementation of _EasyDASharedParameters interface.

    string _EasyDASharedParameters.DisplayString
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Returns ToString, so COM clients see "(Default)" whenever the value equals a fresh
            // default instance.
            string result = this.ToString();
            return result;
        }
    }


    string _EasyDASharedParameters.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Casting to the _Parameters interface reaches that interface's implementation of
            // StandardName. Both accessors here only forward to it.
            string result = ((_Parameters)this).StandardName;
            return result;
        }
        set
        {
            ((_Parameters)this).StandardName = value;
        }
    }


#pragma warning disable 108
    /// <summary>
    /// Explicit interface member that lets COM clients ask for the runtime type. Warning 108 is
    /// silenced because the name hides the inherited object.GetType.
    /// </summary>
    Type _EasyDASharedParameters.GetType()
#pragma warning restore 108
    {
        // object.GetType is not virtual and returns the runtime type, so a derived instance
        // reports its own type rather than EasyDASharedParameters.
        Type result = base.GetType();
        return result;
    }


#pragma warning restore 1591
#endregion


#region Default parameters value
[NotNull]
public static EasyDASharedParameters Default
{
get
{
Contract.Ensures(Contract.Result<EasyDASharedParameters>() != null);
// A new instance is built on every read, so comparisons against Default, as in ToString, depend on
// value equality rather than identity.
EasyDASharedParameters result = new EasyDASharedParameters();
return result;
}
}
#pragma warning restore 1591
#endregion

#region Operators

/// <summary>Compares two instances of this type and determines whether the first one is equal to the second one.</summary>
public static bool operator ==([CanBeNull] EasyDASharedParameters left, [CanBeNull] EasyDASharedParameters right)
{
// The two-argument Equals here is the static object.Equals. It returns true when both sides are
// null or the same reference and false when only one is null. Otherwise it calls the overridden
// Equals(object) on left.
bool result =
Equals(left, right);
return result;
}


/// <summary>Compares two instances of this type and determines whether the first one is not equal to the second one.</summary>
public static bool operator !=([CanBeNull] EasyDASharedParameters left, [CanBeNull] EasyDASharedParameters right)
{
// Defined as the exact negation of the same call, so == and != can never disagree.
bool result =
!Equals(left, right);
return result;
}

#pragma warning restore 1591
#endregion

#region _EasyDAClientParameters property ClientParameters

/// <summary>Application's OPC DA client-related parameters.</summary>
[Description("Contains parameters that influence operations that target a specific OPC server as a whole.")]
[PropertyBehavior(true)]
[DataMember]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(EasyDAClientParameters))]
[InvalidValue(null, typeof(ArgumentNullException))]
public EasyDAClientParameters ClientParameters
{
get
{
Contract.Ensures(Contract.Result<EasyDAClientParameters>() != null);
EasyDAClientParameters result = this._clientParameters;
return result;
}
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
set
{
// A null value fails here with ArgumentNullException, which keeps the non-null invariant on the
// field true.
Contract.Requires<ArgumentNullException>(value != null);
// Assigning a group that equals the current one by its == operator returns early, with no
// resubscription and no event.
if (value == this._clientParameters)
return;

// Dispose of the current event subscriptions in the root object.
if (this.HasClient())
this._clientParameters.PropertyChanged -= this.ClientParametersOnPropertyChanged;


// Set the internal member.
this._clientParameters = value;
// By now the old group has been unhooked, if one was set. The order unhook, store, hook, notify
// leaves exactly one subscription into this object, so a replaced group stops forwarding its
// changes here.
Contract.Assert(this._clientParameters != null);


// Hook up the event subscriptions to the new object.
this._clientParameters.PropertyChanged += this.ClientParametersOnPropertyChanged;


// Signal the change of the property.
this.OnPropertyChanged("ClientParameters");
}
}
#pragma warning restore 1591
#endregion

#region _EasyDAEngineParameters property EngineParameters

/// <summary>Application's OPC DA engine parameters.</summary>
[Description("Contains parameters that influence the behavior of the component on the engine (global) level.")]
[PropertyBehavior(true)]
[DataMember]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAEngineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(EasyDAEngineParameters))]
[InvalidValue(null, typeof(ArgumentNullException))]
public EasyDAEngineParameters EngineParameters
{
get
{
Contract.Ensures(Contract.Result<EasyDAEngineParameters>() != null);
EasyDAEngineParameters result = this._engineParameters;
return result;
}
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
set
{
Contract.Requires<ArgumentNullException>(value != null);
// Same sequence as ClientParameters: early return on an equal value, then unhook, store, hook and
// raise "EngineParameters".
if (value == this._engineParameters)
return;

// Dispose of the current event subscriptions in the root object.
if (this.HasEngine())
this._engineParameters.PropertyChanged -= this.EngineParametersOnPropertyChanged;


// Set the internal member.
this._engineParameters = value;
Contract.Assert(this._engineParameters != null);


// Hook up the event subscriptions to the new object.
this._engineParameters.PropertyChanged += this.EngineParametersOnPropertyChanged;


// Signal the change of the property.
this.OnPropertyChanged("EngineParameters");
}
}
#pragma warning restore 1591
#endregion

#region _EasyMachineParameters property MachineParameters

/// <summary>Application's machine parameters.</summary>
[Description("Contains parameters related to operations that target a specific computer but not a specific OPC server, such as browsing for OPC servers using various methods.")]
[PropertyBehavior(true)]
[DataMember]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[ValidValues("BriviNex.EasyOpcClassicFactory.Engine.EasyMachineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(EasyMachineParameters))]
[InvalidValue(null, typeof(ArgumentNullException))]
public EasyMachineParameters MachineParameters
{
get
{
Contract.Ensures(Contract.Result<EasyMachineParameters>() != null);
EasyMachineParameters result = this._machineParameters;
return result;
}
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
set
{
Contract.Requires<ArgumentNullException>(value != null);
// The equality result for the machine group goes through ObjectUtilities.IsTrue. After that the
// setter follows the same unhook, store, hook and notify sequence as the other groups.
if (ObjectUtilities.IsTrue(value == this._machineParameters))
return;

// Dispose of the current event subscriptions in the root object.
if (this.HasMachine())
this._machineParameters.PropertyChanged -= this.MachineParametersOnPropertyChanged;


// Set the internal member.
this._machineParameters = value;
Contract.Assert(this._machineParameters != null);


// Hook up the event subscriptions to the new object.
this._machineParameters.PropertyChanged += this.MachineParametersOnPropertyChanged;


// Signal the change of the property.
this.OnPropertyChanged("MachineParameters");
}
}
#pragma warning restore 1591
#endregion

#region _EasyDATopicParameters property TopicParameters

/// <summary>Application's OPC DA item parameters.</summary>
[ContractVerification(false)]
[Description("Contains parameters that influence operations that target a specific OPC item.")]
[PropertyBehavior(true)]
[DataMember]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDATopicParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[ValidValues(typeof(EasyDATopicParameters))]
[InvalidValue(null, typeof(ArgumentNullException))]
public EasyDATopicParameters TopicParameters
{
get
{
Contract.Ensures(Contract.Result<EasyDATopicParameters>() != null);
EasyDATopicParameters result = this._topicParameters;
return result;
}
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
set
{
Contract.Requires<ArgumentNullException>(value != null);
// Same sequence as the other setters. Once hooked, a change inside the new topic group surfaces as
// "Topic." followed by its property name.
if (value == this._topicParameters)
return;

// Dispose of the current event subscriptions in the root object.
if (this.HasTopic())
this._topicParameters.PropertyChanged -= this.TopicParametersOnPropertyChanged;


// Set the internal member.
this._topicParameters = value;
Contract.Assert(this._topicParameters != null);


// Hook up the event subscriptions to the new object.
this._topicParameters.PropertyChanged += this.TopicParametersOnPropertyChanged;


// Signal the change of the property.
this.OnPropertyChanged("TopicParameters");
}
}
#pragma warning restore 1591
#endregion

#region Overridden Object methods

public override bool Equals([CanBeNull] object obj)
{
#pragma warning disable 1591
bool result;
#pragma warning restore
// The checks run in this order: null gives false, the same reference gives true, and a different
// exact runtime type gives false. As a result, a derived instance never equals a base one.
if (obj is null)
result = false;


else if (ReferenceEquals(this, obj))
result = true;

// ReSharper disable once RedundantArgumentName
else if (obj.GetType() != this.GetType())
result = false;

else
result = this.Equals((EasyDASharedParameters)obj);


return result;
}


public override int GetHashCode()
{
#pragma warning disable 1591
// Combines the group hashes c, e, m, t as ((c*397 ^ e)*397 ^ m)*397 ^ t. The leading 0*397 is zero
// and adds nothing. Example with c=1, e=2, m=3, t=4: 397^2=399, 399*397=158403, ^3 gives 158400,
// *397 gives 62884800, ^4 gives 62884804. Equals uses the same four groups, so equal objects hash
// equally provided each group's hash agrees with its own Equals.
int result =
((((unchecked(0 * 397) ^ this.ClientParameters.GetHashCode()) * 397 ^ this.EngineParameters.GetHashCode()) * 397 ^ this.MachineParameters.GetHashCode()) * 397 ^ this.TopicParameters.GetHashCode());
#pragma warning restore
return result;
}


[NotNull]
public override string ToString()
{
Contract.Ensures(Contract.Result<string>() != null);
// Compares by value against a fresh default instance, so any object whose four groups equal the
// defaults prints "(Default)". Otherwise the base ToString decides.
string result = (this == Default) ? "(Default)" : base.ToString();
return result;
}


#pragma warning restore 1591
#endregion

#region soft-reset

/// <summary>Sets the specific properties back to their default values.</summary>
public void Reset()
{
// Resets run in client, engine, machine, topic order. Each goes through its property setter, so
// every group that actually changes raises its own PropertyChanged.
this.ResetClientParameters();
this.ResetEngineParameters();
this.ResetMachineParameters();
this.ResetTopicParameters();
}


#pragma warning restore 1591
#endregion

object ICloneable.Clone()
{
Contract.Ensures(Contract.Result<object>() != null);
// Forwards to the private Clone, which builds the copy with the copy constructor taking this
// instance.
object result = this.Clone();
return result;
}


/// <summary>Occurs when a property value changes.</summary>
[Description("Occurs when a property value changes.")]
public event PropertyChangedEventHandler PropertyChanged
{
add
{
// Lock-free subscription. The handler is combined into a snapshot, and the result is published
// with CompareExchange. If another thread changed the field in between, the returned value differs
// from the snapshot and the loop retries from that newer value, so no concurrent subscription is
// lost.
PropertyChangedEventHandler oldHandler, newHandler, currentHandler = this._propertyChanged;
do
{
oldHandler = currentHandler;
newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
currentHandler = Interlocked.CompareExchange(ref this._propertyChanged, newHandler, oldHandler);
}
while (!ReferenceEquals(currentHandler, oldHandler));
}
remove
{
// Mirrors add. Delegate.Remove returns the list unchanged when value is not subscribed, and null
// once the last handler is gone; either result is published with the same retry loop.
PropertyChangedEventHandler oldHandler, newHandler, currentHandler = this._propertyChanged;
do
{
oldHandler = currentHandler;
newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
currentHandler = Interlocked.CompareExchange(ref this._propertyChanged, newHandler, oldHandler);
}
while (!ReferenceEquals(currentHandler, oldHandler));
}
}


/// <summary>Serialization helper.</summary>
[SecurityCritical]
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
{
Contract.Requires<ArgumentNullException>(info != null);
Contract.Requires(info != null);
// Base data is written first. The four groups follow under the keys Client, Engine, Machine and
// Topic, which match the XML element names used below.
base.GetObjectData(info, context);

info.AddValue("Client", this.ClientParameters);
info.AddValue("Engine", this.EngineParameters);
info.AddValue("Machine", this.MachineParameters);
info.AddValue("Topic", this.TopicParameters);
}


/// <summary>Called after the <see cref="PropertyChanged"/> event is raised. Allows the derived
/// class to provide additional processing or monitoring.</summary>
[SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
{
// The delegate is copied to a local first, so a handler removed on another thread between the null
// check and the call cannot cause a NullReferenceException. When no argument is given,
// CallerMemberName supplies the caller's member name.
var handler = this._propertyChanged;
handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}


// Reads XML element to the object.
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected override void ReadXmlElement(System.Xml.XmlReader reader)
{
Contract.Requires<ArgumentNullException>(reader != null);
NoContract.RequiresNotNull(reader, "reader");
// Base content is read first, then the groups in the order Engine, Machine, Client, Topic.
// WriteXmlElement uses the same names and order, so keep both methods in step when adding or
// renaming a group.
base.ReadXmlElement(reader);

// Each group's Default is handed to DeserializeWithDefault as the fallback. Every assignment runs
// the property setter, so reading rewires forwarding and raises PropertyChanged for each group
// that differs from the current one.
this.EngineParameters = reader.DeserializeWithDefault<EasyDAEngineParameters>("Engine", this.XmlNs, EasyDAEngineParameters.Default);
this.MachineParameters = reader.DeserializeWithDefault<EasyMachineParameters>("Machine", this.XmlNs, EasyMachineParameters.Default);
this.ClientParameters = reader.DeserializeWithDefault<EasyDAClientParameters>("Client", this.XmlNs, EasyDAClientParameters.Default);
this.TopicParameters = reader.DeserializeWithDefault<EasyDATopicParameters>("Topic", this.XmlNs, EasyDATopicParameters.Default);
}


// Writes the object to an XML element.
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected override void WriteXmlElement(System.Xml.XmlWriter writer)
{
Contract.Requires<ArgumentNullException>(writer != null);
NoContract.RequiresNotNull(writer, "writer");
// Base content is written first, then the groups in the same order ReadXmlElement reads them.
base.WriteXmlElement(writer);

// Each group is passed together with a fresh Default of its type, which SerializeWithDefault
// receives alongside the current value.
writer.SerializeWithDefault("Engine", this.XmlNs, this.EngineParameters, EasyDAEngineParameters.Default);
writer.SerializeWithDefault("Machine", this.XmlNs, this.MachineParameters, EasyMachineParameters.Default);
writer.SerializeWithDefault("Client", this.XmlNs, this.ClientParameters, EasyDAClientParameters.Default);
writer.SerializeWithDefault("Topic", this.XmlNs, this.TopicParameters, EasyDATopicParameters.Default);
}


[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
protected bool Equals([NotNull] EasyDASharedParameters other)
{
// Compares the four groups pairwise through their virtual Equals(object). The cast to object lets
// overrides in the group types apply, and the && chain stops at the first mismatch. Equals(object)
// calls this only after ruling out null, the same reference and a type mismatch.
Contract.Requires<ArgumentNullException>(other != null);
// ReSharper disable RedundantNameQualifier, ArrangeRedundantParentheses
#pragma warning disable 1591
return
((((object)this.ClientParameters).Equals(other.ClientParameters)) &&
(((object)this.EngineParameters).Equals(other.EngineParameters)) &&
(((object)this.MachineParameters).Equals(other.MachineParameters)) &&
(((object)this.TopicParameters).Equals(other.TopicParameters)));
#pragma warning restore 1591
// ReSharper restore RedundantNameQualifier, ArrangeRedundantParentheses
}


#region soft-reset

// Resets the specific property back to its default value.
protected void ResetClientParameters()
{
// Assigns a fresh default through the setter, so the old group is unhooked and an event is raised
// only if the value differed.
this.ClientParameters = EasyDAClientParameters.Default;
}


// Serialization helper.
protected bool ShouldSerializeClientParameters()
{
// Follows the System.ComponentModel ShouldSerialize/Reset naming convention. The group is reported
// for persisting only when it differs from a fresh default, as judged by the group type's ==
// operator.
bool result = (!(this.ClientParameters == EasyDAClientParameters.Default));
return result;
}


// Resets the specific property back to its default value.
protected void ResetEngineParameters()
{
// Same as ResetClientParameters, for the engine group.
this.EngineParameters = EasyDAEngineParameters.Default;
}


// Serialization helper.
protected bool ShouldSerializeEngineParameters()
{
// Same test as ShouldSerializeClientParameters, for the engine group.
bool result = (!(this.EngineParameters == EasyDAEngineParameters.Default));
return result;
}


// Resets the specific property back to its default value.
protected void ResetMachineParameters()
{
// Same as ResetClientParameters, for the machine group.
this.MachineParameters = EasyMachineParameters.Default;
}


// Serialization helper.
protected bool ShouldSerializeMachineParameters()
{
// Same test as ShouldSerializeClientParameters, for the machine group.
bool result = (!(this.MachineParameters == EasyMachineParameters.Default));
return result;
}


// Resets the specific property back to its default value.
protected void ResetTopicParameters()
{
// Same as ResetClientParameters, for the topic group.
this.TopicParameters = EasyDATopicParameters.Default;
}


// Serialization helper.
protected bool ShouldSerializeTopicParameters()
{
// Same test as ShouldSerializeClientParameters, for the topic group.
bool result = (!(this.TopicParameters == EasyDATopicParameters.Default));
return result;
}


#pragma warning restore 1591
#endregion

// Get XML Namespace specification.
[NotNull]
private string XmlNs
{
get
{
Contract.Ensures(Contract.Result<string>() != null);
// Both XML methods use this namespace for every group element, so it must be the same when reading
// and writing.
string result = ObjectUtilities.DataContractStaticNamespace<EasyDASharedParameters>(this);
return result;
}
}


// Creates and returns a copy of the object.
[NotNull]
private EasyDASharedParameters Clone()
{
Contract.Ensures(Contract.Result<EasyDASharedParameters>() != null);
// The copy constructor receives this instance; the explicit ICloneable.Clone returns the result as
// object.
var result = new EasyDASharedParameters(this);
return result;
}


private void ClientParametersOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
{
Contract.Requires<ArgumentNullException>(sender != null);
Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null);

// A child change named "X" is raised again here as "Client.X". A null child name gives just
// "Client.", because string concatenation treats null as empty.
this.OnPropertyChanged("Client." + propertyChangedEventArgs.PropertyName);
}


private void EngineParametersOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
{
Contract.Requires<ArgumentNullException>(sender != null);
Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null);

// Engine counterpart: "X" becomes "Engine.X".
this.OnPropertyChanged("Engine." + propertyChangedEventArgs.PropertyName);
}


// Returns 'true' if _clientParameters is assigned a non-null value.
[ContractVerification(false)]
private bool HasClient()
{
// Lets the setters skip unhooking while the field is still null, which can happen only before its
// first assignment.
bool result = (this._clientParameters != null);
return result;
}


// Returns 'true' if _engineParameters is assigned a non-null value.
[ContractVerification(false)]
private bool HasEngine()
{
bool result = (this._engineParameters != null);
return result;
}


// Returns 'true' if _machineParameters is assigned a non-null value.
[ContractVerification(false)]
private bool HasMachine()
{
bool result = (this._machineParameters != null);
return result;
}


// Returns 'true' if _topicParameters is assigned a non-null value.
[ContractVerification(false)]
private bool HasTopic()
{
bool result = (this._topicParameters != null);
return result;
}


private void MachineParametersOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
{
Contract.Requires<ArgumentNullException>(sender != null);
Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null);

// Machine counterpart: "X" becomes "Machine.X".
this.OnPropertyChanged("Machine." + propertyChangedEventArgs.PropertyName);
}


private void TopicParametersOnPropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs propertyChangedEventArgs)
{
Contract.Requires<ArgumentNullException>(sender != null);
Contract.Requires<ArgumentNullException>(propertyChangedEventArgs != null);

// Topic counterpart: "X" becomes "Topic.X".
this.OnPropertyChanged("Topic." + propertyChangedEventArgs.PropertyName);
}


#region Class Invariant

/// <summary>
/// Code Contracts object invariant: all four groups stay non-null. The getters' Ensures and the
/// unconditional unhooking after each Has check depend on it.
/// </summary>
[ContractInvariantMethod]
private void ObjectInvariant()
{
Contract.Invariant(this._clientParameters != null);
Contract.Invariant(this._engineParameters != null);
Contract.Invariant(this._machineParameters != null);
Contract.Invariant(this._topicParameters != null);
}

#endregion
}
} // BriviNex.EasyOpc.DataAccess.Engine
