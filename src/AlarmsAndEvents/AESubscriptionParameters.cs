/*
 * Holds the settings of an alarms-and-events subscription: an active flag, a notification rate in
 * milliseconds (or -1 for the default rate), a filter, and the attributes returned per event
 * category. Property setters check Code Contracts preconditions that match the invariants in
 * ObjectInvariant, so the filter and the dictionary are kept non-null. CopyTo, Clone and the COM
 * and ICloneable interface members all route through the public setters or the copy constructor.
 * Binary serialization adds four named entries after the base data. The XML path reads and writes
 * elements in one fixed order and leaves out values that equal their defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Represents the AE event subscription parameters.
	/// </summary>
	/// <remarks>
	/// <note type="inheritinfo">
	/// The <strong>AESubscriptionParameters</strong> type inherits from the <strong><see cref="Parameters"/></strong> type
	/// and also provides a number of other members for common use (some inherited, some overriden, and some new).
	/// </note>
	/// </remarks>
	[Serializable]
	[Designable]
	[CLSCompliant(true)]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_AESubscriptionParameters))]
	[Guid("0A7E4C59-37E4-477F-B977-775E362436F3")]
	[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface"
		, Justification="This is a strictly new type.")]
	[Description("Contains event subscription parameters, such as the active flag, notification rate, filter," +
		" and selection of returned attributes.")]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.BinarySerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral" +
		", PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.CopyCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicK" +
		"eyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.DataContractSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Cult" +
		"ure=neutral, PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, Pub" +
		"licKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.EqualityOperatorsTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutra" +
		"l, PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.EquivalenceTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, Pub" +
		"licKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.InvalidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral" +
		", PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.PropertyBehaviorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral" +
		", PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.ValidDataMemberTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, " +
		"PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.XamlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral" +
		", PublicKeyToken=6faddca41dacb409"
		)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.XmlSerializationTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral" +
		", PublicKeyToken=6faddca41dacb409"
		)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[KnownType(typeof(AESubscriptionFilter))]
	[KnownType(typeof(AEAttributeSetDictionary))]
	[InstancesAttribute("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.AESubscriptionParametersInsta" +
		"nces, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyTo" +
		"ken=6faddca41dacb409"
		)]
	[InstancesAttribute(typeof(AESubscriptionParameters))]
	public partial class AESubscriptionParameters: Parameters, _AESubscriptionParameters, ICloneable
	{
		#region Constants

		/// <summary>
		/// Denotes active or inactive subscription, true by default.
		/// </summary>
		public const bool
			DefaultActive = true;

		/// <summary>
		/// Notification rate of -1 by default, which means the default rate.
		/// </summary>
		public const int DefaultNotificationRate = -1;

		#endregion

		#region Fields

		// Backing value for Active; it is stored as given, with no validation.
		private bool _active;

		// Backing value for NotificationRate; ObjectInvariant requires it to pass
		// AEUtilities.IsValidNotificationRate.
		private int _notificationRate;

		// Hidden from the debugger's variable view, so the filter is inspected through the Filter
		// property instead; it must never be null.
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[NotNull]
		private AESubscriptionFilter _filter;

		// Maps each event category to its set of returned attributes; neither the dictionary nor
		// any of its values may be null.
		[NotNull]
		private AEAttributeSetDictionary _returnedAttributesByCategory;

		#endregion

		#region Public Properties

		// Builds a fresh instance on every read, so a caller that changes the result never alters
		// what later callers receive.
		[NotNull]
		public static AESubscriptionParameters Default
		{
			get {
				Contract.Ensures(Contract.Result<AESubscriptionParameters>() != null);
				return new AESubscriptionParameters(); }
		}

		// Also creates a new filter on each call; ResetFilter, ShouldSerializeFilter and both XML
		// methods use it as the filter's default value.
		[NotNull]
		public static AESubscriptionFilter DefaultFilter
		{
			get {
				Contract.Ensures(Contract.Result<AESubscriptionFilter>() != null);
				return new AESubscriptionFilter(); }
		}

		#endregion

		/// <summary>
		/// Determines whether two objects are equal.
		/// </summary>
		/// <remarks>
		/// Required by the C# language specification.
		/// </remarks>
		public static bool operator ==([CanBeNull] AESubscriptionParameters left, [CanBeNull] AESubscriptionParameters right)
		{
			// Also covers the case where both operands are null, which counts as equal.
			if (ReferenceEquals(left, right))
				return true;
			// The casts to object make this a reference test, so the check does not call back into
			// this operator.
			if (((object)left == null) || ((object)right == null))
				return false;
			// Resolves to the protected Equals(AESubscriptionParameters) overload, so the
			// comparison is member by member, with no runtime type check.
			return left.Equals(right);
		}

		/// <summary>
		/// Determines whether two objects are not equal.
		/// </summary>
		/// <remarks>
		/// Required by the C# language specification.
		/// </remarks>
		public static bool operator !=([CanBeNull] AESubscriptionParameters left, [CanBeNull] AESubscriptionParameters right)
		{
			// Defined as the negation of ==, so the two operators can never disagree.
			return !(left == right);
		}

		#region Public Properties

		/// <summary>
		/// Denotes active or inactive subscription.
		/// </summary>
		[DataMember]
		[DefaultValue(true)]
		[PropertyBehavior(true)]
		[Description("Denotes active or inactive subscription.")]
		public bool Active
		{
			// Plain field access; it sits under the same Code Contracts invariant check as the
			// other properties.
			get {return _active;}
			set
			{
				_active = value;
			}
		}

		/// <summary>
		/// Notification rate of the event subscription.
        /// </summary>
		/// <remarks>
		/// Specified in milliseconds, or -1, which means default rate.
		/// </remarks>
		[DataMember]
		[DefaultValue(-1)]
		[PropertyBehavior(true)]
		[Description("Notification rate of the event subscription.")]
		[Editor("BriviNex.BaseLib.Design.MillisecondsInt32Editor, BriviNex.BaseLibDesign, Version=5.40.315.1, Culture=neutral, PublicKey" +
			"Token=6faddca41dacb409", typeof(System.Drawing.Design.UITypeEditor)
			)]
		public int NotificationRate
		{
			// The postcondition restates the field invariant, so the getter can only return a rate
			// that was accepted by the setter.
			get {
				Contract.Ensures(AEUtilities.IsValidNotificationRate(Contract.Result<int>()));
				return _notificationRate; }
			set
			{
				// Rates that AEUtilities.IsValidNotificationRate rejects throw ArgumentException
				// before the field changes, so the invariant holds after a failed assignment.
				Contract.Requires<ArgumentException>(AEUtilities.IsValidNotificationRate(value),
					"value");

				_notificationRate = value;
			}
		}

		/// <summary>
		/// Filtering criteria for the event subscription.
		/// </summary>
		[DataMember]
		[PropertyBehavior(true)]
		[Description("Filtering criteria for the event subscription.")]
		[InvalidValue(null, typeof(ArgumentNullException))]
		public AESubscriptionFilter Filter
		{
			// Never returns null, because the setter and the invariant both rule out a null
			// filter.
			get {
				Contract.Ensures(Contract.Result<AESubscriptionFilter>() != null);
				return _filter; }
			set
			{
				// Null throws ArgumentNullException; any other value is stored as given, and this
				// object keeps that reference.
				Contract.Requires<ArgumentNullException>(value != null, "value");

				_filter = value;
			}
		}

		/// <summary>
		/// Attributes to be returned with event notifications for each event category.
		/// </summary>
		[DataMember]
		[PropertyBehavior(true)]
		[Description("Attributes to be returned with event notifications for each event category.")]
		[InvalidValue(null, typeof(ArgumentNullException))]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly"
			, Justification="The value can be assigned only via CopyTo.")]
		[SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable", Justification="See comment in the source code.")]
		public AEAttributeSetDictionary ReturnedAttributesByCategory
		{
			// Callers receive the stored dictionary itself, so changes made through the result
			// change this object's state.
			get {
				Contract.Ensures(Contract.Result<AEAttributeSetDictionary>() != null);
				Contract.Ensures((Contract.Result<AEAttributeSetDictionary>() == null) ||
					Contract.ForAll(
						// ReSharper disable once PossibleNullReferenceException
						Contract.Result<AEAttributeSetDictionary>().Values, longs => longs != null));
				return _returnedAttributesByCategory; }
			set
			{
				// The first precondition rejects null; the second rejects a dictionary in which
				// any category maps to a null attribute set.
				Contract.Requires<ArgumentNullException>(value != null, "value");
				Contract.Requires<ArgumentException>(
					(value == null) || (value.Values == null) ||
					Contract.ForAll(value.Values, longs => longs != null));
				// Stores the caller's dictionary as given, so later edits the caller makes to it
				// also reach this object.
				_returnedAttributesByCategory = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Copies properties of this object to the given target object.
		/// </summary>
		[Description("Copies properties of this object to the given target object.")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public void CopyTo([NotNull] AESubscriptionParameters target)
		{
			// A null target throws ArgumentNullException before any property is copied.
			Contract.Requires<ArgumentNullException>(target != null, "target");
			target.Active = Active;
			// The setters store the filter and dictionary as given, so the target ends up holding
			// the same objects as this instance. Editing or clearing them through either object is
			// seen by both.
			target.Filter = Filter;
			// NotificationRate passes through the target's setter check, which this instance
			// already satisfied.
			target.NotificationRate = NotificationRate;
			target.ReturnedAttributesByCategory = ReturnedAttributesByCategory;
		}

		#endregion

		#region Overridable Methods

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The exact type match means an instance never equals an object of a derived type,
			// even when all four properties match.
			if (ReferenceEquals(obj, null) || (GetType() != obj.GetType()))
				return false;
			AESubscriptionParameters right = (AESubscriptionParameters)obj;
			// The static type AESubscriptionParameters selects the protected overload, not this
			// method again.
			return Equals(right);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			// XORs the flag bit, the rate and the hashes of the filter and dictionary. For
			// example, Active true (1) and rate -1 give 1 ^ -1 = -2 before the other hashes are
			// combined; the trailing ^ 0 has no effect.
			int result = (Active ? 0x1 : 0x0) ^
				NotificationRate ^ Filter.GetHashCode() ^ ReturnedAttributesByCategory.GetHashCode() ^
				0;
			return result;
		}
		#endregion

		#region Implementation of ISerializable

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		[SuppressMessage("Microsoft.Contracts", "CC1035")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", Justification="Read-only object.")]
		[SecurityCritical]
		public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
		{
			// Both checks reject a null info; the second one still throws even when contract
			// checking is compiled out.
			Contract.Requires(info != null);
			NoContract.RequiresNotNull(info, "info");
			// Base data is written first. The four names below are the keys a reader of this
			// SerializationInfo must use to get the values back.
			base.GetObjectData(info, context);
			info.AddValue("Active", Active);
			info.AddValue("NotificationRate", NotificationRate);
			info.AddValue("Filter", Filter);
			info.AddValue("ReturnedAttributesByCategory", ReturnedAttributesByCategory);
		}

		#endregion

		#region Implementation of _AESubscriptionParameters

		// The cast throws InvalidCastException when a COM caller passes an object that is not an
		// AESubscriptionParameters.
		void _AESubscriptionParameters.CopyTo(object target)
		{
			Contract.Requires<ArgumentNullException>(target != null, "target");
			CopyTo((AESubscriptionParameters)target);
		}

		// Gives COM clients the same text as ToString.
		string _AESubscriptionParameters.DisplayString
		{
			get {
				return ToString(); }
		}

		// Forwards both get and set to the base class's _Parameters implementation, so there is
		// only one stored value.
		string _AESubscriptionParameters.StandardName
		{
			get {
				Contract.Ensures(Contract.Result<string>() != null);
				return ((_Parameters)this).StandardName; }
			set { ((_Parameters)this).StandardName = value; }
		}

		// Exposes the runtime type through the COM interface by calling base.GetType().
		Type _AESubscriptionParameters.GetType()
		{
			return base.GetType();
		}

		#endregion

		#region Implementation of ICloneable

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		object ICloneable.Clone()
		{
			// Delegates to the private Clone, which goes through the copy constructor.
			Contract.Ensures(Contract.Result<object>() != null);
			object result = Clone();
			return result;
		}

		#endregion

		#region Private Methods

		// Together with ShouldSerializeFilter, follows the Reset/ShouldSerialize naming pattern
		// that System.ComponentModel finds by reflection; Filter has no DefaultValue attribute, so
		// these supply its default.
		private void ResetFilter()
		{
			Filter = DefaultFilter;
		}

		private bool ShouldSerializeFilter()
		{
			// Compares against a freshly built default filter, so the result depends on how the
			// filter type's != operator compares instances.
			return Filter != DefaultFilter;
		}

		#endregion

		#region Overriden Methods

		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters"
			, Justification="Taken care of by the calling layer.")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification="other may not be null here.")]
		protected bool Equals([NotNull] AESubscriptionParameters other)
		{
			// Compares all four properties; the filter and dictionary are compared with their own
			// == operators.
			Contract.Requires<ArgumentNullException>(other != null, "other");
			return (other.Active == Active) &&
				(other.NotificationRate == NotificationRate) &&
				(other.Filter == Filter) &&
				(other.ReturnedAttributesByCategory == ReturnedAttributesByCategory);
		}

		#endregion

		#region XML Serialization

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0",
			Justification="Called only when reader is not null.")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", Justification="Serialization layer turns off contracts.")]
		protected override void ReadXmlElement(XmlReader reader)
		{
			// Both null checks come before any read, so a null reader never reaches the base
			// class.
			Contract.Requires<ArgumentNullException>(reader != null, "reader");
			NoContract.RequiresNotNull(reader, "reader");

			// Elements are consumed in sequence, so this order (base, Active, NotificationRate,
			// Filter, then the optional dictionary) must match the order WriteXmlElement uses.
			base.ReadXmlElement(reader);
			// Each WithDefault reader takes the same default constant that the matching writer
			// below is given.
			Active = reader.ReadElementContentAsBooleanWithDefault("Active", XmlNs, DefaultActive);
			NotificationRate = reader.ReadElementContentAsIntWithDefault("NotificationRate", XmlNs, DefaultNotificationRate);
			Filter = reader.DeserializeWithDefault<AESubscriptionFilter>("Filter", XmlNs, DefaultFilter);

			// Clearing first means a missing element leaves the dictionary empty rather than
			// keeping earlier entries; the clear acts on the current instance, which may be shared
			// through CopyTo.
			ReturnedAttributesByCategory.Clear();
			if (reader.IsStartElement("ReturnedAttributesByCategory", XmlNs))
			{
				// When the element is present, a newly deserialized dictionary replaces the
				// cleared one through the validating setter.
				ReturnedAttributesByCategory = reader.DeserializeNotNull<AEAttributeSetDictionary>("ReturnedAttributesByCategory", XmlNs);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0",
			Justification="Called only when writer is not null.")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", Justification="Serialization layer turns off contracts.")]
		protected override void WriteXmlElement(XmlWriter writer)
		{
			// The same null checks as ReadXmlElement, run before the base class writes anything.
			Contract.Requires<ArgumentNullException>(writer != null, "writer");
			NoContract.RequiresNotNull(writer, "writer");

			base.WriteXmlElement(writer);
			writer.WriteElementStringAsBooleanWithDefault("Active", XmlNs, Active, DefaultActive);
			writer.WriteElementStringAsIntWithDefault("NotificationRate", XmlNs, NotificationRate, DefaultNotificationRate);
			writer.SerializeWithDefault("Filter", XmlNs, Filter, DefaultFilter);
			// An empty dictionary is not written at all; ReadXmlElement then leaves it cleared, so
			// an empty dictionary round-trips as empty.
			if (ShouldSerializeReturnedAttributesByCategory())
			{
				writer.Serialize("ReturnedAttributesByCategory", XmlNs, ReturnedAttributesByCategory);
			}
		}

		// Empties the existing dictionary in place instead of assigning a new one, so the field is
		// never left null.
		protected void ResetReturnedAttributesByCategory()
		{
			ReturnedAttributesByCategory.Clear();
		}

		// True only when at least one category has an entry; WriteXmlElement uses this to decide
		// whether to write the element.
		protected bool ShouldSerializeReturnedAttributesByCategory()
		{
			return (ReturnedAttributesByCategory.Count != 0);
		}

		// The reader and writer both get the namespace from this one property, so each element
		// name is matched in the same namespace on both sides.
		[NotNull]
		private string XmlNs
		{
			get {
				Contract.Ensures(Contract.Result<string>() != null);
				return this.DataContractStaticNamespace(); }
		}

		#endregion

        #region Non-public Methods

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		[Description("Creates a new object that is a copy of the current instance.")]
		[NotNull]
		private AESubscriptionParameters Clone()
		{
			// Passes this instance to the copy constructor; ICloneable.Clone is the only caller
			// shown.
			Contract.Ensures(Contract.Result<AESubscriptionParameters>() != null);
			AESubscriptionParameters result = new AESubscriptionParameters(this);
			return result;
		}

		#endregion

		#region Contract invariants

		// Code Contracts checks these conditions on exit from public members; they match the
		// setter preconditions above.
		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(AEUtilities.IsValidNotificationRate(_notificationRate));
			Contract.Invariant(_filter != null);
			Contract.Invariant(_returnedAttributesByCategory != null);
			// The null alternative here is never reached, because the preceding invariant already
			// requires a non-null dictionary; the real check is that no attribute set is null.
			Contract.Invariant(
				(_returnedAttributesByCategory == null) ||
				Contract.ForAll(_returnedAttributesByCategory.Values,
					attributeSet => attributeSet != null));
		}

		#endregion

	}
}
