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
	/// A collection of node elements (DANodeElement), keyed by their names.
	/// </summary>
	[Guid("C4FBEA4D-92FE-4C44-8897-C6EAF77025EC")]
	[InterfaceKind(ComInterfaceKind.AutoDual, AllowWiderInputs=true)]
	[KeyedCollection(typeof(string), typeof(DANodeElement))]
	[Collection(typeof(DANodeElement))]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("A collection of node elements (DANodeElement), keyed by their names.")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_DANodeElement")]
	public interface _DANodeElementCollection
	{
		[NotNull]
		DANodeElement this[[CanBeNull]string key] { [Description("Gets the element with the specified key.")] get; }

		int Count { [Description("Gets the number of elements actually contained in the collection.")] get; }

		[Description("Returns an enumerator that iterates through a collection.")]
		[NotNull]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Add takes object rather than DANodeElement so that COM clients with loosely typed
		/// arguments can call it, as the AllowWiderInputs attribute permits.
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
