using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Diagnostics.Contracts;
using BriviNex.BaseLib.Testing;
using BriviNex.BaseLib.Utilities;
using BriviNex.BaseLib.Xml;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
	#region Auxiliary Classes

	[ComVisible(false)]
	[TesterAttribute("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, Pu" +
		"blicKeyToken=6faddca41dacb409"
		)]
	public class AENodeDescriptorConverter: ExpandableObjectConverter
	{
		[SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength"
			, Justification="Cannot use Length in this circumstance.")]
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", Justification="Interface implementation.")]
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// Only the empty string is handled here and becomes a default AENodeDescriptor; null
			// and other strings go to the base converter.
			string stringValue = value as string;
			if ((stringValue != null) && (stringValue == String.Empty))
				return new AENodeDescriptor();
			return base.ConvertFrom(context, culture, value);
		}
	}

	#endregion

	#region Auxiliary Classes

	// An equality comparer for a pair of Int64 arrays, compared as sets.
	// This class is used by AEAttributeSetKeyValuePairEqualityComparer.
	class Int64ArraySetEqualityComparer : IEqualityComparer<long[]>
	{
		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", Justification="IEqualityComparer interface implementation.")]
		public bool Equals([NotNull] long[] x, [NotNull] long[] y)
		{
			NoContract.RequiresNotNull(x, "x");
			NoContract.RequiresNotNull(y, "y");
			// Order and duplicates are ignored, so {1, 2, 2} equals {2, 1}.
			HashSet<long> xSet = new HashSet<long>(x);
			HashSet<long> ySet = new HashSet<long>(y);
			return xSet.SetEquals(ySet);
		}

		[SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires", Justification="IEqualityComparer interface implementation.")]
		public int GetHashCode([NotNull] long[] obj)
		{
			NoContract.RequiresNotNull(obj, "obj");
			// Distinct keeps duplicates from cancelling under XOR, so equal sets hash alike.
			// Without it {5, 5} would hash to 0 but {5} to 5. The cast keeps only the low 32 bits
			// of each ID.
			return obj.Distinct().Aggregate(0, (current, value) => current ^ (int)value);
		}
	}

	// An equality comparer for a KeyValuePair of a category ID and a set of attribute IDs.
	class AEAttributeSetKeyValuePairEqualityComparer : IEqualityComparer<KeyValuePair<long, long[]>>
	{
		[NotNull]
		private readonly Int64ArraySetEqualityComparer _attributeIdSetEqualityComparer = new Int64ArraySetEqualityComparer();

		#region IEqualityComparer

		// <summary>
		// Determines whether two objects of type <see cref="T:System.Object" /> are equal.
		// </summary>
		// <param name="x">The first object to compare.</param>
		// <param name="y">The second object to compare.</param>
		// <returns>
		// True if the specified objects are equal; otherwise, false.
		// </returns>
		public bool Equals(KeyValuePair<long, long[]> x, KeyValuePair<long, long[]> y)
		{
			// Keys must match. Attribute arrays are then equal when they are the same reference or
			// both null, unequal when only one is null, and otherwise compared as sets.
			if (x.Key != y.Key)
				return false;
			if (x.Value == y.Value)
				return true;
			if ((x.Value == null) || (y.Value == null))
				return false;
			return _attributeIdSetEqualityComparer.Equals(x.Value, y.Value);
		}

		// <summary>
		// Serves as a hash function for the specified object for hashing algorithms and data structures, such as a hash table.
		// </summary>
		// <param name="obj">The object for which to get a hash code.</param>
		// <returns>A hash code for the specified object.</returns>
		public int GetHashCode(KeyValuePair<long, long[]> obj)
		{
			// A null attribute array contributes 0, which matches two null arrays comparing equal.
			return obj.Key.GetHashCode() ^
				((obj.Value == null) ? 0 : _attributeIdSetEqualityComparer.GetHashCode(obj.Value)) ^
				0;
		}

		#endregion

		#region Contract invariants

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(_attributeIdSetEqualityComparer != null);
		}

		#endregion
	}

	#endregion
}
