using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// A range of <see cref="int"/> values from <see cref="First"/> to <see cref="Last"/>, both inclusive.
    /// </summary>
    [Serializable]
    public sealed class Int32Range : IEquatable<Int32Range>
    {
        private Int32Range(int first, int last)
        {
            First = first;
            Last = last;
        }

        /// <summary>
        /// The first value of the range.
        /// </summary>
        public int First { get; }

        /// <summary>
        /// The last value of the range.
        /// </summary>
        public int Last { get; }

        /// <summary>
        /// Creates a range from its first and last value.
        /// </summary>
        /// <param name="first">The first value of the range.</param>
        /// <param name="last">The last value of the range; not less than <paramref name="first"/>.</param>
        /// <returns>The range.</returns>
        [NotNull]
        public static Int32Range Create(int first, int last)
        {
            Contract.Requires<ArgumentOutOfRangeException>(last >= first, "last");
            return new Int32Range(first, last);
        }

        /// <summary>
        /// Determines whether the range contains a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value lies in the range.</returns>
        public bool Contains(int value)
        {
            return (value >= First) && (value <= Last);
        }

        /// <summary>
        /// Determines whether the range has a value in common with another range.
        /// </summary>
        /// <param name="other">The other range.</param>
        /// <returns><c>true</c> if the two ranges overlap.</returns>
        public bool Overlaps([NotNull] Int32Range other)
        {
            return (First <= other.Last) && (other.First <= Last);
        }

        /// <inheritdoc />
        public bool Equals(Int32Range other)
        {
            return !ReferenceEquals(other, null) && (other.First == First) && (other.Last == Last);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as Int32Range);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return First ^ (Last << 16) ^ (Last >> 16);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "[{0}..{1}]", First, Last);
        }
    }
}
