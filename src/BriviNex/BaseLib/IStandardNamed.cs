using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// An object whose value may have a standard (symbolic) name.
    /// </summary>
    public interface IStandardNamed
    {
        /// <summary>
        /// A symbolic name of the current value if it has a standard name. Empty otherwise.
        /// </summary>
        [NotNull]
        string StandardName { get; set; }
    }
}
