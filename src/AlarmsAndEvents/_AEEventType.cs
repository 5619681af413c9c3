using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.EasyOpc;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Type of event, or multiple event types combined.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Type of event, or multiple event types combined.")]
	[Guid("CB39EE78-3CFD-4B9A-9064-C07D85D874B5")]
	[InterfaceKind(ComInterfaceKind.Dual)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[MembersFrom(typeof(BriviNex.BaseLib._Info))]
	public interface _AEEventType
	{
		// --- Methods of Object ---

		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		String ToString();
		// --- Members accessible from both the class and an interface ---

		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull] Object obj);
		/// <summary>
		/// Equal event type objects must return equal hash codes. InternalValue, NumericalValue and
		/// the IsSimple, IsTracking and IsCondition flags are all settable views of the same
		/// combination, so any hash drawn from them follows every setter.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();
		/// <summary>
		/// Annotated as possibly null. CA1716 is suppressed because GetType matches a keyword in
		/// some languages, and the name has to stay as it is for COM clients.
		/// </summary>
		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		Type GetType();

		// --- Properties ---

		/// <summary>
		/// Returns the display string.
		/// </summary>
		/// <remarks>
		/// <note>
		/// <see cref="DisplayString"/> is the default property of this object.
		/// </note>
		/// </remarks>
		[CanBeNull]
		[DispId(0)]
		String DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// A symbolic name of the current AEEventType if it has a standard name. Empty otherwise.
		/// </summary>
		/// <value>
		/// <para>
		/// A symbolic name of the current AEEventType if it has a standard name. Empty otherwise.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String StandardName
		{
			// The spelling check is suppressed for this description only because the text contains
			// the type name AEEventType.
			[Description("A symbolic name of the current AEEventType if it has a standard name. Empty otherwise.")]
			[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AEEventType")]
			get;
			// The setter accepts null while the getter is annotated never null. An object with no
			// standard name reports an empty string here.
			[param: CanBeNull]set;
		}

		/// <summary>
		/// Denotes whether simple event is included in the event types.
		/// </summary>
		/// <value>
		/// <para>
		/// Denotes whether simple event is included in the event types.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool IsSimple
		{ [Description("Denotes whether simple event is included in the event types.")]get; set; }

		/// <summary>
		/// Denotes whether tracking event is included in the event types.
		/// </summary>
		/// <value>
		/// <para>
		/// Denotes whether tracking event is included in the event types.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool IsTracking
		{ [Description("Denotes whether tracking event is included in the event types.")]get; set; }

		/// <summary>
		/// Denotes whether condition-related event is included in the event types.
		/// </summary>
		/// <value>
		/// <para>
		/// Denotes whether condition-related event is included in the event types.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool IsCondition
		{ [Description("Denotes whether condition-related event is included in the event types.")]get; set; }

		/// <summary>
		/// An internal value of the event types - a combination of enumerated values.
		/// </summary>
		/// <value>
		/// <para>
		/// An internal value of the event types - a combination of enumerated values.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AEEventTypes">AEEventTypes</see>.
		/// </para>
		/// </value>
		AEEventTypes InternalValue
		{ [Description("An internal value of the event types - a combination of enumerated values.")]get; set; }

		/// <summary>
		/// The numerical (integer) value of the event types.
		/// </summary>
		/// <value>
		/// <para>
		/// The numerical (integer) value of the event types.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="int">Integer</see>.
		/// </para>
		/// </value>
		int NumericalValue
		{ [Description("The numerical (integer) value of the event types.")]get; set; }
	}
}
