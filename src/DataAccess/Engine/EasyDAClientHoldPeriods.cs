using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;

using JetBrains.Annotations;

using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.DataAccess.Engine
{

/// <summary>
/// Contains optimization parameters that reduce the load on the OPC server by keeping the connections open
/// should they be soon needed again.
/// </summary>
[Serializable]
[CLSCompliant(true)]
[ComVisible(true)]
[Description("Contains optimization parameters that reduce the load on the OPC server by keeping the connections open should they be soon needed again.")]
[Guid("D4F970F7-2E42-4883-996D-928390E5DA13")]
[Designable]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientHoldPeriodsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Instances(typeof(EasyDAClientHoldPeriods))]
[MembersFrom(typeof(BaseLib._Parameters))]
[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_EasyDAClientHoldPeriods))]
[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class EasyDAClientHoldPeriods : BaseLib.Parameters, _EasyDAClientHoldPeriods, ICloneable, INotifyPropertyChanged
{
    /// <summary>
    /// Default value of the <see cref="ItemDetach"/> property.
    /// </summary>
    public const int DefaultItemDetach = 5000;

    /// <summary>
    /// Default value of the <see cref="ServerDetach"/> property.
    /// </summary>
    public const int DefaultServerDetach = 10000;

    /// <summary>
    /// Default value of the <see cref="TopicRead"/> property.
    /// </summary>
    public const int DefaultTopicRead = 30000;

    /// <summary>
    /// Default value of the <see cref="TopicWrite"/> property.
    /// </summary>
    public const int DefaultTopicWrite = 30000;

    /// <summary>
    /// Provides a fresh copy of the default EasyDAClientHoldPeriods.
    /// </summary>
    [NotNull]
    public static EasyDAClientHoldPeriods Default
    {
        get
        {
            Contract.Ensures(Contract.Result<EasyDAClientHoldPeriods>() != null);

            // A new instance on every call, so a caller that changes the result does not affect
            // the defaults seen by anyone else.
            return (new());
        }
    }

    /// <summary>
    /// Handlers are not serialized, so a deserialized instance starts with no subscribers.
    /// OnPropertyChanged tolerates the null field.
    /// </summary>
    [NonSerialized]
    private PropertyChangedEventHandler? _propertyChanged;

    #region Properties

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _itemDetach;

    /// <summary>
    /// After an Item object is detached (UnsubscribeItem after SubscribeItem), connection to the OPC item
    /// will be maintained at least for the time period specified here.
    /// </summary>
    [DataMember]
    [DefaultValue(5000)]
    [Description("After an Item object is detached (UnsubscribeItem after SubscribeItem), connection to the OPC item will be maintained at least for the time period specified here.")]
    [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(Int32.MaxValue)]
    [PropertyBehavior(true)]
    [Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_SubscribeItem")]
    [SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_UnsubscribeItem")]
    public int ItemDetach
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);

            return (_itemDetach);
        }
        set
        {
            // Valid range is 0 through Int32.MaxValue; any negative value throws
            // ArgumentOutOfRangeException. This is what lets the getter and the object invariant
            // promise a non-negative value.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

            // Assigning the current value is a no-op and raises no PropertyChanged.
            if (value == _itemDetach)
                return;
            _itemDetach = value;
            // Raised after the field is stored, so handlers reading the property see the new
            // value. CallerMemberName supplies "ItemDetach" as the property name.
            OnPropertyChanged();
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _serverDetach;

    /// <summary>
    /// After a server object is detached, connection to the OPC server will be maintained at least for the time period specified here.
    /// </summary>
    [DataMember]
    [DefaultValue(10000)]
    [Description("After a server object is detached, connection to the OPC server will be maintained at least for the time period specified here.")]
    [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(Int32.MaxValue)]
    [PropertyBehavior(true)]
    [Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    public int ServerDetach
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);

            return (_serverDetach);
        }
        set
        {
            // Same rule as ItemDetach: negatives are rejected, and unchanged values raise no
            // event.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

            if (value == _serverDetach)
                return;
            _serverDetach = value;
            OnPropertyChanged();
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _topicRead;

    /// <summary>
    /// After an item read call, connection to an OPC item will be maintained at least for the time period specified here.
    /// </summary>
    [DataMember]
    [DefaultValue(30000)]
    [Description("After an item read call, connection to an OPC item will be maintained at least for the time period specified here.")]
    [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(Int32.MaxValue)]
    [PropertyBehavior(true)]
    [Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    public int TopicRead
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);

            return (_topicRead);
        }
        set
        {
            // Same rule as ItemDetach: negatives are rejected, and unchanged values raise no
            // event.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

            if (value == _topicRead)
                return;
            _topicRead = value;
            OnPropertyChanged();
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _topicWrite;

    /// <summary>
    /// After an item write call, connection to an OPC item will be maintained at least for the time period specified here.
    /// </summary>
    [DataMember]
    [DefaultValue(30000)]
    [Description("After an item write call, connection to an OPC item will be maintained at least for the time period specified here.")]
    [InvalidValue(Int32.MinValue, typeof(ArgumentOutOfRangeException))]
    [InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
    [ValidValue(0)]
    [ValidValue(1)]
    [ValidValue(2222)]
    [ValidValue(33333333)]
    [ValidValue(Int32.MaxValue)]
    [PropertyBehavior(true)]
    [Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
    public int TopicWrite
    {
        get
        {
            Contract.Ensures(Contract.Result<int>() >= 0);

            return (_topicWrite);
        }
        set
        {
            // Same rule as ItemDetach: negatives are rejected, and unchanged values raise no
            // event.
            Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

            if (value == _topicWrite)
                return;
            _topicWrite = value;
            OnPropertyChanged();
        }
    }

    #endregion

    /// <summary>
    /// Copies all fields of this record to another record instance.
    /// </summary>
    /// <param name="target">Target record, field values will be changed to this instance's field values.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void CopyTo([NotNull] EasyDAClientHoldPeriods target)
    {
        Contract.Requires<ArgumentNullException>(target != null, nameof(target));

        // Copying goes through the target's setters. The target therefore raises PropertyChanged
        // once for each value that actually differs, and nothing for values already equal.
        target.ItemDetach = ItemDetach;
        target.ServerDetach = ServerDetach;
        target.TopicRead = TopicRead;
        target.TopicWrite = TopicWrite;
    }

    /// <summary>
    /// Returns a value indicating whether two instances are equal.
    /// </summary>
    /// <param name="clientHoldPeriods1">First instance to compare, or a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</param>
    /// <param name="clientHoldPeriods2">Second instance to compare, or a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</param>
    /// <returns>
    /// True if both <paramref name="clientHoldPeriods1"/> and <paramref name="clientHoldPeriods2"/> are <b>null</b> references
    /// (<b>Nothing</b> in Visual Basic), or when either <paramref name="clientHoldPeriods1"/> or <paramref name="clientHoldPeriods2"/> is
    /// not <b>null</b> and they are considered equal, false otherwise.
    /// </returns>
    public static bool operator ==([CanBeNull] EasyDAClientHoldPeriods? clientHoldPeriods1, [CanBeNull] EasyDAClientHoldPeriods? clientHoldPeriods2)
    {
        // Catches both-null and same-instance in one test.
        if (ReferenceEquals(clientHoldPeriods1, clientHoldPeriods2))
            return true;
        // Only one side can be null here. Returning early keeps Equals from being called on a null
        // reference.
        if ((clientHoldPeriods1 is null) || (clientHoldPeriods2 is null))
            return false;
        return clientHoldPeriods1.Equals(clientHoldPeriods2);
    }

    /// <summary>
    /// Returns a value indicating whether two instances are different.
    /// </summary>
    /// <param name="clientHoldPeriods1">First instance to compare, or a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</param>
    /// <param name="clientHoldPeriods2">Second instance to compare, or a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</param>
    /// <returns>
    /// False if both <paramref name="clientHoldPeriods1"/> and <paramref name="clientHoldPeriods2"/> are <b>null</b> references
    /// (<b>Nothing</b> in Visual Basic), or when either <paramref name="clientHoldPeriods1"/> or <paramref name="clientHoldPeriods2"/> is
    /// not <b>null</b> and they are considered equal, true otherwise.
    /// </returns>
    public static bool operator !=([CanBeNull] EasyDAClientHoldPeriods? clientHoldPeriods1, [CanBeNull] EasyDAClientHoldPeriods? clientHoldPeriods2)
    {
        return !(clientHoldPeriods1 == clientHoldPeriods2);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns>
    /// True if <paramref name="obj"/> is of the same type and considered equal; otherwise, false.
    /// </returns>
    public override bool Equals(object? obj)
    {
        // Exact runtime types must match, so a derived instance never equals a base instance. This
        // keeps Equals symmetric in both directions.
        if ((obj is null) || (GetType() != obj.GetType()))
            return false;
        return Equals((EasyDAClientHoldPeriods) obj);
    }

    /// <summary>
    /// Serves as a hash function for this type.
    /// </summary>
    /// <returns>A hash code for the current instance.</returns>
    public override int GetHashCode()
    {
        // XOR of the four periods. Equal values cancel out, so the defaults hash to 5000 ^ 10000 ^
        // 30000 ^ 30000 = 5000 ^ 10000 = 13464, because TopicRead and TopicWrite drop out. The
        // hash reads the same four properties that Equals compares, so equal instances always hash
        // alike.
        return
            ItemDetach.GetHashCode() ^
            ServerDetach.GetHashCode() ^
            TopicRead.GetHashCode() ^
            TopicWrite.GetHashCode();
    }

    /// <summary>
    /// Supports cloning, which creates a new record that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    object ICloneable.Clone()
    {
        Contract.Ensures(Contract.Result<object>() != (object?) null);

        return (Clone());
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    /// <seealso cref="OnPropertyChanged"/>
    [Description("Occurs when a property value changes.")]
    public event PropertyChangedEventHandler? PropertyChanged
    {
        add
        {
            // Lock-free subscribe. Take a snapshot of the current handler list, then build the new
            // list from that snapshot.
            PropertyChangedEventHandler? handler1 = _propertyChanged;

            PropertyChangedEventHandler? handler2;
            do
            {
                handler2 = handler1;
                PropertyChangedEventHandler? handler3 = (PropertyChangedEventHandler?) Delegate.Combine(handler2, value);
                // The new list is stored only if the field still holds the snapshot. If another
                // thread changed it in between, CompareExchange returns that newer list and the
                // loop retries with it, so no concurrent add or remove is lost.
                handler1 = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, handler3, handler2);
            }
            while (!ReferenceEquals(handler1, handler2));
        }
        remove
        {
            PropertyChangedEventHandler? handler1 = _propertyChanged;

            PropertyChangedEventHandler? handler2;
            do
            {
                handler2 = handler1;
                PropertyChangedEventHandler? handler3 = (PropertyChangedEventHandler?) Delegate.Remove(handler2, value);
                // Same retry loop as add. Removing a handler that is not subscribed leaves the
                // list as it was, and the loop still ends after one pass.
                handler1 = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, handler3, handler2);
            }
            while (!ReferenceEquals(handler1, handler2));
        }
    }

    /// <summary>
    /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
    /// <param name="context">The destination for this serialization.</param>
    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="info"/> is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).</para>
    /// </exception>
    [SecurityCritical]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Contract.Requires(info != null);

        NoContract.RequiresNotNull(info, nameof(info));

        // Base data is added first so the base type's values are stored along with these four.
        base.GetObjectData(info, context);

        // These names are the keys in the SerializationInfo. Lookup is by name, so the order here
        // need not match the XML order, but renaming a key breaks reading data already saved.
        info.AddValue("TopicRead", TopicRead);
        info.AddValue("TopicWrite", TopicWrite);
        info.AddValue("ServerDetach", ServerDetach);
        info.AddValue("ItemDetach", ItemDetach);
    }

    string _EasyDAClientHoldPeriods.DisplayString
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            return (ToString()!);
        }
    }

    string _EasyDAClientHoldPeriods.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            // Forwarded through the base interface, so the COM interface and the base class share
            // one StandardName value.
            return (((BaseLib._Parameters)this).StandardName);
        }
        set => ((BaseLib._Parameters)this).StandardName = value;
    }

    /// <summary>
    /// Indicates whether the current instance is equal to another instance of the same type.
    /// </summary>
    /// <param name="other">EasyDAClientHoldPeriods record to compare with.</param>
    /// <returns>
    /// True if the current instance is equal to the <paramref name="other"/> parameter;
    /// otherwise, false.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected bool Equals([NotNull] EasyDAClientHoldPeriods other)
    {
        Contract.Requires<ArgumentNullException>(other != null, nameof(other));

        return
            other.ItemDetach == ItemDetach &&
            other.ServerDetach == ServerDetach &&
            other.TopicRead == TopicRead &&
            other.TopicWrite == TopicWrite;
    }

    /// <summary>
    /// Called whenever a property value changes.
    /// </summary>
    /// <seealso cref="PropertyChanged"/>
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected virtual void OnPropertyChanged([CanBeNull] [CallerMemberName] string? propertyName = null)
    {
        // ReSharper disable once AssignNullToNotNullAttribute
        _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// When overridden in a derived class, deserializes the content of the parameters,
    /// including the enclosing element.
    /// </summary>
    /// <param name="reader">Xml reader which is used as a source of data.</param>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="reader"/> is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).
    /// </exception>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(System.Xml.XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, nameof(reader));

        NoContract.RequiresNotNull(reader, nameof(reader));

        // Base content comes first in the element, ahead of the four periods, as WriteXmlElement
        // also writes it.
        base.ReadXmlElement(reader);
        
        // Elements are read forward in this fixed order, which must match the order
        // WriteXmlElement writes them. Each read gets the matching Default constant as its
        // fallback.
        ItemDetach = reader.ReadElementContentAsIntWithDefault("ItemDetach", XmlNs, DefaultItemDetach);
        ServerDetach = reader.ReadElementContentAsIntWithDefault("ServerDetach", XmlNs, DefaultServerDetach);
        TopicRead = reader.ReadElementContentAsIntWithDefault("TopicRead", XmlNs, DefaultTopicRead);
        TopicWrite = reader.ReadElementContentAsIntWithDefault("TopicWrite", XmlNs, DefaultTopicWrite);
    }

    /// <summary>
    /// When overridden in a derived class, serializes the content of the parameters,
    /// including the enclosing element.
    /// </summary>
    /// <param name="writer">Xml writer which is used as a target for data.</param>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="writer"/> is a <b>null</b> reference (<b>Nothing</b> in Visual Basic).
    /// </exception>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(System.Xml.XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, nameof(writer));

        NoContract.RequiresNotNull(writer, nameof(writer));

        base.WriteXmlElement(writer);

        // The same Default constants are passed here as in ReadXmlElement. A constant changed on
        // one side only would make saved and loaded values disagree.
        writer.WriteElementStringAsIntWithDefault("ItemDetach", XmlNs, ItemDetach, DefaultItemDetach);
        writer.WriteElementStringAsIntWithDefault("ServerDetach", XmlNs, ServerDetach, DefaultServerDetach);
        writer.WriteElementStringAsIntWithDefault("TopicRead", XmlNs, TopicRead, DefaultTopicRead);
        writer.WriteElementStringAsIntWithDefault("TopicWrite", XmlNs, TopicWrite, DefaultTopicWrite);
    }

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);

            // The namespace comes from this instance's data contract. Reading and writing both use
            // it, so both sides agree on element names.
            return (ObjectUtilities.DataContractStaticNamespace(this));
        }
    }

    /// <summary>
    /// Creates a copy of this instance.
    /// </summary>
    [NotNull]
    private EasyDAClientHoldPeriods Clone()
    {
        Contract.Ensures(Contract.Result<EasyDAClientHoldPeriods>() != null);

        // Goes through the constructor that takes an existing instance. The result is a separate
        // object, so later changes to either one do not reach the other.
        EasyDAClientHoldPeriods result = new(this);
        return result;
    }

    /// <summary>
    /// Reports the runtime type through the COM interface, using object's GetType.
    /// </summary>
    Type _EasyDAClientHoldPeriods.GetType() =>
        base.GetType();

    #region Contracts

        /// <summary>
        /// Object invariant.
        /// </summary>
        [ContractInvariantMethod]
        protected override void __n0b645b34a53a190514324bd4()
        {
            // The base invariant is checked first, then the four non-negative periods.
            base.__n0b645b34a53a190514324bd4();

            // These four invariants mirror the setter preconditions. A field written without going
            // through its setter would have to keep the same range.
            Contract.Invariant(_itemDetach >= 0);
            Contract.Invariant(_serverDetach >= 0);
            Contract.Invariant(_topicRead >= 0);
            Contract.Invariant(_topicWrite >= 0);
        }

    #endregion Contracts
}

}
