using System;

using BriviNex.BaseLib.Collections.Generic.Extensions;
using BriviNex.BaseLib.Formatting;
using JetBrains.Annotations;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.DataAccess.Formatting
{

/// <summary>
/// Formats objects of type DAQuality.
/// </summary>
// This class is used both in clients and servers, but we do not want to intrude there with ComVisible.
[CLSCompliant(true)]
[ComVisible(false)]
public class DAQualityFormatter: CommonFormatter<DAQuality>
{

    #region Protected Methods

    /// <summary>
    /// Selects particular sub-format.
    /// </summary>
    /// <param name="count">
    /// Count of available sub-formats.
    /// </param>
    /// <param name="arg">
    /// Object to select for.
    /// </param>
    /// <returns>
    /// Index of selected section in <i>sections</i> list.
    /// </returns>
    protected override int SelectSection(int count, DAQuality arg)
    {
        // Code Contracts
        Contract.Requires<ArgumentOutOfRangeException>(count >= 1);
        Contract.Requires<ArgumentNullException>(arg != null, nameof(arg));

        Contract.Ensures((0 <= Contract.Result<int>()) && (Contract.Result<int>() < count));

        // Sections are chosen from the end. If the first predicate that holds is at position i,
        // the result is section count - 1 - i.
        var lastSectionBeforeDefaultIndex = count - 1;
        // The tests run in order and stop at the first hit, so each one only applies once the
        // earlier ones have failed. Reordering them changes which quality lands in which section.
        var firstSectionAfterLastMatch = new Predicate<DAQuality>[]
                                         {
                                             quality => quality.IsBad,
                                             quality => !quality.IsGood,
                                             quality =>
                                                 quality.StatusBitField !=
                                                 DAStatusChoice.GoodNonspecific,
                                             quality => quality.LimitBitField != 0
                                         }.FindIndexOrCount(predicate => predicate(arg));
        // With count 5: bad gives 4, not good gives 3, a status other than GoodNonspecific gives
        // 2, nonzero limit bits give 1, and no match gives 0. With fewer sections than tests the
        // result is clamped, so count 1 always gives 0.
        var index = Math.Max(0, lastSectionBeforeDefaultIndex - firstSectionAfterLastMatch);

        return index;
    }
    #endregion Protected Methods
}

}
