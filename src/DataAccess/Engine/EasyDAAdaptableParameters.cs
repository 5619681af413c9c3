using System;
using System.ComponentModel;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess.Engine
{

/// <summary>
/// Adaptable parameters for non-isolated client objects.
/// </summary>
[Serializable]
[CLSCompliant(true)]
[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_EasyDAAdaptableParameters))]
[ComVisible(true)]
[Description("Adaptable parameters for non-isolated client objects.")]
[Designable]
[MembersFrom(typeof(BriviNex.BaseLib._Parameters))]
[TypeConverter(typeof(ExpandableObjectConverter))]
[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAAdaptableParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[Instances(typeof(EasyDAAdaptableParameters))]
[TestOption("UnequalTest", false)]
[Guid("61E463D7-E66B-429C-89FC-C8EEAA086A73")]
public partial class EasyDAAdaptableParameters : Parameters, System.ComponentModel.INotifyPropertyChanged, ICloneable, _EasyDAAdaptableParameters
{
    /// <summary>
    /// Subscribers are left out of serialized state, so a deserialized copy starts with no
    /// handlers.
    /// </summary>
    [NonSerialized]
    private PropertyChangedEventHandler _propertyChanged;

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    public void Reset()
    {
    }

    [NotNull]
    public static EasyDAAdaptableParameters Default
    {
        get
        {
            Contract.Ensures((object)Contract.Result<EasyDAAdaptableParameters>() != null);
            // Each read builds a new instance, so a caller that changes it affects no one else.
            return new EasyDAAdaptableParameters();
        }
    }

    public static bool operator ==([CanBeNull] EasyDAAdaptableParameters left, [CanBeNull] EasyDAAdaptableParameters right)
    {
        // object.Equals treats two nulls as equal and one null as unequal, and otherwise calls the
        // virtual Equals.
        return object.Equals(left, right);
    }

    public static bool operator !=([CanBeNull] EasyDAAdaptableParameters left, [CanBeNull] EasyDAAdaptableParameters right)
    {
        return !object.Equals(left, right);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">The object to compare with the current object.</param>
    /// <returns>
    /// <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals([CanBeNull] object obj)
    {
        if (obj == null)
        {
            // Comparing to null is not an error; returning false here
            return false;
        }

        if (ReferenceEquals(this, obj))
            return true;

        // Requiring the exact type means a derived instance never equals a base one, so Equals
        // stays symmetric.
        if (obj.GetType() != this.GetType())
        {
            // Comparing to a different class is not an error; returning false here
            return false;
        }

        // The cast cannot fail here because the runtime types were just found to match.
        return Equals((EasyDAAdaptableParameters) obj);
    }

    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    protected bool Equals([NotNull] EasyDAAdaptableParameters other)
    {
        Contract.Requires<ArgumentNullException>((object)other != null);
        // This class has no options of its own, so any two instances of the same exact type count
        // as equal.
        return true;
    }

    public override int GetHashCode()
    {
        // A constant hash agrees with Equals treating all same-type instances as equal.
        return 0;
    }

    [NotNull]
    public override string ToString()
    {
        Contract.Ensures(Contract.Result<string>() != null);
        // Equality ignores everything but the exact type, so every instance of this exact class
        // prints "(Default)"; only a derived instance falls through to base.ToString(). Each call
        // also builds a fresh Default to compare against.
        return this != Default ? base.ToString() : "(Default)";
    }

    // ----------------------------------------------------------

    /// <summary>
    /// Returns a deep copy of this instance, which can be changed independently of the original object instance.
    /// </summary>
    /// <returns>
    /// A deep copy of this instance.
    /// </returns>
    [NotNull]
    private EasyDAAdaptableParameters Clone()
    {
        Contract.Ensures((object)Contract.Result<EasyDAAdaptableParameters>() != null);
        return new EasyDAAdaptableParameters(this);
    }

    /// <summary>
    /// Returns a deep copy of this instance, which can be changed independently of the original object instance.
    /// </summary>
    /// <returns>
    /// A deep copy of this instance.
    /// </returns>
    object ICloneable.Clone()
    {
        Contract.Ensures(Contract.Result<object>() != null);
        return Clone();
    }

    // --------

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    [Description("Occurs when a property value changes.")]
    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Using compare-and-swap thread-safe add
            PropertyChangedEventHandler original, current, final;
            original = _propertyChanged;
            do
            {
                current = original;
                final = (PropertyChangedEventHandler) Delegate.Combine(current, value);
                // If another thread changed the field since it was read, CompareExchange returns
                // that newer value and the loop retries. Delegates are immutable, so each pass
                // builds a new combined handler.
                original = Interlocked.CompareExchange(ref _propertyChanged, final, current);
            } while (!ReferenceEquals(original, current));
        }

        remove
        {
            // Using compare-and-swap thread-safe remove
            PropertyChangedEventHandler original, current, final;
            original = _propertyChanged;
            do
            {
                current = original;
                final = (PropertyChangedEventHandler) Delegate.Remove(current, value);
                original = Interlocked.CompareExchange(ref _propertyChanged, final, current);
            } while (!ReferenceEquals(original, current));
        }
    }

    #region OnPropertyChanged

    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
    {
        // Reading the field once into a local means a concurrent remove that sets it to null
        // cannot cause a null call between the check and the invoke.
        var handler = _propertyChanged;
        if (handler != null)
            handler(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    #region Serialization

    /// <exception cref="ArgumentNullException">
    /// <para><paramref name="info"/> is <see langword="null"/>.</para>
    /// </exception>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [SecurityCritical]
    [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Contract.Requires<ArgumentNullException>(info != null);
        // Only the base class state is written; the handler field here is not serialized.
        base.GetObjectData(info, context);
    }

    #endregion

    #region _EasyDAAdaptableParameters explicit implementation

    #region Properties

    string _EasyDAAdaptableParameters.DisplayString
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return ToString();
        }
    }

    string _EasyDAAdaptableParameters.StandardName
    {
        get
        {
            Contract.Ensures(Contract.Result<string>() != null);
            // Goes through the _Parameters interface so the value kept by the base class is read
            // and written.
            return ((_Parameters) this).StandardName;
        }
        set { ((_Parameters) this).StandardName = value; }
    }

    #endregion // Properties

    #region Miscellaneous

    Type _EasyDAAdaptableParameters.GetType()
    {
        // Returns the runtime type, so a derived instance reports its own type.
        return base.GetType(); // Note: this should not be a recursive call
    }

    #endregion // Miscellaneous

    #endregion // _EasyDAAdaptableParameters explicit implementation
}

}
