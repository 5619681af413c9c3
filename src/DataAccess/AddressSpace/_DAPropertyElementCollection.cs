#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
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
	/// A collection of property elements (DAPropertyElement), keyed by their property descriptors.
	/// </summary>
	[Guid("85A381A1-7D35-4475-B381-F61E6B530E95")]
	[InterfaceKind(ComInterfaceKind.AutoDual, AllowWiderInputs=true)]
	[KeyedCollection(typeof(DAPropertyDescriptor), typeof(DAPropertyElement))]
	[Collection(typeof(DAPropertyElement))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("A collection of property elements (DAPropertyElement), keyed by their names.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DAPropertyElement")]
	public interface _DAPropertyElementCollection
	{
		/// <summary>
		/// The key is a DAPropertyDescriptor, passed as object so that COM clients can call it.
		/// </summary>
		[NotNull]
		DAPropertyElement this[[NotNull]object key] { [Description("Gets the element with the specified key.")] get; }

		/// <summary>
		/// Counts only the elements actually stored.
		/// </summary>
		int Count { [Description("Gets the number of elements actually contained in the collection.")] get; }

		/// <summary>
		/// A non-generic IEnumerator, so automation clients can enumerate the collection.
		/// </summary>
		[Description("Returns an enumerator that iterates through a collection.")]
		[NotNull]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Takes object rather than DAPropertyElement so loosely typed COM clients can call it, as
		/// AllowWiderInputs permits.
		/// </summary>
		[Description("Adds an object to the end of the collection.")]
		void Add([NotNull]object item);

		/// <summary>
		/// Empties the collection; Count is 0 afterwards.
		/// </summary>
		[Description("Removes all elements from the collection.")]
		void Clear();

		/// <summary>
		/// The key is a DAPropertyDescriptor passed as object. Unlike the node collection, the key
		/// is annotated NotNull.
		/// </summary>
		[Description("Determines whether the collection contains an element with the specified key.")]
		bool Contains([NotNull]object key);

		/// <summary>
		/// Same descriptor key as Contains and the indexer; the bool result tells whether an
		/// element was removed.
		/// </summary>
		[Description("Removes the element with the specified key from the collection.")]
		bool Remove([NotNull]object key);
	}
}
