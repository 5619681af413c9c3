using System;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using BriviNex.BaseLib.Collections.Generic;
using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Formatting;
using BriviNex.BaseLib.Utilities;

namespace BriviNex.EasyOpc.DataAccess.Formatting
{
    /// <summary>
    /// General-purpose formatter of <c>DAVtq</c> instances.
    /// </summary>
    /// <seealso cref="DAVtq"/>
    [ComVisible(false)]
    [CLSCompliant(true)]
    [ContractVerification(false)]
    public class DAVtqFormatter : CommonFormatter<DAVtq>
    {
        private const string DateTimeDefaultPattern = "yyyy'-'MM'-'dd'T'HH':'mm':'ss.fff";

        /// <summary>
        /// Selects section of <c>subsequentPattern</c> to use for formatting the parameterless <c>Value</c> property.
        /// </summary>
        /// <param name="count">Number of arguments to be formatted.</param>
        /// <param name="arg">Argument to be formatted.</param>
        /// <returns>
        /// An integer value N such that 0 &lt;= N &lt; <paramref name="count"/>;
        /// N selects the <c>subsequentPattern</c> section N+1 to be used for the formatting.
        /// </returns>
        /// <remarks>
        /// Selects the subsequentPattern section that is right to the last section that contains a match.
        /// If no match was found in 0..count-2 (but can be in count-1), selects the right-most section.
        /// </remarks>
        protected override int SelectSection(int count, DAVtq arg)
        {
            // At least one section must exist, or the 0 <= N < count range would be empty.
            Contract.Requires<ArgumentOutOfRangeException>(count >= 1);
            Contract.Requires<ArgumentNullException>(arg != null, "arg");
            Contract.Ensures((0 <= Contract.Result<int>()) && (Contract.Result<int>() < count));

            var predicates = new Predicate<DAVtq>[]
            {
                vtq => !vtq.HasValue,
            };

            // Returns the position of the first matching predicate, or the predicate count (1) if
            // none match.
            var index = predicates.FindIndexOrCount(predicate => predicate(arg));
            // index is 0 when the Vtq has no value and 1 otherwise. With count 3 this gives 2 or
            // 1; with count 1 it gives 0 either way, because Max clamps negatives to 0.
            int result = Math.Max(0, count - index - 1);
            return result;
        }
    }
}
