using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;


namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    /// <exclude />
    [Description("Adaptable parameters for non-isolated client objects.")]
    [Serializable, ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_EasyAEAdaptableParameters)), ComVisible(true)]
    [CLSCompliant(true)]
    [Guid("26773901-3D62-4F28-9193-7616913F56B1")]
    [Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAEAdaptableParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyAEAdaptableParameters))]
    [TestOption("UnequalTest", false)]
    [MembersFrom(typeof(_Parameters))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Designable]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
    public partial class EasyAEAdaptableParameters : Parameters, _EasyAEAdaptableParameters, ICloneable, INotifyPropertyChanged
    {
        /// <exclude />
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

    #region Public static members

        /// <summary>
        /// Gets an instance initialized with default values for all properties.
        /// </summary>
        /// <value>A new object containing the parameters with default property values.</value>
        [NotNull]
        public static EasyAEAdaptableParameters Default
        {
            get
            {
                // Each read builds a new instance, so a caller can change the result without
                // affecting any other caller.
                Contract.Ensures(Contract.Result<EasyAEAdaptableParameters>() != null);

                return new EasyAEAdaptableParameters();
            }
        }

    #endregion // Public static members

    #region Public static operators

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="left">The first object to compare, or <b>null</b>.</param>
        /// <param name="right">The second object to compare, or <b>null</b>.</param>
        /// <returns><b>True</b> if the values are equal, or both are <b>null</b>, or referentially the same object,
        /// otherwise <b>false</b>.</returns>
        public static bool operator ==([CanBeNull] EasyAEAdaptableParameters left, [CanBeNull] EasyAEAdaptableParameters right)
        {
            // The static object.Equals returns true for the same reference or two nulls and false
            // when only one side is null. Otherwise it calls the virtual Equals(object), which
            // applies the exact-type check.
            bool result = Equals(left, right);
            return result;
        }

        /// <summary>
        /// Determines whether the specified objects are not equal.
        /// </summary>
        /// <param name="left">The first object to compare, or <b>null</b>.</param>
        /// <param name="right">The second object to compare, or <b>null</b>.</param>
        /// <returns><b>True</b> if the objects are not equal, otherwise <b>false</b>.</returns>
        public static bool operator !=([CanBeNull] EasyAEAdaptableParameters left, [CanBeNull] EasyAEAdaptableParameters right)
        {
            // Defined through == so the two operators can never disagree.
            bool result = !(left == right);
            return result;
        }

    #endregion // Public static operators

    #region Public methods

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><b>True</b> if the specified object is equal to the current object; otherwise, <b>false</b>.</returns>
        public override bool Equals([CanBeNull] object obj)
        {
            bool result;
            // The reference check below sees obj only as object, so it compares references and
            // does not re-enter the overloaded operator.
            if (obj == null)
            {
                result = false;
            }
            else if (this == obj)
            {
                result = true;
            }
            else if (obj.GetType() != this.GetType())
            {
                result = false;
            }
            else
            {
                // This class holds no state of its own. Any two instances of the same exact type
                // are therefore equal.
                result = Equals((EasyAEAdaptableParameters)obj);
            }
            return result;
        }

        /// <summary>
        /// Gets a hash code for the current object.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // All instances of one type compare equal, so they must share one hash code. A
            // constant satisfies that.
            int hashCode = 0;

            return hashCode;
        }

        /// <summary>
        /// Resets property values to defaults.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void Reset()
        {
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        [NotNull]
        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);

            // Default is a fresh instance of exactly this class. Any instance of exactly this
            // class therefore prints "(Default)", while a derived type fails the type check and
            // falls back to the base text.
            string result = (this == Default ? "(Default)" : base.ToString());
            return result;
        }

        /// <summary>
        /// Explicit ICloneable implementation that forwards to the typed private Clone.
        /// </summary>
        [NotNull]
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);

            object result = Clone();
            return result;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Description("Occurs when a property value changes.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free update. The combined delegate is published only if the field still holds
            // the handler read at the start. Otherwise the loop retries, so a concurrent add or
            // remove is never lost.
            add
            {
                PropertyChangedEventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                } while (oldHandler != System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, oldHandler));
            }
            // Same compare-and-swap retry as add. Removing a handler that was never added leaves
            // the field unchanged.
            remove
            {
                PropertyChangedEventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                } while (oldHandler != System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, oldHandler));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SecurityCritical]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            // This contract takes effect only when Code Contracts rewriting is enabled, which is
            // why an explicit check follows it.
            Contract.Requires(info != null);

            NoContract.RequiresNotNull(info, "info");

            // No fields of its own are added, so the serialized data is exactly what the base
            // class writes.
            base.GetObjectData(info, context);
        }

    #endregion // Public methods

    #region _EasyAEAdaptableParameters Members

        /// <summary>
        /// COM-facing text, taken from ToString, so it reads "(Default)" for an unmodified instance
        /// of this class.
        /// </summary>
        string _EasyAEAdaptableParameters.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                return ToString();
            }
        }

        string _EasyAEAdaptableParameters.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);

                // The cast reaches the base class's interface implementation, because this class
                // does not keep the name itself.
                return ((_Parameters)this).StandardName;
            }
            set
            {
                ((_Parameters)this).StandardName = value;
            }
        }

        /// <summary>
        /// object.GetType is not virtual and returns the runtime type, so a derived instance
        /// reports its own type through the interface.
        /// </summary>
        Type _EasyAEAdaptableParameters.GetType()
        {
            return base.GetType();
        }

    #endregion

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns><b>True</b> if the specified object is equal to the current object; otherwise, <b>false</b>.</returns>
        /// <exception cref="T:System.ArgumentNullException">The <i>other</i> parameter is <b>null</b>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        protected bool Equals([NotNull] EasyAEAdaptableParameters other)
        {
            Contract.Requires<ArgumentNullException>(other != null, "other");

            // There are no properties to compare. Once the caller has matched the types, the
            // result is always true.
            bool result = true;
            return result;
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed, or <b>null</b> to indicate any/all properties have changed.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        protected virtual void OnPropertyChanged([CallerMemberName, CanBeNull] string propertyName = null)
        {
            // The field is read once, so a handler removed on another thread between the null test
            // and the call cannot cause a null reference.
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [NotNull]
        private EasyAEAdaptableParameters Clone()
        {
            Contract.Ensures(Contract.Result<EasyAEAdaptableParameters>() != null);

            // Built through a copy constructor, so the clone is a separate object that shares no
            // event subscribers.
            EasyAEAdaptableParameters result = new EasyAEAdaptableParameters(this);
            return result;
        }
    }
}
