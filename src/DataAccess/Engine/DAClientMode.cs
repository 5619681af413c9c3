/*
 * WARNING: THIS IS A MACHINE-PRODUCED FILE.
 * Changes you do in this file can be lost without warning.
 */

#pragma warning disable 649 // Field 'X' is never assigned to, and will always have its default value
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member 'X'
#pragma warning disable 1573 // Missing XML comment for publicly visible type or member 'X'
#pragma warning disable 0109 // The member 'X' does not hide an accessible member. The 'new' keyword is not required.

#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Xml;

using JetBrains.Annotations;
using BriviNex.BaseLib.Xml;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security;

#endregion

namespace BriviNex.EasyOpc.DataAccess.Engine
{

// Holds three settings that say which OPC read and write methods may be used and which one is
// preferred: two allow flags and a desired method. Each setter raises PropertyChanged only when
// its value really changes. Equality compares all three values, and the same three names carry the
// values through binary serialization, XML and CopyTo.
[CLSCompliant(true)]

#region Attributes

[Description("Specifies allowed and desired methods of accessing the data in the OPC server.")]
[BriviNex.BaseLib.Annotations.DesignableAttribute()]
[Guid("093526CF-696F-4986-A4F4-44ED5060AE6B")]
[BriviNex.BaseLib.Testing.InstancesAttribute("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.DAClientModeInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.InstancesAttribute(typeof(DAClientMode))]
[KnownType(typeof(DAReadWriteMethod))]

#endregion

[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_DAClientMode))]
[ComVisible(true)]
[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]

#region BriviNexBlockAttributes

[Serializable()]
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]

#endregion

public partial class DAClientMode: BriviNex.BaseLib.Parameters, _DAClientMode, ICloneable, INotifyPropertyChanged
{

    #region Default Values

    /// <summary>
    /// The three Default constants are the same values that the DefaultValue attributes and the XML
    /// read and write calls use as fallbacks: true, true and Asynchronous.
    /// </summary>
    public const bool DefaultAllowAsynchronousMethod = true;

    public const bool DefaultAllowSynchronousMethod = true;

    public const DAReadWriteMethod DefaultDesiredMethod = DAReadWriteMethod.Asynchronous;

    #endregion

// ---

    #region Default Instance

    [NotNull]
    public static DAClientMode Default
    {
        get
        {
            Contract.Ensures(Contract.Result<DAClientMode>() != null);
            // Each read of Default builds a fresh instance, so changing the returned object never
            // affects what a later read of Default gives.
            return new DAClientMode();
        }
    }

    #endregion

// ---

    #region Operators

    public static bool operator ==([CanBeNull] DAClientMode clientMode1, [CanBeNull] DAClientMode clientMode2)
    {
        // Two null references compare equal, and a null compared with a non-null is unequal.
        // Otherwise the protected Equals(DAClientMode) overload decides by comparing values, so
        // two distinct instances holding the same three settings are equal.
        bool result;
        // If both objects are the same, or both null, return 'true'
        if (ReferenceEquals(clientMode1, clientMode2))
        {
            result = true;
        }
        // If just one object is null, return 'false'
        else if (ReferenceEquals(clientMode1, null) || ReferenceEquals(clientMode2, null))
        {
            result = false;
        }
        // Both objects are non-null here - use specific 'Equals' method.
        else
        {
            result = (clientMode1.Equals(clientMode2));
        }
        return result;
    }

    public static bool operator !=([CanBeNull] DAClientMode clientMode1, [CanBeNull] DAClientMode clientMode2)
    {
        // Defined through ==, so the two operators always give opposite answers, including when
        // one or both operands are null.
        bool result = !(clientMode1 == clientMode2);
        {
            return result;
        }
    }

    #endregion

// ---

    #region Public Properties

    #region AllowAsynchronousMethod

    [NonSerialized()]
    private PropertyChangedEventHandler _propertyChanged;

