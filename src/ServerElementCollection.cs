using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Xml;
using CodeAnalysis = System.Diagnostics.CodeAnalysis;
using NoContract = BriviNex.BaseLib.Diagnostics.Contracts.NoContract;

namespace BriviNex.EasyOpc
{
	#region Class definition

	/// <summary>
	/// A collection of <see cref="ServerElement"/> objects, keyed by their URI strings.
	/// </summary>
	[ComVisible(true)]
	[Description("A collection of server elements (ServerElement), keyed by their URI strings.")]
	[Designable]
	[Guid("1C575C8D-05E2-473B-8933-36F483858985")]
	[CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible",
		Justification = "The system team has deemed this appropriate.")]
	[CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5202:DescriptionTextMeetsStandard", MessageId = "CheckSpelling_ServerElement",
		Justification = "False positive.")]
	[CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5211:DesignableTypeBaseDesignable",
		Justification = "The XML serialize/deserialize methods only pertain to run-time state, not design-time state.")]
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_ServerElementCollection))]
	[BriviNex.BaseLib.Testing.Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
	public class ServerElementCollection : KeyedCollection<String, ServerElement>, _ServerElementCollection, IXmlSerializable
	{
		#region Actual run-time properties

		#region Keys

		/// <summary>
		/// Gets a collection of server URIs that are keys to the <see cref="ServerElement"/> objects (of the same
		/// collection) in the dictionary.
		/// </summary>
		/// <value>
		/// A collection of the keys as URI strings.
		/// </value>
		[CanBeNull]
		[DefaultValue(null)]
		[Description("A collection of server URIs that are keys to the server elements in the dictionary.")]
		[CodeAnalysis.SuppressMessage("BriviNex.VSI", "CX5203:PublicPropertiesDesignable",
			Justification = "The collection display in Property Browser is handled.")]
		[XmlIgnore]
		public ICollection<String> Keys
		{
			// Dictionary stays null until the first item is added, so a collection that has never
			// held an item returns null here, not an empty key list.
			get
			{
				if (Dictionary == null)
					return null;
				return Dictionary.Keys;
			}
		}

		#endregion

		// ------------------------------------------------

		#region Operators

		/// <summary>
		/// Operator ==.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns>Result of the operator.</returns>
		public static bool operator ==([CanBeNull] ServerElementCollection left, [CanBeNull] ServerElementCollection right)
		{
			// This check also covers two null operands, which count as equal.
			if (ReferenceEquals(left, right))
				return true;

			// The casts to object keep this check from calling this operator again and recursing.
			if (((object)left == null) || ((object)right == null))
				return false;

			return left.Equals(right);
		}

		/// <summary>
		/// Operator !=.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns>Result of the operator.</returns>
		public static bool operator !=([CanBeNull] ServerElementCollection left, [CanBeNull] ServerElementCollection right)
		{
			return !(left == right);
		}

		#endregion

		// ------------------------------------------------

		#region Non-meta-member: Empty; Returns an empty collection.

		[NotNull]
		public static ServerElementCollection Empty
		{
			get
			{
				Contract.Ensures(Contract.Result<ServerElementCollection>() != null);
				var result = new ServerElementCollection();
				return result;
			}
		}

		#endregion

		// ------------------------------------------------

		#region Object Equality

		/// <summary>
		/// Determines whether the specified object is equal to the current object. 
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		///   <c>true</c> if the specified object  is equal to the current object; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals([CanBeNull] object obj)
		{
			// The exact type must match, so a derived collection never equals a plain
			// ServerElementCollection, even with the same elements.
			if ((obj == null) || (GetType() != obj.GetType()))
				return false;
			var other = (ServerElementCollection) obj;
			// Equality compares elements pairwise in order, so the same servers added in a
			// different order do not compare equal.
			return this.SequenceEqual(other);
		}

		/// <summary>
		/// Serves as the default hash function. 
		/// </summary>
		/// <returns>
		/// A hash code for the current object.
		/// </returns>
		public override int GetHashCode()
		{
			return this.HashCodeOfElements();
		}

		#endregion

		#endregion

		// ------------------------------------------------

		#region Indexer redirect for interface

		ServerElement _ServerElementCollection.this[String key]
		{
			get
			{
				Contract.Ensures(Contract.Result<ServerElement>() != null);
				// A null key is turned into "" because KeyedCollection throws
				// ArgumentNullException for null. A key that is not present throws
				// KeyNotFoundException.
				var elem = base[key ?? ""];
				Contract.Assume(elem != null);
				return elem;
			}
		}

		#endregion

		// ------------------------------------------------

		#region "_ServerElementCollection" implementation

		IEnumerator _ServerElementCollection.GetEnumerator()
		{
			Contract.Ensures(Contract.Result<IEnumerator>() != null);
			IEnumerator result = GetEnumerator();
			return result;
		}

		void _ServerElementCollection.Add(object item)
		{
			Contract.Requires<ArgumentNullException>(item != null);
			// An object that is not a ServerElement throws InvalidCastException. An element whose
			// URI key is already present throws ArgumentException.
			Add((ServerElement) item);
		}

		bool _ServerElementCollection.Contains(String key)
		{
			// A null key is looked up as "", so the result is false unless some element has an
			// empty URI.
			bool result = Contains(key ?? "");
			return result;
		}

		bool _ServerElementCollection.Remove(String key)
		{
			bool result = Remove(key ?? "");
			return result;
		}

		#endregion

		// ------------------------------------------------

		private void AddCopy(ServerElement element)
		{
			Add(new ServerElement(element));
		}

		#region "IXmlSerializable" implementation

		/// <summary>
		/// This method is reserved and should not be used. 
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Xml.Schema.XmlSchema"/> that describes the XML representation of the object that is produced by the
		/// <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/>
		/// method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
		/// </returns>
		public XmlSchema GetSchema()
		{
			return null;
		}

#pragma warning disable 1591
		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			MessageId = "0", Justification = "Contracts")]
		[CodeAnalysis.SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires",
			Justification = "Contracts")]
		public void ReadXml(XmlReader reader)
		{
			NoContract.RequiresNotNull(reader, "reader");

			// IsEmptyElement must be read before ReadStartElement moves past the tag. A
			// self-closing element has no end tag, so calling ReadEndElement on it would throw.
			reader.MoveToContent();
			bool isEmptyElement = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (!isEmptyElement)
			{
				// Each child element is read as one ServerElement until the end tag. Items are
				// appended to whatever the collection already holds, and a duplicate URI throws
				// ArgumentException.
				while (reader.IsStartElement())
				{
					Add(reader.DeserializeNotNull<ServerElement>());
				}
				reader.ReadEndElement();
			}
		}

		[CodeAnalysis.SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires",
			Justification = "Contracts")]
		public void WriteXml(XmlWriter writer)
		{
			NoContract.RequiresNotNull(writer, "writer");

			// Only the child elements are written here, because the enclosing element comes from
			// the caller. Enumeration order is kept, so a write followed by a read gives a
			// collection that is equal under the ordered Equals.
			foreach (ServerElement serverElement in this)
			{
				Contract.Assert(serverElement != null);

				writer.Serialize(serverElement);
			}
		}
#pragma warning restore 1591

		#endregion

		// ------------------------------------------------

		[CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			MessageId = "0", Justification = "Contracts")]
		[CodeAnalysis.SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires",
			Justification = "Contracts")]
		[NotNull]
		protected override String GetKeyForItem([NotNull] ServerElement item)
		{
			Contract.Ensures(Contract.Result<String>() != null);
			NoContract.RequiresNotNull(item, "item");
			// The URI string is the key and must not be null. If UrlString changes after the item
			// is added, the stored key is not updated.
			var result = item.UrlString;
			return result;
		}

		#region ContractInvariantMethod

		[ContractInvariantMethod]
		private void ContractInvariantMethod()
		{
			// No element may be null, and the write loop relies on this.
			Contract.Invariant(Contract.ForAll(this, element => element != null));
		}

		#endregion
	}

	#endregion
}
