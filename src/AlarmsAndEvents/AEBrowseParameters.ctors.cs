using System;
using JetBrains.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    partial class AEBrowseParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AEBrowseParameters"/> class with the values of another instance.
        /// </summary>
        /// <param name="source">The object to copy.</param>
        public AEBrowseParameters([NotNull] AEBrowseParameters source)
            : base(source)
        {
            Requires.NotNull(source, "source");
            this.BrowseFilter = source.BrowseFilter;
            this._vendorFilter = source.VendorFilter;
        }
    }
}
