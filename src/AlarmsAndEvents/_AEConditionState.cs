using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc;
using BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace;
using BriviNex.EasyOpc.DataAccess;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Contains current state information about an OPC condition instance.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains current state information about an OPC condition instance.")]
	[Guid("A2307389-54A9-4B4A-AFBD-93687184C59A")]
	[InterfaceKind(ComInterfaceKind.Dual)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[MembersFrom(typeof(BriviNex.BaseLib._Info))]
	public interface _AEConditionState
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
		/// Equals and GetHashCode must stay consistent. Every property of a condition state has a
		/// setter, so if the hash is computed from those properties, changing one while the object
		/// is a key in a hashed collection leaves it filed under its old hash.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();
		/// <summary>
		/// Annotated as possibly null. Below this point each time is exposed twice, in UTC and in
		/// local time. SubconditionActiveTime is the value an acknowledgment must supply. The
		/// collection, quality and dictionary setters are declared to reject null with
		/// ArgumentNullException.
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
		/// Sub-conditions defined for this condition.
		/// </summary>
		/// <value>
		/// <para>
		/// Sub-conditions defined for this condition.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AESubconditionElementCollection">AESubconditionElementCollection</see>.
		/// </para>
		/// </value>
		[InvalidValue((string)null, typeof(System.ArgumentNullException))]
		[NotNull]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		AESubconditionElementCollection SubconditionElements
		{ [Description("Sub-conditions defined for this condition.")]get; set; }

		/// <summary>
		/// Attributes associated with latest event notification for this condition.
		/// </summary>
		/// <value>
		/// <para>
		/// Attributes associated with latest event notification for this condition.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AEAttributeValueDictionary">AEAttributeValueDictionary</see>.
		/// </para>
		/// </value>
		[InvalidValue((string)null, typeof(System.ArgumentNullException))]
		[NotNull]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		AEAttributeValueDictionary AttributeValues
		{ [Description("Attributes associated with latest event notification for this condition.")]get; set; }

		/// <summary>
		/// Currently active sub-condition, for multi-state conditions which are active. For a single-state condition, this contains the information about the condition itself.
		/// </summary>
		/// <value>
		/// <para>
		/// Currently active sub-condition, for multi-state conditions which are active. For a single-state condition, this contains the information about the condition itself.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AESubconditionElement">AESubconditionElement</see>.
		/// </para>
		/// </value>
		[CanBeNull]
		AESubconditionElement ActiveSubcondition
		{ [Description("Currently active sub-condition, for multi-state conditions which are active. For a single-state condition, this contains the information about the condition itself.")]get; set; }

		/// <summary>
		/// The condition is enabled.
		/// </summary>
		/// <value>
		/// <para>
		/// The condition is enabled.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool Enabled
		{ [Description("The condition is enabled.")]get; set; }

		/// <summary>
		/// The condition is active.
		/// </summary>
		/// <value>
		/// <para>
		/// The condition is active.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool Active
		{ [Description("The condition is active.")]get; set; }

		/// <summary>
		/// The condition is acknowledged.
		/// </summary>
		/// <value>
		/// <para>
		/// The condition is acknowledged.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool Acknowledged
		{ [Description("The condition is acknowledged.")]get; set; }

		/// <summary>
		/// Quality associated with the condition state.
		/// </summary>
		/// <value>
		/// <para>
		/// Quality associated with the condition state.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="DAQuality">DAQuality</see>.
		/// </para>
		/// </value>
		[InvalidValue((string)null, typeof(System.ArgumentNullException))]
		[NotNull]
		DAQuality Quality
		{ [Description("Quality associated with the condition state.")]get; set; }

		/// <summary>
		/// Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In UTC.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In UTC.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime ActiveTime
		{ [Description("Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In UTC.")]get; set; }

		/// <summary>
		/// Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In local time.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In local time.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime ActiveTimeLocal
		{ [Description("Time of the most recent transition into the condition. There may be transitions among the sub-conditions which are more recent. In local time.")]get; set; }

		/// <summary>
		/// Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition. In UTC.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime SubconditionActiveTime
		{ [Description("Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition. In UTC.")]get; set; }

		/// <summary>
		/// Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition. In local time.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime SubconditionActiveTimeLocal
		{ [Description("Time of the most recent transition into active subcondition. This is the time value which must be specified when acknowledging the condition. In local time.")]get; set; }

		/// <summary>
		/// Time of the most recent transition out of this condition. In UTC.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the most recent transition out of this condition. In UTC.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime InactiveTime
		{ [Description("Time of the most recent transition out of this condition. In UTC.")]get; set; }

		/// <summary>
		/// Time of the most recent transition out of this condition. In local time.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the most recent transition out of this condition. In local time.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime InactiveTimeLocal
		{ [Description("Time of the most recent transition out of this condition. In local time.")]get; set; }

		/// <summary>
		/// The time of the most recent acknowledgment of this condition (of any sub-condition). In UTC.
		/// </summary>
		/// <value>
		/// <para>
		/// The time of the most recent acknowledgment of this condition (of any sub-condition). In UTC.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime AcknowledgeTime
		{ [Description("The time of the most recent acknowledgment of this condition (of any sub-condition). In UTC.")]get; set; }

		/// <summary>
		/// The time of the most recent acknowledgment of this condition (of any sub-condition). In local time.
		/// </summary>
		/// <value>
		/// <para>
		/// The time of the most recent acknowledgment of this condition (of any sub-condition). In local time.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime AcknowledgeTimeLocal
		{ [Description("The time of the most recent acknowledgment of this condition (of any sub-condition). In local time.")]get; set; }

		/// <summary>
		/// This is the ID of the client who last acknowledged this condition.
		/// </summary>
		/// <value>
		/// <para>
		/// This is the ID of the client who last acknowledged this condition.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String AcknowledgerId
		{ [Description("This is the ID of the client who last acknowledged this condition.")]get; [param: CanBeNull]set; }

		/// <summary>
		/// The comment string passed in by the client who last acknowledged this condition.
		/// </summary>
		/// <value>
		/// <para>
		/// The comment string passed in by the client who last acknowledged this condition.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String Comment
		{ [Description("The comment string passed in by the client who last acknowledged this condition.")]get; [param: CanBeNull]set; }
	}
}
