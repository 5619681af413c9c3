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
using BriviNex.EasyOpc.DataAccess;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	/// <summary>
	/// Contains event notification information.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Note that the severity, as reported by an OPC server, can be in the range 1-1000.
	/// </para>
	/// </remarks>
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains event notification information.")]
	[Guid("F4249D93-CDB2-43F8-B24A-884548148CCF")]
	[InterfaceKind(ComInterfaceKind.Dual)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[MembersFrom(typeof(BriviNex.BaseLib._Info))]
	public interface _AEEventData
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
		/// Equals and GetHashCode must agree, since equal event data must hash equally. The
		/// properties are settable, so a hash taken from them changes when the object is modified
		/// after being stored in a hashed collection.
		/// </summary>
		[Description("Returns a hash code for the current object.")]
		int GetHashCode();
		/// <summary>
		/// Annotated as possibly null. Severity below is documented as 1 to 1000. The string
		/// properties accept null on set but are annotated never null on get. EventType, Quality
		/// and AttributeValues are declared to reject null with ArgumentNullException.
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
		/// The source of event notification.
		/// </summary>
		/// <value>
		/// <para>
		/// The source of event notification.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String QualifiedSourceName { [Description("The source of event notification.")] get; [param: CanBeNull]set; }

		/// <summary>
		/// Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In UTC.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In UTC.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime Time
		{ [Description("Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In UTC.")]get; set; }

		/// <summary>
		/// Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In local time.
		/// </summary>
		/// <value>
		/// <para>
		/// Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In local time.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime TimeLocal
		{ [Description("Time of the event occurrence - for conditions, time that the condition transitioned into the new state or sub-condition. In local time.")]get; set; }

		/// <summary>
		/// Event notification message describing the event.
		/// </summary>
		/// <value>
		/// <para>
		/// Event notification message describing the event.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String Message
		{ [Description("Event notification message describing the event.")]get; [param: CanBeNull]set; }

		/// <summary>
		/// Simple, Condition-Related, or Tracking event.
		/// </summary>
		/// <value>
		/// <para>
		/// Simple, Condition-Related, or Tracking event.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AEEventType">AEEventType</see>.
		/// </para>
		/// </value>
		[InvalidValue((string)null, typeof(System.ArgumentNullException))]
		[NotNull]
		AEEventType EventType
		{ [Description("Simple, Condition-Related, or Tracking event.")]get; set; }

		/// <summary>
		/// Event category ID.
		/// </summary>
		/// <value>
		/// <para>
		/// Event category ID.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="int">Integer</see>.
		/// </para>
		/// </value>
		int CategoryId
		{ [Description("Event category ID.")]get; set; }

		/// <summary>
		/// Event severity (1..1000).
		/// </summary>
		/// <value>
		/// <para>
		/// Event severity (1..1000).
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="int">Integer</see>.
		/// </para>
		/// </value>
		int Severity
		{ [Description("Event severity (1..1000).")]get; set; }

		/// <summary>
		/// Vendor-specific event attributes.
		/// </summary>
		/// <value>
		/// <para>
		/// Vendor-specific event attributes.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="AEAttributeValueDictionary">AEAttributeValueDictionary</see>.
		/// </para>
		/// </value>
		[InvalidValue((string)null, typeof(System.ArgumentNullException))]
		[NotNull]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		AEAttributeValueDictionary AttributeValues
		{ [Description("Vendor-specific event attributes.")]get; set; }

		/// <summary>
		/// The name of the condition related to this event notification.
		/// </summary>
		/// <value>
		/// <para>
		/// Name of the condition related to this event notification.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String ConditionName
		{ [Description("The name of the condition related to this event notification.")]get; [param: CanBeNull]set; }

		/// <summary>
		/// The name of the current sub-condition, for multi-state conditions. For a single-state condition, this contains the condition name.
		/// </summary>
		/// <value>
		/// <para>
		/// The name of the current sub-condition, for multi-state conditions. For a single-state condition, this contains the condition name.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String SubconditionName
		{ [Description("The name of the current sub-condition, for multi-state conditions. For a single-state condition, this contains the condition name.")]get; [param: CanBeNull]set; }

		/// <summary>
		/// New state of the condition: The condition is enabled.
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
		{ [Description("New state of the condition: The condition is enabled.")]get; set; }

		/// <summary>
		/// New state of the condition: The condition is active.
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
		{ [Description("New state of the condition: The condition is active.")]get; set; }

		/// <summary>
		/// New state of the condition: The condition is acknowledged.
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
		{ [Description("New state of the condition: The condition is acknowledged.")]get; set; }

		/// <summary>
		/// Quality associated with the condition.
		/// </summary>
		/// <value>
		/// <para>
		/// Quality associated with the condition.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="DAQuality">DAQuality</see>.
		/// </para>
		/// </value>
		[InvalidValue((string)null, typeof(System.ArgumentNullException))]
		[NotNull]
		DAQuality Quality
		{ [Description("Quality associated with the condition.")]get; set; }

		/// <summary>
		/// This flag indicates that the related condition requires acknowledgment of this event.
		/// </summary>
		/// <value>
		/// <para>
		/// This flag indicates that the related condition requires acknowledgment of this event.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="bool">Boolean</see>.
		/// </para>
		/// </value>
		bool AcknowledgeRequired
		{ [Description("This flag indicates that the related condition requires acknowledgment of this event.")]get; set; }

		/// <summary>
		/// Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In UTC.
		/// </summary>
		/// <value>
		/// <para>
		/// Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In UTC.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime ActiveTime
		{ [Description("Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In UTC.")]get; set; }

		/// <summary>
		/// Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In local time.
		/// </summary>
		/// <value>
		/// <para>
		/// Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In local time.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="DateTime">DateTime</see>.
		/// </para>
		/// </value>
		DateTime ActiveTimeLocal
		{ [Description("Time that the condition became active (for single-state conditions), or the time of the transition into the current sub-condition (for multi-state conditions). In local time.")]get; set; }

		/// <summary>
		/// Server defined cookie associated with the event notification.
		/// </summary>
		/// <value>
		/// <para>
		/// Server defined cookie associated with the event notification.
		/// </para>
		/// <para>
		/// The type of the value is System.<see cref="int">Integer</see>.
		/// </para>
		/// </value>
		int Cookie
		{ [Description("Server defined cookie associated with the event notification.")]get; set; }

		/// <summary>
		/// Actor ID.
		/// </summary>
		/// <value>
		/// <para>
		/// Actor ID.
		/// </para>
		/// <para>
		/// The type of the value is <see cref="string">String</see>.
		/// </para>
		/// </value>
		[NotNull]
		String ActorId
		{ [Description("Actor ID.")]get; [param: CanBeNull]set; }
	}
}
