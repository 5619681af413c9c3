using System;
using System.ComponentModel;
using System.Drawing.Design;

using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using JetBrains.Annotations;
using BriviNex.BaseLib.Threading.Utilities;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;
using System.Runtime.InteropServices;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[CLSCompliant(true)]
	[ComDefaultInterface(typeof(_EasyDAClientUpdateRates))]
	[ComVisible(true)]
	[Description("Contains \"hints\" for OPC update rates used when other explicit information is missing.")]
	[BriviNex.BaseLib.Annotations.Designable()]
	[Guid("AC0F1DB9-D131-4642-8BCC-A517AC81149E")]
	[Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientUpdateRatesInstances, "
		+ "BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	[Instances(typeof(EasyDAClientUpdateRates))]
	[MembersFrom(typeof(_Parameters))]
	[SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
	[SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class EasyDAClientUpdateRates :
		Parameters, _EasyDAClientUpdateRates, ICloneable, INotifyPropertyChanged
	{
		// === CONSTANTS ===
		public const int DefaultReadAutomatic = 10000;
		public const int DefaultWriteAutomatic = -1;

		// === STATIC PROPERTIES ===

		[NotNull]
		public static EasyDAClientUpdateRates Default
		{
			get
			{
#if CONTRACTS_FULL
				Contract.Ensures(Contract.Result<EasyDAClientUpdateRates>() != null);
#endif

				return new EasyDAClientUpdateRates();
			}
		}

		// === STATIC METHODS ===

		public static bool operator ==([CanBeNull] EasyDAClientUpdateRates clientUpdateRates1,
			[CanBeNull] EasyDAClientUpdateRates clientUpdateRates2)
		{
			if (ReferenceEquals(clientUpdateRates1, clientUpdateRates2))
				return true;
			if ((object) clientUpdateRates1 == null || (object) clientUpdateRates2 == null)
				return false;
			return clientUpdateRates1.Equals(clientUpdateRates2);
		}

		public static bool operator !=([CanBeNull] EasyDAClientUpdateRates clientUpdateRates1,
			[CanBeNull] EasyDAClientUpdateRates clientUpdateRates2)
		{
			return !(clientUpdateRates1 == clientUpdateRates2);
		}

		// === PROPERTIES ===

		[DataMember]
		[DefaultValue(DefaultReadAutomatic)]
		[Description("After an item read call, the initial update rate of the item is set to this value (for new items), or the current update rate is lowered to this value (for existing items). In milliseconds.")]
		[Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, "
			+ "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			typeof(UITypeEditor))]
		[PropertyBehavior(true)]
		public int ReadAutomatic
		{
			get
			{
#if CONTRACTS_FULL
				Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(Contract.Result<Int32>()));
#endif

				return _readAutomatic;
			}
			set
			{
#if CONTRACTS_FULL
				Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
#endif

				if (value == _readAutomatic)
					return;
				_readAutomatic = value;
				OnPropertyChanged();
			}
		}

		[DataMember]
		[DefaultValue(DefaultWriteAutomatic)]
		[Description("After an item write call, the initial update rate of the item is set to this value (for new items), or the current update rate is lowered to this value (for existing items). In milliseconds.")]
		[Editor("BriviNex.EasyOpc.Design.OpcNonZeroMillisecondsInt32Editor, BriviNex.EasyOpcClassicDesign, "
			+ "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409",
			typeof(UITypeEditor))]
		[PropertyBehavior(true)]
		public int WriteAutomatic
		{
			get
			{
#if CONTRACTS_FULL
				Contract.Ensures(TimeoutUtilities.IsNonzeroTimeout(Contract.Result<Int32>()));
#endif

				return _writeAutomatic;
			}
			set
			{
#if CONTRACTS_FULL
				Contract.Requires<ArgumentOutOfRangeException>(TimeoutUtilities.IsNonzeroTimeout(value));
#endif

				if (value == _writeAutomatic)
					return;
				_writeAutomatic = value;
				OnPropertyChanged();
			}
		}

		// === METHODS ===

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		public void CopyTo([NotNull] EasyDAClientUpdateRates target)
		{
#if CONTRACTS_FULL
			Contract.Requires<ArgumentNullException>(target != null, "target");
#endif

			target.ReadAutomatic = ReadAutomatic;
			target.WriteAutomatic = WriteAutomatic;
		}

		#region Trivial Overrides

		public override bool Equals(Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;
			EasyDAClientUpdateRates otherEasyDAClientUpdateRates = (EasyDAClientUpdateRates) obj;
			return Equals(otherEasyDAClientUpdateRates);
		}

		public override int GetHashCode()
		{
			return ReadAutomatic.GetHashCode()
				^ WriteAutomatic.GetHashCode()
				^ 0;
		}

		object ICloneable.Clone()
		{
#if CONTRACTS_FULL
			Contract.Ensures(Contract.Result<object>() != null);
#endif
			object result = Clone();
			return result;
		}

		[Description("Occurs when a property value changes.")]
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		[SecurityCritical]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
#if CONTRACTS_FULL
			Contract.Requires(info != null);
#endif
			NoContract.RequiresNotNull(info, nameof(info));

			base.GetObjectData(info, context);
			info.AddValue("ReadAutomatic", ReadAutomatic);
			info.AddValue("WriteAutomatic", WriteAutomatic);
		}
		#endregion // Trivial Overrides

		#region _EasyDAClientUpdateRates Members

		string _EasyDAClientUpdateRates.DisplayString
		{
			get
			{
#if CONTRACTS_FULL
				Contract.Ensures(Contract.Result<string>() != null);
#endif

				return ToString();
			}
		}

		string _EasyDAClientUpdateRates.StandardName
		{
			get
			{
#if CONTRACTS_FULL
				Contract.Ensures(Contract.Result<string>() != null);
#endif

				return ((_Parameters)this).StandardName;
			}
			set
			{
				((_Parameters)this).StandardName = value;
			}
		}
		#endregion // _EasyDAClientUpdateRates Members

		#region Implementation

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected bool Equals([NotNull] EasyDAClientUpdateRates other)
		{
#if CONTRACTS_FULL
			Contract.Requires<ArgumentNullException>(other != null, "other");
#endif

			if (other.ReadAutomatic != ReadAutomatic)
				return false;
			if (other.WriteAutomatic != WriteAutomatic)
				return false;
			return true;
		}

		[SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
		protected virtual void OnPropertyChanged([CallerMemberName] [CanBeNull] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void ReadXmlElement([NotNull] XmlReader reader)
		{
#if CONTRACTS_FULL
			Contract.Requires<ArgumentNullException>(reader != null, "reader");
#endif
			NoContract.RequiresNotNull(reader, nameof(reader));

			base.ReadXmlElement(reader);
			ReadAutomatic = reader.ReadElementContentAsIntWithDefault("ReadAutomatic", XmlNs, DefaultReadAutomatic);
			WriteAutomatic = reader.ReadElementContentAsIntWithDefault("WriteAutomatic", XmlNs, -1);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void WriteXmlElement([NotNull] XmlWriter writer)
		{
#if CONTRACTS_FULL
			Contract.Requires<ArgumentNullException>(writer != null, "writer");
#endif
			NoContract.RequiresNotNull(writer, nameof(writer));

			base.WriteXmlElement(writer);
			writer.WriteElementStringAsIntWithDefault("ReadAutomatic", XmlNs, ReadAutomatic, DefaultReadAutomatic);
			writer.WriteElementStringAsIntWithDefault("WriteAutomatic", XmlNs, WriteAutomatic, -1);
		}

		[NotNull]
		private string XmlNs
		{
			get
			{
#if CONTRACTS_FULL
				Contract.Ensures(Contract.Result<string>() != null);
#endif

				return ObjectUtilities.DataContractStaticNamespace(this);
			}
		}

		[NotNull]
		private EasyDAClientUpdateRates Clone()
		{
#if CONTRACTS_FULL
			Contract.Ensures(Contract.Result<EasyDAClientUpdateRates>() != null);
#endif
			EasyDAClientUpdateRates result = new EasyDAClientUpdateRates(this);
			return result;
		}

		Type _EasyDAClientUpdateRates.GetType()
		{
			return GetType();
		}

		private int _readAutomatic;
		private int _writeAutomatic;
		#endregion // Implementation
	} // class EasyDAClientUpdateRates
} // namespace BriviNex.EasyOpc.DataAccess.Engine
