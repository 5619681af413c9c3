/*
 * Holds four engine-wide tuning values (three millisecond periods and a default event queue size)
 * with range-checked properties, change notification, equality, cloning, and binary and XML
 * serialization. Each property setter checks the new value, ignores a write that would not change
 * it, and otherwise stores it and raises PropertyChanged with the property's name. Equality,
 * hashing, CopyTo, GetObjectData and the two XML methods all work on the same four values, so
 * adding a value means touching each of them together with the invariant method at the end. The
 * XML reader and writer both call the base class first and then handle the four elements in one
 * fixed order, and that order must stay the same in both.
 */
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.Engine
{

// With ClassInterfaceType.None and ComDefaultInterface, COM clients see the class only through
// _EasyEngineParameters, which is why that interface's members are implemented explicitly further
// down; the Tester attributes name the test harnesses run against this type, and the
// Valid/InvalidValue attributes on each property give the values those harnesses try.
[System.SerializableAttribute]
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.CLSCompliantAttribute(true)]
[System.Runtime.InteropServices.ComDefaultInterface(typeof(_EasyEngineParameters))]
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
[System.ComponentModel.DescriptionAttribute("Contains parameters that are perpetually shared among all instances of engine objects.")]
[BriviNex.BaseLib.Annotations.DesignableAttribute]
[System.Runtime.InteropServices.GuidAttribute("1194FFB4-8AFB-42C6-8BE0-B9043662B41B")]
[BriviNex.BaseLib.Testing.InstancesAttribute(@"BriviNex.EasyOpcClassicFactory.Engine.EasyEngineParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.InstancesAttribute(typeof(BriviNex.EasyOpc.Engine.EasyEngineParameters))]
[BriviNex.BaseLib.Annotations.MembersFromAttribute(typeof(BriviNex.BaseLib._Parameters))]
[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[BriviNex.BaseLib.Testing.TesterAttribute(@"BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
public partial class EasyEngineParameters :
    BriviNex.BaseLib.Parameters,
    BriviNex.EasyOpc.Engine._EasyEngineParameters,
    System.ICloneable,
    System.ComponentModel.INotifyPropertyChanged
{
    //==================================================================================================================
    // Public constants

    public const int DefaultDefaultEventQueueSize = 100000;

    // Millisecond defaults for the three timing properties; each one is used both in the
    // property's DefaultValueAttribute and as the fallback or default argument in ReadXmlElement
    // and WriteXmlElement, so changing one changes all of these.
    public const int DefaultAutoAdjustmentPeriod = 500;
    public const int DefaultGarbageCollectionPeriod = 2000;
    public const int DefaultWorkerSleepDelay = 100;

    //==================================================================================================================
    // Events

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    [field: System.NonSerializedAttribute]
    [System.ComponentModel.DescriptionAttribute("Occurs when a property value changes.")]
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    //==================================================================================================================
    // Private fields

    private System.Int32 _defaultEventQueueSize;

    // Backing fields for the timing properties; the setters and the invariant method keep the two
    // periods at values IsNonzeroTimeout accepts and _workerSleepDelay above zero.
    private System.Int32 _autoAdjustmentPeriod;
    private System.Int32 _garbageCollectionPeriod;
    private System.Int32 _workerSleepDelay;

    //==================================================================================================================
    // Operators

#region Operators

    /// <summary>
    /// Equality comparison operator.
    /// </summary>
    /// <param name="engineParameters1">Object #1 to be compared. Can be <see langword="null" />.</param>
    /// <param name="engineParameters2">Object #2 to be compared. Can be <see langword="null" />.</param>
    /// <returns>Returns <see langword="true" /> if contents of the two objects are deemed equal.</returns>
    public static bool operator ==(
        [JetBrains.Annotations.CanBeNullAttribute] EasyEngineParameters engineParameters1,
        [JetBrains.Annotations.CanBeNullAttribute] EasyEngineParameters engineParameters2)
    {
        // The result is built in a single local so that the method has one exit point, matching
        // the style of the rest of the class.
        bool result;

        // The reference check comes first so that two null references compare equal, and an object
        // compared with itself returns true without reading any property.
        if (ReferenceEquals(engineParameters1, engineParameters2))
        {
            result = true;
        }
        else if ((object)engineParameters1 == null || (object)engineParameters2 == null)
        {
            // Exactly one side is null here; the casts to object in the condition above make the
            // null test use reference comparison instead of calling this operator again.
            result = false;
        }
        else
        {
            // Both are non-null; from inside the class this call binds to the protected
            // Equals(EasyEngineParameters) overload, so it compares the four values directly and
            // does not perform the runtime type check that Equals(object) makes.
            result = engineParameters1.Equals(engineParameters2);
        }

        return result;
    }

    /// <summary>
    /// Inequality comparison operator.
    /// </summary>
    /// <param name="engineParameters1">Object #1 to be compared. Can be <see langword="null" />.</param>
    /// <param name="engineParameters2">Object #2 to be compared. Can be <see langword="null" />.</param>
    /// <returns>Returns <see langword="false" /> if contents of the two objects are deemed equal.</returns>
    public static bool operator !=(
        [JetBrains.Annotations.CanBeNullAttribute] EasyEngineParameters engineParameters1,
        [JetBrains.Annotations.CanBeNullAttribute] EasyEngineParameters engineParameters2)
    {
        // Defined as the negation of the equality operator, so the two operators can never
        // disagree.
        bool result = !(engineParameters1 == engineParameters2);

        return result;
    }

#endregion // Operators

    //==================================================================================================================
    // Public methods

#region Public methods

    [System.Security.SecurityCritical]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
    public override void GetObjectData([JetBrains.Annotations.NotNullAttribute] System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        // Two null checks run before anything is written into info: a Code Contracts precondition
        // and a second check through the library's NoContract helper.
        System.Diagnostics.Contracts.Contract.Requires(info != null);
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(info, "info");

        // The base class writes its own state first; the four values follow under their property
        // names, which are the keys used to look them up in info, so the order of the AddValue
        // calls does not matter.
        base.GetObjectData(info, context);
        info.AddValue("GarbageCollectionPeriod", this.GarbageCollectionPeriod);
        info.AddValue("AutoAdjustmentPeriod", this.AutoAdjustmentPeriod);
        info.AddValue("WorkerSleepDelay", this.WorkerSleepDelay);
        info.AddValue("DefaultEventQueueSize", this.DefaultEventQueueSize);
    }

#endregion // Public methods

    //==================================================================================================================
    // Public properties

#region Public properties

    /// <summary>
    /// Auto adjustment period. Number of milliseconds.
    /// </summary>
    /// <remarks>
    /// <para>This value is used as the suggested timeout of the worker thread that performs periodic auto adjustments
    /// on the the event connection thread pool.</para>
    /// </remarks>
    [System.Runtime.Serialization.DataMemberAttribute]
    [System.ComponentModel.DefaultValueAttribute(DefaultAutoAdjustmentPeriod)]
    [System.ComponentModel.DescriptionAttribute("Auto adjustment period. Number of milliseconds.")]
    [System.ComponentModel.EditorAttribute(@"BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(System.Drawing.Design.UITypeEditor))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute((int)(0), typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(-1))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(1))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2222))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(33333333))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2147483647))]
    public int AutoAdjustmentPeriod
    {
        // The getter only reads the field; the Ensures restates the range that the setter and the
        // invariant method already keep.
        get
        {
            int result = _autoAdjustmentPeriod;
            System.Diagnostics.Contracts.Contract.Ensures(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsNonzeroTimeout(result));
            return result;
        }
        set
        {
            // Values rejected by IsNonzeroTimeout raise ArgumentOutOfRangeException; the test
            // attributes list 0 and int.MinValue as invalid and -1, 1 and int.MaxValue as valid,
            // so -1 is accepted here, unlike WorkerSleepDelay.
            System.Diagnostics.Contracts.Contract.Requires<System.ArgumentOutOfRangeException>(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsNonzeroTimeout(value));
            // Writing the current value returns early, so PropertyChanged fires only on a real
            // change; for example, setting 500 when the value is already 500 raises nothing.
            if (value == _autoAdjustmentPeriod)
            {
                return;
            }

            _autoAdjustmentPeriod = value;
            // Called without an argument, so CallerMemberName fills in "AutoAdjustmentPeriod" as
            // the property name in the event.
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Garbage collection period. Number of milliseconds.
    /// </summary>
    /// <remarks>
    /// <para>This value is used as the suggested timeout of the worker thread that performs periodic garbage
    /// collections on the the event connection thread pool.</para>
    /// </remarks>
    [System.Runtime.Serialization.DataMemberAttribute]
    [System.ComponentModel.DefaultValueAttribute(DefaultGarbageCollectionPeriod)]
    [System.ComponentModel.DescriptionAttribute("Garbage collection period. Number of milliseconds.")]
    [System.ComponentModel.EditorAttribute(@"BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(System.Drawing.Design.UITypeEditor))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute((int)(0), typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(-1))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(1))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2222))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(33333333))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2147483647))]
    public int GarbageCollectionPeriod
    {
        get
        {
            int result = _garbageCollectionPeriod;
            System.Diagnostics.Contracts.Contract.Ensures(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsNonzeroTimeout(result));
            return result;
        }
        set
        {
            // Same rule as AutoAdjustmentPeriod: 0 and int.MinValue fail with
            // ArgumentOutOfRangeException, while -1 and any positive value pass.
            System.Diagnostics.Contracts.Contract.Requires<System.ArgumentOutOfRangeException>(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsNonzeroTimeout(value));
            // An unchanged value returns early, so subscribers are not notified.
            if (value == _garbageCollectionPeriod)
            {
                return;
            }

            _garbageCollectionPeriod = value;
            // CallerMemberName supplies "GarbageCollectionPeriod" as the reported property name.
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Worker sleep delay. Number of milliseconds.
    /// </summary>
    /// <remarks>
    /// <para>This value is used as the sleep delay of event connection sub-thread worker threads.</para>
    /// </remarks>
    [System.Runtime.Serialization.DataMemberAttribute]
    [System.ComponentModel.DefaultValueAttribute(DefaultWorkerSleepDelay)]
    [System.ComponentModel.DescriptionAttribute("Worker sleep delay. Number of milliseconds.")]
    [System.ComponentModel.EditorAttribute(@"BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(System.Drawing.Design.UITypeEditor))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute((int)(-1), typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute((int)(0), typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(1))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2222))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(33333333))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2147483647))]
    public int WorkerSleepDelay
    {
        get
        {
            int result = _workerSleepDelay;
            // Unlike the two periods, this is a plain positive check, so the smallest value
            // allowed is 1 ms.
            System.Diagnostics.Contracts.Contract.Ensures(result > 0);
            return result;
        }
        set
        {
            // Both -1 and 0 raise ArgumentOutOfRangeException here, because this delay is not
            // checked with IsNonzeroTimeout.
            System.Diagnostics.Contracts.Contract.Requires<System.ArgumentOutOfRangeException>(value > 0);
            if (value == _workerSleepDelay)
            {
                return;
            }

            _workerSleepDelay = value;
            // Reported as "WorkerSleepDelay" through CallerMemberName.
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Default event queue size.
    /// </summary>
    /// <remarks>
    /// <para>This value is used as a default queue size for EasyOPCEvents object when the ExtraStringParameters
    /// is used to specify the name of a named event queue pool.</para>
    /// </remarks>
    [System.Runtime.Serialization.DataMemberAttribute]
    [System.ComponentModel.DefaultValueAttribute(DefaultDefaultEventQueueSize)]
    [System.ComponentModel.DescriptionAttribute("Default event queue size.")]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute(int.MinValue, typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute((int)(-1), typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.InvalidValueAttribute((int)(0), typeof(System.ArgumentOutOfRangeException))]
    [BriviNex.BaseLib.Testing.PropertyBehaviorAttribute(true)]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(1))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2222))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(33333333))]
    [BriviNex.BaseLib.Testing.ValidValueAttribute((int)(2147483647))]
    public int DefaultEventQueueSize
    {
        get
        {
            int result = _defaultEventQueueSize;
            // The Ensures check of at least 1 is the same rule as greater than 0, which the setter
            // enforces and the invariant method restates.
            System.Diagnostics.Contracts.Contract.Ensures(result >= 1);
            return result;
        }
        set
        {
            // The smallest accepted size is 1; 0, -1 and int.MinValue raise
            // ArgumentOutOfRangeException, and int.MaxValue is accepted.
            System.Diagnostics.Contracts.Contract.Requires<System.ArgumentOutOfRangeException>(value >= 1);
            if (value == _defaultEventQueueSize)
            {
                return;
            }

            _defaultEventQueueSize = value;
            // Reported as "DefaultEventQueueSize" through CallerMemberName.
            this.OnPropertyChanged();
        }
    }

#endregion // Public properties

    //==================================================================================================================
    // Public methods

    /// <summary>
    /// Copies the contents to the designated object.
    /// </summary>
    /// <param name="target">The target object.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public void CopyTo([JetBrains.Annotations.NotNullAttribute] EasyEngineParameters target)
    {
        // Copying goes through the target's setters, so each value is range-checked again and the
        // target raises PropertyChanged only for values that actually differ; only these four
        // values are copied, and base-class state is not copied by this method.
        System.Diagnostics.Contracts.Contract.Requires<System.ArgumentNullException>((object)target != null, "target");
        target.AutoAdjustmentPeriod = AutoAdjustmentPeriod;
        target.DefaultEventQueueSize = DefaultEventQueueSize;
        target.GarbageCollectionPeriod = GarbageCollectionPeriod;
        target.WorkerSleepDelay = WorkerSleepDelay;
    }

#region System.Object method overrides

    /// <summary>
    /// Determines whether the two objects are equivalent.
    /// </summary>
    /// <param name="obj">The object spot.</param>
    /// <returns>Returns <see langword="false" /> if any of the following conditions occurs:<br />
    /// <b>Condition 1:</b> The <paramref name="obj" /> parameter is <see langword="null" />.<br />
    /// <b>Condition 2:</b> The two objects have different (dynamic) type.<br />
    /// <b>Condition 3:</b> Any of the object's properties have inequivalent values.
    /// Otherwise, returns <see langword="true" />.</returns>
    public override bool Equals(object obj)
    {
        bool result;

        // Comparing GetType() results means an instance of a derived type never equals an instance
        // of this type, even when all four values match.
        if (obj == null || this.GetType() != obj.GetType())
        {
            result = false;
        }
        else
        {
            // After the type check the cast cannot fail, and the call binds to the typed protected
            // overload, which compares the four values.
            result = this.Equals((EasyEngineParameters) obj);
        }

        return result;
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode()
    {
        // XOR of the four int hash codes, each of which is the int itself; with the defaults, 500
        // ^ 100000 ^ 2000 ^ 100 gives 98528. Because XOR cancels equal terms, swapping two
        // properties' values yields the same hash, which stays consistent with Equals since both
        // use the same four values.
        int result =
            this.AutoAdjustmentPeriod.GetHashCode() ^
            this.DefaultEventQueueSize.GetHashCode() ^
            this.GarbageCollectionPeriod.GetHashCode() ^
            this.WorkerSleepDelay.GetHashCode() ^
            0;
        return result;
    }

#endregion // System.Object method overrides

#region System.ICloneable implementation

    object System.ICloneable.Clone()
    {
        // Delegates to the private Clone below, so the ICloneable route and the private route both
        // produce a new object from the copy constructor.
        object result = this.Clone();
        System.Diagnostics.Contracts.Contract.Ensures(result != null);
        return result;
    }

#endregion // System.ICloneable implementation

    //==================================================================================================================

#region _EasyEngineParameters Members

    string BriviNex.EasyOpc.Engine._EasyEngineParameters.DisplayString
    {
        get
        {
            // COM clients get the same text that ToString produces for .NET callers.
            string result = this.ToString();
            System.Diagnostics.Contracts.Contract.Ensures(result != null);
            return result;
        }
    }

    string BriviNex.EasyOpc.Engine._EasyEngineParameters.StandardName
    {
        get
        {
            // The cast reaches the base class's _Parameters implementation of StandardName, so
            // this interface property reads and writes the same stored name rather than keeping a
            // second copy.
            string result = ((BriviNex.BaseLib._Parameters)this).StandardName;
            System.Diagnostics.Contracts.Contract.Ensures(result != null);
            return result;
        }
        set
        {
            ((BriviNex.BaseLib._Parameters)this).StandardName = value;
        }
    }

#endregion

    //==================================================================================================================
    // Protected methods

    /// <summary>
    /// Equivalence comparison method.
    /// </summary>
    /// <param name="engineParameters">The object to be compared.</param>
    /// <returns>Returns <see langword="true" /> if contents of the two objects are deemed equivalent.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
    protected bool Equals([JetBrains.Annotations.NotNullAttribute] EasyEngineParameters engineParameters)
    {
        // Only the four values defined in this class are compared, and && stops at the first
        // mismatch; state held by the base class, such as the standard name, does not take part in
        // equality.
        System.Diagnostics.Contracts.Contract.Requires<System.ArgumentNullException>((object)engineParameters != null, "engineParameters");

        bool result =
            (engineParameters.AutoAdjustmentPeriod == this.AutoAdjustmentPeriod) &&
            (engineParameters.DefaultEventQueueSize == this.DefaultEventQueueSize) &&
            (engineParameters.GarbageCollectionPeriod == this.GarbageCollectionPeriod) &&
            (engineParameters.WorkerSleepDelay == this.WorkerSleepDelay);

        return result;
    }

    /// <summary>
    /// Raises the <see cref="PropertyChanged" /> event.
    /// </summary>
    /// <param name="propertyName">The property name of the property whose change is being notified.
    /// If a default value is used extracts the name of the caller of this method instead.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
    protected virtual void OnPropertyChanged(
        [System.Runtime.CompilerServices.CallerMemberName] [JetBrains.Annotations.CanBeNullAttribute] string propertyName = null)
    {
        // The handler is copied into a local before it is invoked, so a subscriber removed on
        // another thread between the read and the call cannot cause a null reference; the event
        // field is marked NonSerialized, so subscribers are never carried along with serialized
        // data.
        var handler = this.PropertyChanged;
        handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Reads the element content from XML.
    /// </summary>
    /// <param name="reader">The XmlReader to read from.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void ReadXmlElement(System.Xml.XmlReader reader)
    {
        // Both null checks run before the base class or the reader is used.
        System.Diagnostics.Contracts.Contract.Requires<System.ArgumentNullException>(reader != null, "reader");
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(reader, "reader");

        // The base content is read first, and the elements must then be read in exactly the order
        // WriteXmlElement writes them, because the XmlReader moves forward only.
        base.ReadXmlElement(reader);
        // Each value is assigned through its setter, so a value read from XML that is out of range
        // raises ArgumentOutOfRangeException just as a direct assignment would; the Default
        // constant is passed as the fallback for each element.
        this.AutoAdjustmentPeriod = reader.ReadElementContentAsIntWithDefault("AutoAdjustmentPeriod", XmlNs, DefaultAutoAdjustmentPeriod);
        this.DefaultEventQueueSize = reader.ReadElementContentAsIntWithDefault("DefaultEventQueueSize", XmlNs, DefaultDefaultEventQueueSize);
        this.GarbageCollectionPeriod = reader.ReadElementContentAsIntWithDefault("GarbageCollectionPeriod", XmlNs, DefaultGarbageCollectionPeriod);
        this.WorkerSleepDelay = reader.ReadElementContentAsIntWithDefault("WorkerSleepDelay", XmlNs, DefaultWorkerSleepDelay);
    }

    /// <summary>
    /// Writes the element content in XML format.
    /// </summary>
    /// <param name="writer">The XmlWriter to write to.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    protected override void WriteXmlElement(System.Xml.XmlWriter writer)
    {
        // The writer is checked for null twice before anything is written.
        System.Diagnostics.Contracts.Contract.Requires<System.ArgumentNullException>(writer != null, "writer");
        BriviNex.BaseLib.Diagnostics.Contracts.NoContract.RequiresNotNull(writer, "writer");

        // The base class writes first, and then the four elements follow in the same order
        // ReadXmlElement expects them; each call receives the matching Default constant together
        // with the current value.
        base.WriteXmlElement(writer);
        writer.WriteElementStringAsIntWithDefault("AutoAdjustmentPeriod", XmlNs, this.AutoAdjustmentPeriod, DefaultAutoAdjustmentPeriod);
        writer.WriteElementStringAsIntWithDefault("DefaultEventQueueSize", XmlNs, this.DefaultEventQueueSize, DefaultDefaultEventQueueSize);
        writer.WriteElementStringAsIntWithDefault("GarbageCollectionPeriod", XmlNs, this.GarbageCollectionPeriod, DefaultGarbageCollectionPeriod);
        writer.WriteElementStringAsIntWithDefault("WorkerSleepDelay", XmlNs, this.WorkerSleepDelay, DefaultWorkerSleepDelay);
    }

    //==================================================================================================================
    // Private properties

    [JetBrains.Annotations.NotNullAttribute]
    private string XmlNs
    {
        get
        {
            // The namespace is computed from the data-contract settings on every access, and the
            // same value is used for both reading and writing, so the element names and namespace
            // always match between the two.
            string result = BriviNex.BaseLib.Utilities.ObjectUtilities.DataContractStaticNamespace<EasyEngineParameters>(this);
            System.Diagnostics.Contracts.Contract.Ensures(result != null);
            return result;
        }
    }

    //==================================================================================================================
    // Private methods

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    [JetBrains.Annotations.NotNullAttribute]
    private EasyEngineParameters Clone()
    {
        // The new object comes from the copy constructor, with this instance passed as its source.
        var engineParameters = new EasyEngineParameters(this);
        System.Diagnostics.Contracts.Contract.Ensures(engineParameters != null);
        return engineParameters;
    }

    //==================================================================================================================
    // Explicit interface member implementations

    System.Type _EasyEngineParameters.GetType()
    {
        // Gives COM clients, who reach the object only through _EasyEngineParameters, the runtime
        // type of the object.
        System.Type result = this.GetType();
        return result;
    }

    //==================================================================================================================
    // Contracts

    [System.Diagnostics.Contracts.ContractInvariantMethod]
    protected override void __n0b645b34a53a190514324bd4()
    {
        // The base class's invariants are checked first, and then the same ranges that the four
        // setters enforce: the queue size at least 1, both periods accepted by IsNonzeroTimeout,
        // and the worker delay greater than zero.
        base.__n0b645b34a53a190514324bd4();
        System.Diagnostics.Contracts.Contract.Invariant(_defaultEventQueueSize >= 1);
        System.Diagnostics.Contracts.Contract.Invariant(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsNonzeroTimeout(_autoAdjustmentPeriod));
        System.Diagnostics.Contracts.Contract.Invariant(BriviNex.BaseLib.Threading.Utilities.TimeoutUtilities.IsNonzeroTimeout(_garbageCollectionPeriod));
        System.Diagnostics.Contracts.Contract.Invariant(_workerSleepDelay > 0);
    }

}

}
