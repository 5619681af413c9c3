using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Serialization;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.OperationModel;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;


using BriviNex.EasyOpc;

namespace BriviNex.EasyOpc.AlarmsAndEvents.OperationModel
{
	/// <summary>
	/// Holds an OPC server descriptor, event subscription parameters, and possibly a callback method,
	/// as arguments to subscription operation.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[CLSCompliant(true)]
	[ComDefaultInterface(typeof(_EasyAEEventsSubscriptionArguments)), ComVisible(true)]
	[Description("Holds an OPC server descriptor, event subscription parameters, and possibly a callback method, as arguments to subscription operation.")]
	[Designable]
	[Guid("5F7F0F43-DD9F-4F74-A0F7-90057400D531")]
	[Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.OperationModel.EasyAEEventsSubscriptionArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Instances(typeof(EasyAEEventsSubscriptionArguments))]
	[Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.ICloneableTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Tester("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[InheritTesters(false)]
	[MembersFrom(typeof(_AEEventsSubscriptionArguments))]
	[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
	[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
	public partial class EasyAEEventsSubscriptionArguments : AEEventsSubscriptionArguments, _EasyAEEventsSubscriptionArguments, ICloneable

	{
		#region Class properties

		/// <summary>
		/// Gets the default value.
		/// </summary>
		/// <returns>The default value.</returns>
		[NotNull]
		public static EasyAEEventsSubscriptionArguments Default
		{
			get
			{
			    Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);
				// A new instance is built on every get, so callers may change the result without
				// affecting anyone else.
				EasyAEEventsSubscriptionArguments result = new EasyAEEventsSubscriptionArguments();
				return result;
			}
		}

		#endregion

		#region Public Class Methods

		/// <summary>
		/// Creates a reference equals relationship (==) between two <see cref="EasyAEEventsSubscriptionArguments"/> object references.
		/// </summary>
		/// <param name="left">First <see cref="EasyAEEventsSubscriptionArguments"/> object reference.</param>
		/// <param name="right">Second <see cref="EasyAEEventsSubscriptionArguments"/> object reference.</param>
		/// <returns>True if the object references are equal.</returns>
		public static bool operator ==([CanBeNull] EasyAEEventsSubscriptionArguments left, [CanBeNull] EasyAEEventsSubscriptionArguments right)
		{
			// True for the same instance and for two nulls.
			if (ReferenceEquals(left, right))
			{
				return true;
			}
			// Exactly one side is null, so Equals is never called on null.
			if ((left is null) || (right is null))
				return false;
			// Resolves to the typed Equals below, which chains to the base property comparison and
			// then compares Callback.
			return left.Equals(right);
		}

		/// <summary>
		/// Creates a reference inequality relationship (!=) between two <see cref="EasyAEEventsSubscriptionArguments"/> object references.
		/// </summary>
		/// <param name="left">First <see cref="EasyAEEventsSubscriptionArguments"/> object reference.</param>
		/// <param name="right">Second <see cref="EasyAEEventsSubscriptionArguments"/> object reference.</param>
		/// <returns>True if the object references are not equal.</returns>
		public static bool operator !=([CanBeNull] EasyAEEventsSubscriptionArguments left, [CanBeNull] EasyAEEventsSubscriptionArguments right)
		{
			// Defined through == so that the two operators stay consistent.
			return (!(left == right));
		}

		#endregion

		#region Public Instance Properties


		/// <summary>
		/// A callback method to be invoked for each significant monitored item change.
		/// </summary>
		[XmlIgnore]
		[SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable")]
		[CanBeNull]
		[DefaultValue(null)]
		[Description("A callback method to be invoked for each significant monitored item change.")]
		[PropertyBehavior(true)]
		public EasyAENotificationEventHandler Callback
		{
			get
			{
				return _callback;
			}
			set
			{
				// Null is allowed here, meaning no callback. There is no invariant on Callback,
				// but the base invariants are still checked.
				_callback = value;
				ObjectInvariant();
			}
		}

		#endregion

		#region System.Object overrides

		/// <summary>
		/// Overloads default object comparison between the current object and another <see cref="EasyAEEventsSubscriptionArguments"/> object.
		/// </summary>
		/// <param name="obj"><see cref="EasyAEEventsSubscriptionArguments"/> object to compare with the current object.</param>
		/// <returns>True if the objects are equal.</returns>
		/// <remarks>
		/// Overrides <see cref="Object.Equals(object)"/>.
		/// Two objects are defined to be equal if they are of the exact same type and their property values are respectively equal.
		/// </remarks>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Requiring an exact type match keeps a derived instance from ever equalling one of
			// this type.
			if (GetType() != obj.GetType())
				return false;
			EasyAEEventsSubscriptionArguments o = (EasyAEEventsSubscriptionArguments)obj;
			return Equals(o);
		}

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current <see cref="EasyAEEventsSubscriptionArguments"/>.</returns>
		/// <remarks>
		/// Implements <see cref="Object.GetHashCode"/>.
		/// </remarks>
		public override int GetHashCode()
		{
			// Callback is compared in Equals, so its hash is combined with the base hash here.
			return
				base.GetHashCode()
				^ ObjectUtilities.GetHashCode(Callback);
		}

		#endregion

		#region ICloneable interface

		object ICloneable.Clone()
		{
		    Contract.Ensures(Contract.Result<object>() != null);
			return this.Clone();
		}

		/// <seealso cref="ISerializable.GetObjectData"/>
        [SecurityCritical]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
		{
			Contract.Requires(info != null);

			// The flag is set before calling base. Base saves true and restores true, so the
			// invariant runs only once, at the end of this method.
			bool previousEvaluatingInvariant = _evaluatingInvariant;
			_evaluatingInvariant = true;
			
			NoContract.RequiresNotNull(info, nameof(info));
			// Only the base properties are written. Callback is not added to info, and it is also
			// marked XmlIgnore.
			base.GetObjectData(info, context);

			_evaluatingInvariant = previousEvaluatingInvariant;
			ObjectInvariant();
		}

		#endregion

		#region Implementation of _EasyAEEventsSubscriptionArguments

	    string _EasyAEEventsSubscriptionArguments.DisplayString => this.ToString();

	    #endregion

        #region Protected Instance Methods

		/// <summary>
		/// Performs a strongly-type comparison with another <see cref="EasyAEEventsSubscriptionArguments"/> instance.
		/// </summary>
		/// <param name="other"><see cref="EasyAEEventsSubscriptionArguments"/> to compare against.</param>
		/// <returns>True if the object instances are equal.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals([NotNull] EasyAEEventsSubscriptionArguments other)
		{
			Contract.Requires<ArgumentNullException>(other != null, nameof(other));
			return
				base.Equals(other)
				&& other.Callback == this.Callback
				;
		}

        #endregion

		#region Private Instance Methods

		[NotNull]
		private EasyAEEventsSubscriptionArguments Clone()
		{
		    Contract.Ensures(Contract.Result<EasyAEEventsSubscriptionArguments>() != null);
			return new EasyAEEventsSubscriptionArguments(this);
		}

		Type _EasyAEEventsSubscriptionArguments.GetType()
		{
			return base.GetType();
		}

		#endregion


        #region Invariant method for Code Contracts

        [ContractInvariantMethod]
        protected override void ObjectInvariant()
        {
            // Base must run before this guard. If the shared flag were set first, the base method
            // would return early and skip its non-null checks.
            base.ObjectInvariant();

			if (_evaluatingInvariant)
				return;
			_evaluatingInvariant = true;
			try
			{
			}
			finally
			{
				_evaluatingInvariant = false;
			}
        }

        #endregion

        #region Data members


        // Null matches the [DefaultValue(null)] declared on Callback.
        private EasyAENotificationEventHandler _callback = null;

		#endregion
	}
}
