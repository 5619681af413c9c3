using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;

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
	/// Holds an OPC server descriptor and event subscription parameters
	/// as arguments to subscription operation.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[CLSCompliant(true)]
	[ComDefaultInterface(typeof(_AEEventsSubscriptionArguments)), ComVisible(true)]
	[KnownType(typeof(ServerDescriptor))]
	[KnownType(typeof(AESubscriptionParameters))]
	[Description("Holds an OPC server descriptor and event subscription parameters as arguments to subscription operation.")]
	[Designable]
	[Guid("5C3A4D2E-CFBF-4BEE-8A3D-73D0F22F46BA")]
	[Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.OperationModel.AEEventsSubscriptionArgumentsInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
	[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
	public partial class AEEventsSubscriptionArguments : OperationArguments, _AEEventsSubscriptionArguments, ICloneable

	{
		#region Default property values

		/// <summary>
		/// Default value for <see cref="RefreshWhenActive"/>.
		/// </summary>
		public const bool DefaultRefreshWhenActive = true;

		#endregion

		#region Public Class Methods

		/// <summary>
		/// Creates a reference equals relationship (==) between two <see cref="AEEventsSubscriptionArguments"/> object references.
		/// </summary>
		/// <param name="left">First <see cref="AEEventsSubscriptionArguments"/> object reference.</param>
		/// <param name="right">Second <see cref="AEEventsSubscriptionArguments"/> object reference.</param>
		/// <returns>True if the object references are equal.</returns>
		public static bool operator ==([CanBeNull] AEEventsSubscriptionArguments left, [CanBeNull] AEEventsSubscriptionArguments right)
		{
			// ReferenceEquals is true both for the same instance and for two nulls, so two null
			// references compare equal.
			if (ReferenceEquals(left, right))
			{
				return true;
			}
			// Exactly one side is null here. Returning early keeps Equals from ever being called
			// on a null reference.
			if ((left is null) || (right is null))
				return false;
			// Overload resolution picks the strongly typed Equals below rather than
			// Equals(object), so this call does not compare runtime types.
			return left.Equals(right);
		}

		/// <summary>
		/// Creates a reference inequality relationship (!=) between two <see cref="AEEventsSubscriptionArguments"/> object references.
		/// </summary>
		/// <param name="left">First <see cref="AEEventsSubscriptionArguments"/> object reference.</param>
		/// <param name="right">Second <see cref="AEEventsSubscriptionArguments"/> object reference.</param>
		/// <returns>True if the object references are not equal.</returns>
		public static bool operator !=([CanBeNull] AEEventsSubscriptionArguments left, [CanBeNull] AEEventsSubscriptionArguments right)
		{
			// Defined through == so that the two operators can never disagree.
			return (!(left == right));
		}

		#endregion

		#region Public Instance Properties

		/// <summary>
		/// Gets or sets the OPC server descriptor that is an argument to the operation.
		/// </summary>
		[DataMember]
		[Description("Gets or sets the OPC server descriptor that is an argument to the operation.")]
		[PropertyBehavior(true)]
		[InvalidValue((string)null, typeof(ArgumentNullException))]
		[ValidValues("BriviNex.EasyOpcClassicFactory.ServerDescriptorInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
		[ValidValues(typeof(ServerDescriptor))]
		public ServerDescriptor ServerDescriptor
		{
			get
			{
				Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
				return _serverDescriptor;
			}
			set
			{
				// Null is rejected up front; every other value is stored as given, and the
				// invariant is checked right after.
				Contract.Requires<ArgumentNullException>(value != null, nameof(value));
				_serverDescriptor = value;
				ObjectInvariant();
			}
		}

		/// <summary>
		/// Subscription parameters to be used when the subscription is created.
		/// </summary>
		[DataMember]
		[Description("Subscription parameters to be used when the subscription is created.")]
		[PropertyBehavior(true)]
		[InvalidValue((string)null, typeof(ArgumentNullException))]
		[ValidValues("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AESubscriptionParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
		[ValidValues(typeof(AESubscriptionParameters))]
		public AESubscriptionParameters SubscriptionParameters
		{
			get
			{
				Contract.Ensures(Contract.Result<AESubscriptionParameters>() != null);
				return _subscriptionParameters;
			}
			set
			{
				// Null is rejected here, which keeps the non-null invariant on
				// _subscriptionParameters.
				Contract.Requires<ArgumentNullException>(value != null, nameof(value));
				_subscriptionParameters = value;
				ObjectInvariant();
			}
		}

		/// <summary>
		/// When set, the subscription will automatically perform a Refresh after each successful connection to the server.
		/// </summary>
		[DataMember]
		[Description("When set, the subscription will automatically perform a Refresh after each successful connection to the server.")]
		[DefaultValue(true)]
		#region Knowledge - How to perform tests
		[ValidValue(false)]
		[ValidValue(true)]
		#endregion Knowledge - How to perform tests

		[PropertyBehavior(true)]
		public bool RefreshWhenActive
		{
			get { return _refreshWhenActive; }
			set
			{
				_refreshWhenActive = value;
				ObjectInvariant();
			}
		}

		#endregion

		#region System.Object overrides

		/// <summary>
		/// Overloads default object comparison between the current object and another <see cref="AEEventsSubscriptionArguments"/> object.
		/// </summary>
		/// <param name="obj"><see cref="AEEventsSubscriptionArguments"/> object to compare with the current object.</param>
		/// <returns>True if the objects are equal.</returns>
		/// <remarks>
		/// Overrides <see cref="Object.Equals(object)"/>.
		/// Two objects are defined to be equal if they are of the exact same type and their property values are respectively equal.
		/// </remarks>
		[ContractVerification(false)]
		public override bool Equals([CanBeNull] object obj)
		{
			if (obj is null)
				return false;
			// Requiring the exact runtime type means a base instance never equals a derived one,
			// so equality stays symmetric across the hierarchy.
			if (GetType() != obj.GetType())
				return false;
			var args = (AEEventsSubscriptionArguments) obj;
			return Equals(args);
		}

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current <see cref="AEEventsSubscriptionArguments"/>.</returns>
		/// <remarks>
		/// Implements <see cref="Object.GetHashCode"/>.
		/// </remarks>
		public override int GetHashCode()
		{
			// XOR of the base hash and each property hash; the trailing ^ 0 changes nothing. bool
			// hashes to 1 or 0, so toggling RefreshWhenActive flips only the lowest bit. A
			// property added to Equals should also be added here.
			return base.GetHashCode()
				^ ServerDescriptor.GetHashCode()
				^ SubscriptionParameters.GetHashCode()
				^ RefreshWhenActive.GetHashCode()
				^ 0;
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
		[SuppressMessage("Microsoft.Contracts", "CC1035")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
		{
			Contract.Requires(info != null);

			// Invariant checks are suspended while serializing. The previous value is restored,
			// not false, because a derived GetObjectData sets the flag before calling this one and
			// must find it still set afterwards.
			bool previousEvaluatingInvariant = _evaluatingInvariant;
			_evaluatingInvariant = true;

			NoContract.RequiresNotNull(info, nameof(info));
			base.GetObjectData(info, context);
			// The keys are the property names, so renaming a property changes the serialized data.
			info.AddValue(nameof(ServerDescriptor), ServerDescriptor);
			info.AddValue(nameof(SubscriptionParameters), SubscriptionParameters);
			info.AddValue(nameof(RefreshWhenActive), RefreshWhenActive);

			_evaluatingInvariant = previousEvaluatingInvariant;
			// Runs only when no outer caller still holds the flag; otherwise the guard returns at
			// once and the outer caller checks later.
			ObjectInvariant();
		}

		#endregion

		#region Implementation of _AEEventsSubscriptionArguments

	    string _AEEventsSubscriptionArguments.DisplayString => this.ToString();

	    #endregion

		#region Protected Instance Methods

		/// <summary>
		/// Performs a strongly-type comparison with another <see cref="AEEventsSubscriptionArguments"/> instance.
		/// </summary>
		/// <param name="other"><see cref="AEEventsSubscriptionArguments"/> to compare against.</param>
		/// <returns>True if the object instances are equal.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals([NotNull] AEEventsSubscriptionArguments other)
		{
			Contract.Requires<ArgumentNullException>(other != null, nameof(other));
			return
				base.Equals(other)
				&& ObjectUtilities.IsTrue(other.ServerDescriptor == this.ServerDescriptor)
				&& other.SubscriptionParameters == this.SubscriptionParameters
				&& other.RefreshWhenActive == this.RefreshWhenActive
				;
		}

		/// <summary>
		/// Deserializes specified properties from a XML.
		/// </summary>
		/// <param name="reader">XmlReader to read the data from</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement(XmlReader reader)
		{
			Contract.Requires<ArgumentNullException>(reader != null, nameof(reader));
			NoContract.RequiresNotNull(reader, nameof(reader));
			var xmlNs = this.XmlNs;
			// Elements are read in the same order WriteXmlElement writes them, base first. The
			// reader moves forward only, so both methods must change together.
			base.ReadXmlElement(reader);
			// A missing element yields the default. The value goes through the property setter, so
			// the null check and the invariant apply.
			ServerDescriptor = reader.DeserializeWithDefault<ServerDescriptor>("ServerDescriptor", xmlNs, DefaultServerDescriptor);
			SubscriptionParameters = reader.DeserializeWithDefault<AESubscriptionParameters>("SubscriptionParameters", xmlNs, DefaultSubscriptionParameters);
			RefreshWhenActive = reader.ReadElementContentAsBooleanWithDefault("RefreshWhenActive", xmlNs, DefaultRefreshWhenActive);
		}

		/// <summary>
		/// Serializes specified properties into a XML.
		/// </summary>
		/// <param name="writer">XmlWriter to write the data to</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement(XmlWriter writer)
		{
			Contract.Requires<ArgumentNullException>(writer != null, nameof(writer));
			NoContract.RequiresNotNull(writer, nameof(writer));
			// The write order must match ReadXmlElement: base elements, then ServerDescriptor,
			// SubscriptionParameters, RefreshWhenActive.
			base.WriteXmlElement(writer);
			var xmlNs = this.XmlNs;
			writer.SerializeWithDefault("ServerDescriptor", xmlNs, ServerDescriptor, DefaultServerDescriptor);
			writer.SerializeWithDefault("SubscriptionParameters", xmlNs, SubscriptionParameters, DefaultSubscriptionParameters);
			writer.WriteElementStringAsBooleanWithDefault("RefreshWhenActive", xmlNs, RefreshWhenActive, DefaultRefreshWhenActive);
		}

		#endregion

		#region Private Instance Properties

		[NotNull]
	    private string XmlNs
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				return ObjectUtilities.DataContractStaticNamespace(this);
			}
		}

		#endregion

		#region Private Instance Methods

		[NotNull]
		private AEEventsSubscriptionArguments Clone()
		{
			Contract.Ensures(Contract.Result<AEEventsSubscriptionArguments>() != null);
			return new AEEventsSubscriptionArguments(this);
		}

		/// <summary>
		/// The component-model designer finds ResetX and ShouldSerializeX by name through
		/// reflection, so these names must follow the property names.
		/// </summary>
		private void ResetServerDescriptor()
		{
			ServerDescriptor = DefaultServerDescriptor;
		}

		private bool ShouldSerializeServerDescriptor()
		{
			return ServerDescriptor != DefaultServerDescriptor;
		}

		private void ResetSubscriptionParameters()
		{
			SubscriptionParameters = DefaultSubscriptionParameters;
		}

		private bool ShouldSerializeSubscriptionParameters()
		{
			return SubscriptionParameters != DefaultSubscriptionParameters;
		}

		/// <summary>
		/// base.GetType() resolves to Object.GetType, so COM clients get the runtime type,
		/// including for derived instances.
		/// </summary>
		Type _AEEventsSubscriptionArguments.GetType()
		{
			return base.GetType();
		}

		#endregion

		#region Default values provider

		/// <summary>
		/// Gets the default value of <see cref="ServerDescriptor"/> property.
		/// </summary>
		[NotNull]
		public static ServerDescriptor DefaultServerDescriptor
		{
			get
			{
				Contract.Ensures(Contract.Result<ServerDescriptor>() != null);
				// A non-null object, so this default satisfies the non-null invariant on
				// _serverDescriptor.
				return BriviNex.EasyOpc.ServerDescriptor.Null;
			}
		}

		/// <summary>
		/// Gets the default value of <see cref="SubscriptionParameters"/> property.
		/// </summary>
		[NotNull]
		public static AESubscriptionParameters DefaultSubscriptionParameters
		{
			get
			{
				Contract.Ensures(Contract.Result<AESubscriptionParameters>() != null);
				return AESubscriptionParameters.Default;
			}
		}

		#endregion

		#region Invariant method for Code Contracts

	    [ContractInvariantMethod]
		protected override void ObjectInvariant()
		{
			// Setters call this method, and GetObjectData sets the flag. The guard prevents
			// re-entry and lets serialization suspend the checks.
			if (_evaluatingInvariant)
				return;
			_evaluatingInvariant = true;
			try
			{
			Contract.Invariant(_serverDescriptor != null);
			Contract.Invariant(_subscriptionParameters != null);
			}
			finally
			{
				// Only reached when the flag was false on entry, so resetting it to false restores
				// that state.
				_evaluatingInvariant = false;
			}
		}

		#endregion

		#region Data members

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private ServerDescriptor _serverDescriptor = DefaultServerDescriptor;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private AESubscriptionParameters _subscriptionParameters = DefaultSubscriptionParameters;

		private bool _refreshWhenActive = DefaultRefreshWhenActive;

		/// <summary>
		/// Protected, so the derived class shares the same guard flag and can suspend the base
		/// checks.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected bool _evaluatingInvariant;

		#endregion
	}
}
