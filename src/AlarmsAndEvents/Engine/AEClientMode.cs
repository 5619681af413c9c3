using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    #region Interface part

    /// <summary>
    /// Interface part of the <see cref="AEClientMode"/> class.
    /// </summary>
    public partial class AEClientMode : _AEClientMode
    {
        string _AEClientMode.DisplayString
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                return ToString();
            }
        }

        string _AEClientMode.StandardName
        {
            get
            {
                Contract.Ensures(Contract.Result<string>() != null);
                // Routes through the explicit _Parameters implementation so both COM interfaces
                // share one value.
                return ((_Parameters)this).StandardName;
            }
            set { ((_Parameters)this).StandardName = value; }
        }

        /// <summary>
        /// Exposes the runtime type to COM clients through the default interface.
        /// </summary>
        Type _AEClientMode.GetType()
        {
            return GetType();
        }
    }

    #endregion


    /// <summary>
    /// Specifies how various operations are performed on OPC Alarms&amp;Events servers.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The .NET <strong>ICloneable</strong> interface is an explicit interface implementation in order
    /// to minimize distraction in the IDE. (This is a class that user would have no use of using the
    /// <strong>ICloneable</strong> interface.)
    /// </para>
    /// </remarks>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AEClientMode))]
    [ComVisible(true)]
    [Description("Specifies how various operations are performed on OPC Alarms&Events servers.")]
    [Designable]
    [Guid("4F957EAA-DDE4-470F-9E1C-F2640E5A387A")]
    [Instances(typeof(AEClientMode))]
    [MembersFrom(typeof(_Parameters))]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface",
        Justification = @"Intentionally less than one; one is inherited.")]
    [CLSCompliant(true)]
    [Serializable]
    [TestOption("UnequalTest", false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class AEClientMode : Parameters, ICloneable
    {
        #region Members

        /// <summary>
        /// Gets the set of properties that have their own class, with default values.
        /// </summary>
        [NotNull]
        public static AEClientMode Default
        {
            get
            {
                Contract.Ensures(Contract.Result<AEClientMode>() != null);
                // A new instance on every call, so a caller can change it without affecting anyone
                // else.
                return new AEClientMode();
            }
        }

        #endregion

        #region Equality operators

        /// <summary>
        /// Determines whether the two instances are equal.
        /// </summary>
        /// <param name="clientMode1">The first instance.</param>
        /// <param name="clientMode2">The second instance.</param>
        /// <remarks>
        /// If both references are <b>null</b>, this method returns <b>true</b> even though an actual
        /// instance method call would throw an exception.
        /// </remarks>
        public static bool operator ==([CanBeNull] AEClientMode clientMode1, [CanBeNull] AEClientMode clientMode2)
        {
            // Returns true when both are null or both refer to the same object, without calling
            // Equals; after this, one null operand always makes the result false.
            if (ReferenceEquals(clientMode1, clientMode2))
            {
                return true;
            }
            if (ReferenceEquals(clientMode1, null))
            {
                return false;
            }
            if (ReferenceEquals(clientMode2, null))
            {
                return false;
            }
            // Both operands are non-null here, so the typed Equals overload can be called without
            // a null check.
            return clientMode1.Equals(clientMode2);
        }

        /// <summary>
        /// Determines whether the two instances are non-equal.
        /// </summary>
        /// <param name="clientMode1">The first instance.</param>
        /// <param name="clientMode2">The second instance.</param>
        /// <remarks>
        /// If both references are <b>null</b>, this method returns <b>false</b> even though an actual
        /// instance method call would throw an exception.
        /// </remarks>
        public static bool operator !=([CanBeNull] AEClientMode clientMode1, [CanBeNull] AEClientMode clientMode2)
        {
            return !(clientMode1 == clientMode2);
        }
        #endregion

        #region CopyTo method

        /// <summary>
        /// Copies all values to another instance.
        /// </summary>
        /// <param name="target">A reference to an instance of the class to copy values to.</param>
        /// <exception cref="ArgumentNullException"><i>target</i> is <b>null</b>.</exception>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = @"Follow the convention for all paired methods.")]
        public void CopyTo([NotNull] AEClientMode target)
        {
            // Nothing is copied at this level; derived classes call this first and then copy their
            // own values.
            Contract.Requires<ArgumentNullException>(target != null, "target");
        }
        #endregion

        #region Object identity methods

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // Requires the exact runtime type, so an AEClientMode never equals an instance of a
            // derived class, and the cast below cannot fail.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((AEClientMode)obj);
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is constant because Equals treats any two instances of the same type as
            // equal; a varying hash would break that pairing in hashed collections.
            int hashCode = 0;
            return hashCode;
        }

        /// <summary>
        /// Makes an exact copy of this instance.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }
        #endregion
    }
}


namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
    public partial class AEClientMode
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [Description("Occurs when a property value changes.")]
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize this instance.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> instance to populate with data.</param>
        /// <param name="context"><see cref="StreamingContext"/> instance associated with this operation.</param>
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires",
            Justification = "Contract on parameter in base class is dependent on .NET version.")]
        [SecurityCritical]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
        {
            Contract.Requires(info != null);
            NoContract.RequiresNotNull(info, "info");
            // Adds no entries of its own; derived overrides call this first and then add their
            // values.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Determines whether the specified instance is equal to the current instance.
        /// </summary>
        /// <returns><b>true</b> if the instances are equal; otherwise, <b>false</b>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
            Justification = @"Name 'Equals' is used by incorporating 'LibraryConventions.EquatableMethods'.")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = @"Incorporating 'LibraryConventions.EquatableMethods' yields a non-static member.")]
        protected bool Equals([NotNull] AEClientMode clientMode)
        {
            Contract.Requires<ArgumentNullException>(clientMode != null, "clientMode");
            // Any two instances of this exact type compare equal at this level; derived classes
            // call this first and then compare their own values.
            return true;
        }

        /// <summary>
        /// CallerMemberName fills in the name of the calling property when no name is passed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "CallerMemberNameAttribute")]
        protected virtual void OnPropertyChanged([CanBeNull][CallerMemberName] string propertyName = null)
        {
            // With no subscribers nothing is raised. The delegate is read once, so a handler
            // removed on another thread in between cannot cause a NullReferenceException.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reachable from outside only through ICloneable.Clone.
        /// </summary>
        [NotNull]
        private AEClientMode Clone()
        {
            Contract.Ensures(Contract.Result<AEClientMode>() != null);
            return new AEClientMode(this);
        }

        #region Annotations

        /// <summary>
        /// Object invariant of the class.
        /// </summary>
        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            base.ObjectInvariant();
        }
        #endregion
    }
}