    /// <summary>
    /// When true, asynchronous reads and writes are allowed. Like the other two properties, its
    /// setter returns early on an unchanged value, so listeners get one notification per real
    /// change and none when the same value is assigned again.
    /// </summary>
    [DataMember()]
    [DefaultValue(true)]
    [Description("When True, asynchronous OPC reads and writes will be allowed.")]

    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute(false)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute(true)]

    public bool AllowAsynchronousMethod
    {
        get
        {
            return this._allowAsynchronousMethod;
        }
        set
        {
            if (value == this._allowAsynchronousMethod) return;

            this._allowAsynchronousMethod = value;
            OnPropertyChanged(nameof(this.AllowAsynchronousMethod));
        }
    }
    /// <summary>
    /// Backing field hidden from the debugger's variable view, so only the property shows there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _allowAsynchronousMethod;

    #endregion

    #region AllowSynchronousMethod

    /// <summary>
    /// Synchronous counterpart of AllowAsynchronousMethod, with the same default of true and the
    /// same change-only notification.
    /// </summary>
    [DataMember()]
    [DefaultValue(true)]
    [Description("When True, synchronous OPC reads and writes will be allowed.")]

    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute(false)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute(true)]

    public bool AllowSynchronousMethod
    {
        get
        {
            return this._allowSynchronousMethod;
        }
        set
        {
            if (value == this._allowSynchronousMethod) return;

            this._allowSynchronousMethod = value;
            OnPropertyChanged(nameof(this.AllowSynchronousMethod));
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _allowSynchronousMethod;

    #endregion

    #region DesiredMethod

    /// <summary>
    /// Names the method to prefer. The allow flags are set separately, and no setter checks one
    /// against the other, so DesiredMethod can name a method whose allow flag is false.
    /// </summary>
    [DataMember()]
    [DefaultValue(DAReadWriteMethod.Asynchronous)]
    [Description("Determines whether synchronous or asynchronous OPC reads and writes will be preferred.")]

    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute(DAReadWriteMethod.Asynchronous)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute(DAReadWriteMethod.Synchronous)]

    public DAReadWriteMethod DesiredMethod
    {
        get
        {
            return this._desiredMethod;
        }
        set
        {
            if (value == this._desiredMethod) return;

            this._desiredMethod = value;
            OnPropertyChanged(nameof(this.DesiredMethod));
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DAReadWriteMethod _desiredMethod;

    #endregion

    #endregion

// ---

    #region Public Methods

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void CopyTo([NotNull] DAClientMode target)
    {
        // Copies through the target's setters, so the target raises PropertyChanged only for
        // values that actually differ. For example, copying onto a target that already equals this
        // instance raises no event at all.
        Contract.Requires<ArgumentNullException>(target != null, nameof(target));

        // Code
        target.AllowAsynchronousMethod = this.AllowAsynchronousMethod;
        target.AllowSynchronousMethod = this.AllowSynchronousMethod;
        target.DesiredMethod = this.DesiredMethod;
    }

    public override bool Equals(object obj)
    {
        // Comparing exact runtime types means an instance of a derived class never equals a plain
        // DAClientMode, even with identical values. After the check, the cast selects the
        // protected DAClientMode overload rather than recursing into this method.
        if (obj == null || GetType() != obj.GetType())
        {
            return false;
        }
        return Equals((DAClientMode)obj);
    }

    public override int GetHashCode()
    {
        return this.AllowAsynchronousMethod.GetHashCode() ^
               this.AllowAsynchronousMethod.GetHashCode() ^
               this.DesiredMethod.GetHashCode();
    }
    #endregion

// ---

    #region Event Handling

    [Description("Occurs when a property value changes.")]
    public event PropertyChangedEventHandler PropertyChanged
    {
        // Adds the handler without taking a lock. It combines the new handler onto a snapshot of
        // the field and stores the result only if the field still holds that snapshot.
        add
        {
            PropertyChangedEventHandler handler1;
            PropertyChangedEventHandler handler2 = this._propertyChanged;
            do
            {
                handler1 = handler2;
                var handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler1, value);
                // CompareExchange returns the value it found in the field. If another thread
                // changed the field in the meantime, that value differs from handler1, and the
                // loop retries from it, so a concurrent subscription is never overwritten and
                // lost.
                handler2 = Interlocked.CompareExchange(ref this._propertyChanged, handler3, handler1);
            }
            while (handler2 != handler1);
        }
        // Uses the same compare-and-retry loop as add, but with Delegate.Remove. Removing a
        // handler that is not subscribed leaves the invocation list as it was.
        remove
        {
            PropertyChangedEventHandler handler1;
            PropertyChangedEventHandler handler2 = this._propertyChanged;
            do
            {
                handler1 = handler2;
                var handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler1, value);
                handler2 = Interlocked.CompareExchange(ref this._propertyChanged, handler3, handler1);
            }
            while (handler2 != handler1);
        }
    }
    #endregion

// ---

    #region Interface _Parameters

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
    [SecurityCritical()]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData([NotNull] System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        // Code Contracts
        Contract.Requires(info != null);
        // Preconditions
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, nameof(info));

        // Code
        base.GetObjectData(info, context);
        // Stores the three values under their property names, after the data written by the base
        // class.
        info.AddValue("DesiredMethod", this.DesiredMethod);
        info.AddValue("AllowSynchronousMethod", this.AllowSynchronousMethod);
        info.AddValue("AllowAsynchronousMethod", this.AllowAsynchronousMethod);
    }
    #endregion

