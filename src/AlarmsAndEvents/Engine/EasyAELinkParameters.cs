#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml;

using JetBrains.Annotations;

using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Threading;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

using BriviNex.EasyOpc;


#endregion


namespace BriviNex.EasyOpc.AlarmsAndEvents.Engine
{
	#region Class EasyAELinkParameters

	/// <summary>
	/// Contains parameters that influence operations that target a specific OPC item.
	/// </summary>
	[SerializableAttribute]
	[ClassInterface(ClassInterfaceType.None)]
	[CLSCompliant(true)]
	[ComDefaultInterface(typeof(_EasyAELinkParameters))]
	[ComVisible(true)]
	[Description("Contains parameters that influence operations that target a specific OPC item.")]
	[BriviNex.BaseLib.Annotations.Designable]
	[Guid("3CEEB1FB-8359-44E3-8184-B009ABB479BE")]
	[Instances("BriviNex.EasyOpcClassicFactory.AlarmsAndEvents.Engine.EasyAELinkParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Instances(typeof(EasyAELinkParameters))]
	[BriviNex.BaseLib.Annotations.MembersFrom(typeof(_Parameters))]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class EasyAELinkParameters : Parameters, _EasyAELinkParameters, ICloneable, INotifyPropertyChanged
	{
		#region Public Constants

		/// <summary>
		/// Default value of the <see cref="BufferSize"/> property.
		/// </summary>
		public const int DefaultBufferSize = 500;

		/// <summary>
		/// Default value of the <see cref="FastestNotificationRate"/> property.
		/// </summary>
		public const int DefaultFastestNotificationRate = 20;

		/// <summary>
		/// Default value of the <see cref="LinkRetrialDelay"/> property.
		/// </summary>
		public const int DefaultLinkRetrialDelay = 60000;

		/// <summary>
		/// Default value of the <see cref="SlowestNotificationRate"/> property.
		/// </summary>
		public const int DefaultSlowestNotificationRate = 24*60*60*1000;

		#endregion

		#region Private Fields

		// Values
		private int _bufferSize = DefaultBufferSize;
		/// <summary>
		/// 20 ms, the fastest default rate.
		/// </summary>
		private int _fastestNotificationRate = DefaultFastestNotificationRate;
		/// <summary>
		/// 60000 ms, one minute between link retries.
		/// </summary>
		private int _linkRetrialDelay = DefaultLinkRetrialDelay;
		/// <summary>
		/// 24*60*60*1000 = 86,400,000 ms, one day. It fits in int, whose maximum is 2,147,483,647.
		/// </summary>
		private int _slowestNotificationRate = DefaultSlowestNotificationRate;

		#endregion

		#region Public Properties

		/// <summary>
		/// A static property that gets the value of the <see cref="EasyAELinkParameters"/> class with all the properties set to default values.
		/// </summary>
		[NotNull]
		public static EasyAELinkParameters Default
		{
			get
			{
				Contract.Ensures(Contract.Result<EasyAELinkParameters>() != null);
				// A new instance on every read, so a caller that changes it never affects another
				// caller. Two reads are different references but compare equal with ==.
				return new EasyAELinkParameters();
			}
		}

		#endregion

		#region Public operators

		/// <summary>
		/// Determines whether two <see cref="EasyAELinkParameters"/> objects have the same value.
		/// </summary>
		public static bool operator ==([CanBeNull] EasyAELinkParameters linkParameters, [CanBeNull] EasyAELinkParameters attributeData2)
		{
			// ReSharper disable MergeConditionalExpression
			return ReferenceEquals(linkParameters, attributeData2) ||
				(((object)linkParameters == null || (object)attributeData2 == null) ? false : linkParameters.Equals(attributeData2));
			// ReSharper restore MergeConditionalExpression
		}

		/// <summary>
		/// Determines whether two <see cref="EasyAELinkParameters"/> objects have different values.
		/// </summary>
		public static bool operator !=([CanBeNull] EasyAELinkParameters linkParameters, [CanBeNull] EasyAELinkParameters attributeData2)
		{
			// Defined through == so the two operators cannot disagree. Two nulls are equal, and
			// null never equals an instance.
			return !(linkParameters == attributeData2);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Link retrial delay. Number of milliseconds.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Property value being set is negative.</exception>
		[DataMember]
		[DefaultValue(DefaultLinkRetrialDelay)]
		[Description("Link retrial delay. Number of milliseconds.")]
		[Editor("BriviNex.EasyOpc.Design.OpcMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
		[InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
		[InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[PropertyBehavior(true)]
		[ValidValue(0)]
		[ValidValue(1)]
		[ValidValue(2222)]
		[ValidValue(33333333)]
		[ValidValue(int.MaxValue)]
		public int LinkRetrialDelay
		{
			get
			{
				// Holds because the setter rejects negatives and the default, 60000, is
				// non-negative.
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _linkRetrialDelay;
			}
			set
			{
				// Input validation
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

				// Short-circuit the operation if there would be no change
				if (value == _linkRetrialDelay)
					return;

				// Set the value
				_linkRetrialDelay = value;
				// Reached only when the value really changed, and after the field is stored, so
				// handlers reading the property see the new value.
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Subscription buffer size.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Property value being set is negative.</exception>
		[DataMember]
		[DefaultValue(DefaultBufferSize)]
		[Description("Subscription buffer size.")]
		[InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
		[InvalidValue(-1, typeof(ArgumentOutOfRangeException))]
		[PropertyBehavior(true)]
		[ValidValue(0)]
		[ValidValue(1)]
		[ValidValue(2222)]
		[ValidValue(33333333)]
		[ValidValue(int.MaxValue)]
		public int BufferSize
		{
			get
			{
				Contract.Ensures(Contract.Result<int>() >= 0);
				return _bufferSize;
			}
			set
			{
				// Input validation
				Contract.Requires<ArgumentOutOfRangeException>(value >= 0);

				// Short-circuit the operation if there would be no change
				if (value == _bufferSize)
					return;

				// Set the value
				_bufferSize = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Fastest subscription notification rate. In milliseconds.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Property value being set is not a nonzero timeout.</exception>
		[DataMember]
		[DefaultValue(DefaultFastestNotificationRate)]
		[Description("Fastest notification rate. Number of milliseconds.")]
		[Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
		[InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
		[InvalidValue(0, typeof(ArgumentOutOfRangeException))]
		[PropertyBehavior(true)]
		[ValidValue(-1)]
		[ValidValue(1)]
		[ValidValue(2222)]
		[ValidValue(33333333)]
		[ValidValue(int.MaxValue)]
		public int FastestNotificationRate
		{
			get
			{
				// The attributes list -1 and positive values as valid, and 0 and int.MinValue as
				// invalid. Unlike BufferSize and LinkRetrialDelay, zero is rejected here.
				Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(Contract.Result<int>()));
				return _fastestNotificationRate;
			}
			// Same precondition as the getter's postcondition. Rejecting invalid values here is
			// what lets the invariant hold.
			set
			{
				// Input validation
				Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));

				// Short-circuit the operation if there would be no change
				if (value == _fastestNotificationRate)
					return;

				// Set the value
				_fastestNotificationRate = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Slowest subscription notification rate. In milliseconds.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">Property value being set is not a nonzero timeout.</exception>
		[DataMember]
		[DefaultValue(DefaultSlowestNotificationRate)]
		[Description("Slowest notification rate. Number of milliseconds.")]
		[Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409", typeof(UITypeEditor))]
		[InvalidValue(int.MinValue, typeof(ArgumentOutOfRangeException))]
		[InvalidValue(0, typeof(ArgumentOutOfRangeException))]
		[PropertyBehavior(true)]
		[ValidValue(-1)]
		[ValidValue(1)]
		[ValidValue(2222)]
		[ValidValue(33333333)]
		[ValidValue(int.MaxValue)]
		public int SlowestNotificationRate
		{
			get
			{
				Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(Contract.Result<int>()));
				return _slowestNotificationRate;
			}
			set
			{
				// Input validation
				Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));

				// Short-circuit the operation if there would be no change
				if (value == _slowestNotificationRate)
					return;

				// Set the value
				_slowestNotificationRate = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Copies all current properties to a different <see cref="EasyAELinkParameters"/> object.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public void CopyTo([NotNull] EasyAELinkParameters target)
		{
			// Input validation
			Contract.Requires<ArgumentNullException>(target != null, "target");

			// Copy to
			target.BufferSize = BufferSize;
			// Each assignment goes through the target's setter. The target therefore raises
			// PropertyChanged only for values that differ. The source values already meet the
			// setter preconditions, so no assignment is rejected.
			target.FastestNotificationRate = FastestNotificationRate;
			target.LinkRetrialDelay = LinkRetrialDelay;
			target.SlowestNotificationRate = SlowestNotificationRate;
		}

		/// <summary>
		/// Determines whether two object instances are equal.
		/// </summary>
		/// <param name="obj">
		/// The object to compare with this instance.
		/// </param>
		/// <returns>
		/// <b>true</b> if the specified <i>obj</i> is equal to this instance; otherwise, <b>false</b>.
		/// </returns>
		public override bool Equals(object obj)
		{
			// If it is null, it cannot be equal
			if (obj == null)
				return false;

			// If it is not the same type, it is not equal
			if (GetType() != obj.GetType())
				return false;

			// Cast, and return what the type-specific comparison tells
			EasyAELinkParameters otherUpcast = (EasyAELinkParameters)obj;
			// The exact GetType check above means a derived instance never equals a plain
			// EasyAELinkParameters, even with the same four values.
			return Equals(otherUpcast);
		}

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR all hash codes of
			int hashCode =
				// BufferSize hash code
				BufferSize.GetHashCode() ^
				// FastestNotificationRate hash code
				FastestNotificationRate.GetHashCode() ^
				// LinkRetrialDelay hash code
				LinkRetrialDelay.GetHashCode() ^
				// SlowestNotificationRate hash code
				SlowestNotificationRate.GetHashCode() ^
				// No more properties
				0;
			// Return the result
			return hashCode;
		}

		#endregion

		#region Public Events

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[Description("Occurs when a property value changes.")]
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Public Overridden Methods

		/// <summary>
		/// Serializes the object state to SerializationInfo object.
		/// </summary>
		/// <param name="info">
		/// SerializationInfo object where the object's state is serialized.
		/// </param>
		/// <param name="context">
		/// Desired destination for the serialization.
		/// </param>
		[SecurityCritical]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		public override void GetObjectData([NotNull] SerializationInfo info, StreamingContext context)
		{
			// Input validation
			Contract.Requires(info != null);
			NoContract.RequiresNotNull(info, "info");

			// Get parent data
			base.GetObjectData(info, context);

			// Serialize our own "inline" members
			info.AddValue("LinkRetrialDelay", LinkRetrialDelay);
			// These strings are the keys in the binary form. Renaming one changes what stored data
			// must contain. The base data is added first, so both levels share one
			// SerializationInfo.
			info.AddValue("BufferSize", BufferSize);
			info.AddValue("FastestNotificationRate", FastestNotificationRate);
			info.AddValue("SlowestNotificationRate", SlowestNotificationRate);
		}

		#endregion

		#region _EasyAELinkParameters Members

		string _EasyAELinkParameters.DisplayString
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				// Returns the result of ToString. The postcondition requires that it is not null.
				return ToString();
			}
		}

		string _EasyAELinkParameters.StandardName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				// The cast is needed because StandardName on _Parameters is reached through that
				// interface. Setting it here changes base state, which Equals and GetHashCode of
				// this class do not compare.
				return ((_Parameters)this).StandardName;
			}
			set { ((_Parameters)this).StandardName = value; }
		}

		#endregion

		#region Private or Protected Methods

		/// <summary>
		/// Compares only the four values of this class. A new value must also be added here, in
		/// GetHashCode, CopyTo, GetObjectData and both XML methods, or equal objects could hash,
		/// copy or persist differently.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals([NotNull] EasyAELinkParameters other)
		{
			// Input validation
			Contract.Requires<ArgumentNullException>(other != null, "other");
			// Compare all the properties
			return
				other.BufferSize == BufferSize &&
				other.FastestNotificationRate== FastestNotificationRate &&
				other.LinkRetrialDelay == LinkRetrialDelay &&
				other.SlowestNotificationRate == SlowestNotificationRate;
		}

		/// <summary>
		/// Called from the property setters and raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">
		/// The name of the property that is being set.
		/// </param>
		[SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
		protected virtual void OnPropertyChanged([CallerMemberName] [CanBeNull] string propertyName = null)
		{
			// The null-conditional reads the delegate once, so a handler removed between the check
			// and the call causes no NullReferenceException. CallerMemberName fills in the
			// setter's property name, for example "BufferSize".
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Reads the XML data into this instance.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement(XmlReader reader)
		{
			// Input validation
			Contract.Requires<ArgumentNullException>(reader != null, "reader");
			NoContract.RequiresNotNull(reader, "reader");

			// Call the parent.
			base.ReadXmlElement(reader);

			// Read in the same fixed order WriteXmlElement writes, because the reader moves
			// forward only. Each value goes through its setter, so a stored negative BufferSize or
			// LinkRetrialDelay, or a zero rate, fails the setter precondition. Each change also
			// raises PropertyChanged.
			BufferSize = reader.ReadElementContentAsIntWithDefault("BufferSize", XmlNs, DefaultBufferSize);
			FastestNotificationRate = reader.ReadElementContentAsIntWithDefault("FastestNotificationRate", XmlNs, DefaultFastestNotificationRate);
			LinkRetrialDelay = reader.ReadElementContentAsIntWithDefault("LinkRetrialDelay", XmlNs, DefaultLinkRetrialDelay);
			SlowestNotificationRate = reader.ReadElementContentAsIntWithDefault("SlowestNotificationRate", XmlNs, DefaultSlowestNotificationRate);
		}

		/// <summary>
		/// Writes current data into XML.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement(XmlWriter writer)
		{
			// Input validation
			Contract.Requires<ArgumentNullException>(writer != null, "writer");
			NoContract.RequiresNotNull(writer, "writer");

			// Call the parent.
			base.WriteXmlElement(writer);

			// Keep this order and these element names in step with ReadXmlElement. The matching
			// Default constant is passed to the write call for each value.
			writer.WriteElementStringAsIntWithDefault("BufferSize", XmlNs, BufferSize, DefaultBufferSize);
			writer.WriteElementStringAsIntWithDefault("FastestNotificationRate", XmlNs, FastestNotificationRate, DefaultFastestNotificationRate);
			writer.WriteElementStringAsIntWithDefault("LinkRetrialDelay", XmlNs, LinkRetrialDelay, DefaultLinkRetrialDelay);
			writer.WriteElementStringAsIntWithDefault("SlowestNotificationRate", XmlNs, SlowestNotificationRate, DefaultSlowestNotificationRate);
		}

		#endregion

		#region Private Properties

		[NotNull]
		private string XmlNs
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				// Computed on each access. Reading and writing both use it, so stored elements are
				// found again under the same namespace.
				return this.DataContractStaticNamespace();
			}
		}

		#endregion

		#region Private Methods

		[NotNull]
		private EasyAELinkParameters Clone()
		{
			Contract.Ensures(Contract.Result<EasyAELinkParameters>() != null);
			// Each call returns a new instance built from this one. From outside, cloning happens
			// only through ICloneable.
			return new EasyAELinkParameters(this);
		}

		#endregion


		#region Explicit _EasyAELinkParameters Implementation

		Type _EasyAELinkParameters.GetType()
		{
			// Forwards to Object.GetType, so it reports the runtime type, including a derived one.
			return GetType();
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Explicit implementation, so callers get object and must cast the result.
		/// </summary>
		object ICloneable.Clone()
		{
			Contract.Ensures(Contract.Result<object>() != null);
			return Clone();
		}

		#endregion

		#region Object Invariant

		/// <summary>
		/// Object invariant declaration.
		/// </summary>
		[ContractInvariantMethod]
		protected override void ObjectInvariant()
		{
			// The base invariant is checked first. These four conditions mirror the setter
			// preconditions. Every field starts from a default that meets them and changes only
			// through the setters.
			base.ObjectInvariant();
			Contract.Invariant(_bufferSize >= 0);
			Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_fastestNotificationRate));
			Contract.Invariant(_linkRetrialDelay >= 0);
			Contract.Invariant(TimeoutUtilities.IsNonzeroTimeout(_slowestNotificationRate));
		}

		#endregion

	}

	#endregion
}
