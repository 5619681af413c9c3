using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// Represents the method that handles an event that reports a failure.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void FailureEventHandler([NotNull] object sender, [NotNull] FailureEventArgs e);
}
