using System;
using JetBrains.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;

namespace BriviNex.EasyOpc
{
    partial class ServerElement
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance with default property values.
        /// </summary>
        public ServerElement()
            : this(DefaultTechnology, DefaultUrlString, DefaultLocation, DefaultClsid, DefaultClsidString,
                DefaultProgId, DefaultVersionIndependentProgId, DefaultDescription, DefaultVendor, new ServerCategories())
        {
        }

        /// <summary>
        /// Initializes a new instance with the property values of another element. The server categories are copied.
        /// </summary>
        /// <param name="source">The element to copy.</param>
        public ServerElement([NotNull] ServerElement source)
            : this(source.Technology, source.UrlString, source.Location, source.Clsid, source.ClsidString,
                source.ProgId, source.VersionIndependentProgId, source.Description, source.Vendor,
                new ServerCategories(source.ServerCategories))
        {
            Requires.NotNull(source, nameof(source));
        }

        #endregion
    }
}
