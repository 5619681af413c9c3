/*
 * Declares the COM-visible contract for a collection of AENodeElement objects keyed by name.
 * Callers look elements up by string key, count and enumerate them, add them, test for them,
 * remove them and clear the collection. Missing-XML-doc warnings are off because each member
 * carries a Description attribute instead.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.AlarmsAndEvents.AddressSpace
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Collections;
	using JetBrains.Annotations;
	using BriviNex.BaseLib;
	using BriviNex.BaseLib.Annotations;

	/// <summary>
	/// A collection of node elements (AENodeElement), keyed by their names.
	/// </summary>
	[Guid("D7C65220-B9C9-4737-8935-A8071C2186EA")]
	[InterfaceKind(ComInterfaceKind.AutoDual, AllowWiderInputs=true)]
	[KeyedCollection(typeof(string), typeof(AENodeElement))]
	[Collection(typeof(AENodeElement))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("A collection of node elements (AENodeElement), keyed by their names.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_AENodeElement")]
	public interface _AENodeElementCollection
	{
		/// <summary>
		/// Accepts a null key but promises a non-null element, so this contract cannot report a key
		/// with no match by returning null.
		/// </summary>
		[NotNull]
		AENodeElement this[[CanBeNull]string key] { [Description("Gets the element with the specified key.")] get; }

		int Count { [Description("Gets the number of elements actually contained in the collection.")] get; }

		[Description("Returns an enumerator that iterates through a collection.")]
		[NotNull]
		IEnumerator GetEnumerator();

		/// <summary>
		/// The parameter is typed object rather than AENodeElement, so only the Collection and
		/// KeyedCollection attributes state the element type, not the signature.
		/// </summary>
		[Description("Adds an object to the end of the collection.")]
		void Add([NotNull]object item);

		[Description("Removes all elements from the collection.")]
		void Clear();

		[Description("Determines whether the collection contains an element with the specified key.")]
		bool Contains([CanBeNull]string key);

		[Description("Removes the element with the specified key from the collection.")]
		bool Remove([CanBeNull]string key);
	}
}
