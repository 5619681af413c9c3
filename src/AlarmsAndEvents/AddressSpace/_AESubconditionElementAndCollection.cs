/*
 * Two COM-visible contracts live here: one for a single OPC event subcondition and one for a
 * collection of subconditions keyed by name. A subcondition has a settable name, definition,
 * severity and description. It also re-exposes the System.Object members and a default
 * DisplayString, so late-bound clients can print, compare and type-test it. The collection lets
 * clients look up, count, enumerate, add, test for and remove subconditions by string key.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using JetBrains.Annotations;
	using BriviNex.BaseLib;
	using BriviNex.BaseLib.Annotations;

	/// <summary>
	/// Contains information about an OPC event subcondition.
	/// </summary>
	[Guid("67123945-2427-48D6-89B7-87FE32E235EC")]
	[InterfaceKind(ComInterfaceKind.InterfaceIsIDispatch)]
	[MembersFrom(typeof(_Info))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("Contains information about an OPC event subcondition.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ProgID")]
	public interface _AESubconditionElement
	{
		/// <summary>
		/// Redeclaring the System.Object members is what makes them callable through the COM
		/// interface, because COM clients reach only the members the interface itself lists.
		/// </summary>
		[CanBeNull]
		[Description("Returns a string that represents the current object.")]
		string ToString();

		[Description("Determines whether the specified object is equal to the current object.")]
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		bool Equals([CanBeNull]object obj);

		[Description("Returns a hash code for the current object.")]
		int GetHashCode();

		/// <summary>
		/// Annotated CanBeNull, so callers going through this interface should handle a null
		/// result.
		/// </summary>
		[CanBeNull]
		[Description("Gets the Type of the current instance.")]
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "GetType")]
		Type GetType();

		/// <summary>
		/// DispId 0 makes this the default member, so a late-bound client that uses the object
		/// where a value is expected gets this string.
		/// </summary>
		[DispId(0)]
		[CanBeNull]
		string DisplayString { [Description("The display string for the current object.")] get; }

		/// <summary>
		/// The name assigned to the sub-condition, e.g. "HighAlarm" for a sub-condition of "LevelAlarm".
		/// </summary>
		[NotNull]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_HighAlarm")]
		[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_LevelAlarm")]
		string Name { [Description("The name assigned to the sub-condition, e.g. \"HighAlarm\" for a sub-condition of \"LevelAlarm\".")] get; [param: CanBeNull] set; }

		/// <summary>
		/// An expression which defines the sub-state represented by the sub-condition.
		/// </summary>
		[NotNull]
		string Definition { [Description("An expression which defines the sub-state represented by the sub-condition.")] get; [param: CanBeNull] set; }

		/// <summary>
		/// The severity of any event notifications generated on behalf of this sub-condition.
		/// </summary>
		int Severity { [Description("The severity of any event notifications generated on behalf of this sub-condition.")] get; set; }

		/// <summary>
		/// The text string to be included in any event notification generated on behalf of this sub-condition.
		/// </summary>
		[NotNull]
		string Description { [Description("The text string to be included in any event notification generated on behalf of this sub-condition.")] get; [param: CanBeNull] set; }
	}

	/// <summary>
	/// A collection of subcondition elements (AESubconditionElement), keyed by their names.
	/// </summary>
	[Guid("DDAA5968-9E24-410E-8CE8-31680F1BB0FB")]
	[InterfaceKind(ComInterfaceKind.AutoDual, AllowWiderInputs=true)]
	[KeyedCollection(typeof(string), typeof(AESubconditionElement))]
	[Collection(typeof(AESubconditionElement))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("A collection of subcondition elements (AESubconditionElement), keyed by their names.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AESubconditionElement")]
	public interface _AESubconditionElementCollection
	{
		/// <summary>
		/// A null key is allowed as input, but the result is annotated non-null, so a missing key
		/// cannot be reported by returning null.
		/// </summary>
		[NotNull]
		AESubconditionElement this[[CanBeNull]string key] { [Description("Gets the element with the specified key.")] get; }

		/// <summary>
		/// Read-only; the count changes only through Add, Remove and Clear.
		/// </summary>
		int Count { [Description("Gets the number of elements actually contained in the collection.")] get; }

		/// <summary>
		/// Returns the non-generic IEnumerator; .NET COM interop publishes a method of this name
		/// and shape as the collection's enumerator, which For Each in late-bound clients relies
		/// on.
		/// </summary>
		[Description("Returns an enumerator that iterates through a collection.")]
		[NotNull]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Takes object rather than AESubconditionElement, so only the Collection and
		/// KeyedCollection attributes declare the element type, and the signature does not check
		/// it.
		/// </summary>
		[Description("Adds an object to the end of the collection.")]
		void Add([NotNull]object item);

		[Description("Removes all elements from the collection.")]
		void Clear();

		[Description("Determines whether the collection contains an element with the specified key.")]
		bool Contains([CanBeNull]string key);

		/// <summary>
		/// Removal works by key while Add takes the element itself, so a caller needs an element's
		/// name to remove it.
		/// </summary>
		[Description("Removes the element with the specified key from the collection.")]
		bool Remove([CanBeNull]string key);
	}
}
