/*
 * Declares a COM dual interface for a collection of ServerElement objects keyed by string. Lookup,
 * Contains and Remove go by key, while Add takes a plain object, which AllowWiderInputs on the
 * interface kind permits in place of the element type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;

namespace BriviNex.EasyOpc
{
	[CLSCompliant(false)]
	[ComVisible(true)]
	[InterfaceKind(ComInterfaceKind.DualInterface, AllowWiderInputs = true)]
	[Collection(typeof (ServerElement))]
	[KeyedCollection(typeof (string), typeof (ServerElement))]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ServerElement")]
	[Guid("BEA7BE6F-A4A4-47E5-B392-B05A98423763")]
	[Description("A collection of server elements (ServerElement), keyed by their URI strings.")]
	public interface _ServerElementCollection
	{
		/// <summary>
		/// Annotated to never return null; the key itself may be null.
		/// </summary>
		[NotNull]
		ServerElement this[[CanBeNull] string key] { [Description("Gets the element with the specified key.")] get; }

		int Count { [Description("Gets the number of elements actually contained in the collection.")] get; }

		[Description("Returns an enumerator that iterates through a collection.")]
		[NotNull]
		IEnumerator GetEnumerator();

		/// <summary>
		/// The item is typed object; the Collection attribute names ServerElement as the element
		/// type.
		/// </summary>
		[Description("Adds an object to the end of the collection.")]
		void Add([NotNull] object item);

		[Description("Removes all elements from the collection.")]
		void Clear();

		[Description("Determines whether the collection contains an element with the specified key.")]
		bool Contains([CanBeNull] string key);

		/// <summary>
		/// Returns whether an element with that key was removed; the key may be null.
		/// </summary>
		[Description("Removes the element with the specified key from the collection.")]
		bool Remove([CanBeNull] string key);
	}
}
