using System;
using System.Collections;
using System.Collections.Generic;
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
	/// This is a dictionary where the key is attribute ID, and the value is the actual value of that event attribute.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	[ComVisible(true)]
	[CLSCompliant(false)]
	[Description("This is a dictionary where the key is attribute ID, and the value is the actual value of that event attribute.")]
	[Guid("FA4ED2CC-C266-4DCD-9AB8-FB64E75629A0")]
	[InterfaceKind(ComInterfaceKind.SafeArray)]
	[BriviNex.BaseLib.Annotations.Dictionary(typeof(int), typeof(object))]
	public interface _AEAttributeValueDictionary
	{
		/// <summary>
		/// Gets the element with the specified key.
		/// Read-only indexed property.
		/// </summary>
		/// <param name="key">The key of the element to get.</param>
		/// <returns>Attribute value.</returns>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">The property is retrieved and <c>key</c> does not exist in the dictionary.</exception>
		[CanBeNull]
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		object this[int key]
		{ [Description("Gets the element with the specified key.")] get; }

		/// <summary>
		/// Gets the number of elements actually contained in the collection.
		/// </summary>
		/// <value>The number of elements actually contained in the collection.</value>
		int Count
		{ [Description("Gets the number of elements actually contained in the collection.")] get; }

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="IEnumerator">IEnumerator</see> object that can be used to iterate through the collection.</returns>
		[NotNull]
		[Description("Returns an enumerator that iterates through a collection.")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Adds an element with the provided key and value to the dictionary.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="item">The attribute value.</param>
		[Description("Adds an element with the provided key and value to the dictionary.")]
		void Add(int key, [CanBeNull] object item);

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		[Description("Removes all elements from the collection.")]
		void Clear();

		/// <summary>
		/// Determines whether the dictionary contains an element with the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>True if dictionary contains an element with the specified key; false otherwise.</returns>
		[Description("Determines whether the dictionary contains an element with the specified key.")]
		bool ContainsKey(int key);

		/// <summary>
		/// Removes the element with the specified key from the collection.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>True if the element is successfully found and removed; otherwise, false. 
		/// This method returns false if key is not found in the collection.</returns>
		[Description("Removes the element with the specified key from the collection.")]
		bool Remove(int key);

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">When this method returns, contains the value associated with the specified key, if the key is found; otherwise, the <c>default</c> value for the type of the <c>value</c> parameter. This parameter is passed uninitialized.</param>
		/// <returns>True if the dictionary contains an element with the specified key; otherwise, false.</returns>
		[Description("Gets the value associated with the specified key.")]
		[SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate")]
		bool TryGetValue(int key, [CanBeNull] out object value);
	}
}
