using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.ComInterop
{
    /// <summary>
    /// The registration of a COM class on a machine: its CLSID and ProgID.
    /// </summary>
    [Serializable]
    public sealed class ComClassRegistration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComClassRegistration"/> class.
        /// </summary>
        /// <param name="machineName">The name of the machine where the class is registered; empty for the local one.</param>
        /// <param name="clsid">The CLSID of the class.</param>
        /// <param name="progId">The ProgID of the class; empty if it has none.</param>
        public ComClassRegistration([NotNull] string machineName, Guid clsid, [NotNull] string progId)
        {
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(progId != null, "progId");
            MachineName = machineName;
            Clsid = clsid;
            ProgId = progId;
        }

        /// <summary>
        /// The name of the machine where the class is registered; empty for the local one.
        /// </summary>
        [NotNull]
        public string MachineName { get; }

        /// <summary>
        /// The CLSID of the class.
        /// </summary>
        public Guid Clsid { get; }

        /// <summary>
        /// The ProgID of the class; empty if it has none.
        /// </summary>
        [NotNull]
        public string ProgId { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}{1}",
                (ProgId.Length != 0) ? ProgId + " " : "", Clsid.ToString("B"));
        }
    }
}