// ---

    #region Interface _DAClientMode

    string _DAClientMode.DisplayString
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // The COM-facing display text is the same string that ToString returns.
            return this.ToString();
        }
    }

    string _DAClientMode.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Reads and writes through the base _Parameters interface, so the COM property and the
            // base property share a single value.
            return ((BriviNex.BaseLib._Parameters)this).StandardName;
        }
        set
        {
            ((BriviNex.BaseLib._Parameters)this).StandardName = value;
        }
    }
    #endregion

// ---

    #region Protected Methods

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    protected bool Equals([NotNull] DAClientMode clientMode)
    {
        // Compares all three settings; two instances are equal only when every one of them
        // matches.
        Contract.Requires<ArgumentNullException>(clientMode != null, nameof(clientMode));

        return
            (clientMode.AllowAsynchronousMethod == this.AllowAsynchronousMethod) &&
            (clientMode.AllowSynchronousMethod == this.AllowSynchronousMethod) &&
            (clientMode.DesiredMethod == this.DesiredMethod);
    }

    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected virtual void OnPropertyChanged(
        [CallerMemberName()] [CanBeNull] string propertyName = null)
    {
        // The ?. operator reads the field once, so a handler removed on another thread between the
        // null check and the call cannot cause a null invocation. CallerMemberName fills
        // propertyName with the calling member's name when the argument is omitted.
        this._propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(XmlReader reader)
    {
        Contract.Requires<ArgumentNullException>(reader != null, nameof(reader));

        // Preconditions
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, nameof(reader));

        // Code
        base.ReadXmlElement(reader);
        // Reads the elements after the base class's elements and in the same order that
        // WriteXmlElement writes them. Each read is given the same fallback as the matching
        // Default constant.
        this.AllowSynchronousMethod = reader.ReadElementContentAsBooleanWithDefault("AllowSynchronousMethod", this.XmlNs, true);
        this.AllowAsynchronousMethod = reader.ReadElementContentAsBooleanWithDefault("AllowAsynchronousMethod", this.XmlNs, true);
        this.DesiredMethod = reader.ReadElementContentAsEnumWithDefault<DAReadWriteMethod>("DesiredMethod", this.XmlNs, DAReadWriteMethod.Asynchronous);
    }

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(XmlWriter writer)
    {
        Contract.Requires<ArgumentNullException>(writer != null, nameof(writer));

        // Preconditions
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, nameof(writer));

        // Code
        base.WriteXmlElement(writer);
        // Writes in the order ReadXmlElement reads, and passes each value together with its
        // default: true, true and Asynchronous, matching the Default constants.
        writer.WriteElementStringAsBooleanWithDefault("AllowSynchronousMethod", this.XmlNs, this.AllowSynchronousMethod, true);
        writer.WriteElementStringAsBooleanWithDefault("AllowAsynchronousMethod", this.XmlNs, this.AllowAsynchronousMethod, true);
        writer.WriteElementStringAsEnumWithDefault("DesiredMethod", this.XmlNs, this.DesiredMethod, DAReadWriteMethod.Asynchronous);
    }

    [NotNull]
    private string XmlNs
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Derives the XML namespace from this object's data contract. ReadXmlElement and
            // WriteXmlElement both use this property, so read and write always agree on the
            // namespace.
            return BriviNex.BaseLib.Utilities.ObjectUtilities.DataContractStaticNamespace(this);
        }
    }
    #endregion

// ---

    #region Private Methods

    [NotNull]
    private DAClientMode Clone()
    {
        Contract.Ensures(Contract.Result<DAClientMode>() != null);
        // Returns a new instance built from this one through the constructor that takes a
        // DAClientMode; the explicit ICloneable.Clone below hands this result back typed as
        // object.
        return new DAClientMode(this);
    }
    #endregion

// ---

    #region ICloneable members

    object ICloneable.Clone()
    {
        Contract.Ensures(Contract.Result<object>() != null);
        // This explicit implementation solves FxCop warning CA1061 (DoNotHideBaseClassMethods)
        return this.Clone();
    }
    #endregion

// ---

    #region Interface _DAClientMode

    Type _DAClientMode.GetType()
    {
        // No Preconditions
        // No Postconditions
        // No contract here (we do not want to change behavior here).
        // Code
        return base.GetType();
    }
    #endregion

}
}
