using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Security;

namespace BriviNex.EasyOpc
{
    partial class ServerDescriptor
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class, with the default
        ///     URL string "opcda:".
        /// </summary>
        public ServerDescriptor()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class from a URL string.
        /// </summary>
        /// <param name="urlString">
        ///     A URL string of the resource, such as "opcda://machine/ProgID". A string without a scheme is taken with the
        ///     default scheme, so that a plain ProgID or {CLSID} is accepted as well.
        /// </param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1057:StringUriOverloadsCallSystemUriOverloads")]
        public ServerDescriptor([NotNull] string urlString)
            : base(urlString)
        {
            Contract.Requires<ArgumentNullException>(urlString != null, "urlString");
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class from a URL string
        ///     and network security settings.
        /// </summary>
        /// <param name="urlString">A URL string of the resource.</param>
        /// <param name="networkSecurity">Security settings used when connecting to the server.</param>
        public ServerDescriptor([NotNull] string urlString, [NotNull] NetworkSecurity networkSecurity)
            : base(urlString, networkSecurity)
        {
            Contract.Requires<ArgumentNullException>(urlString != null, "urlString");
            Contract.Requires<ArgumentNullException>(networkSecurity != null, "networkSecurity");
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class from a machine name
        ///     and a server class.
        /// </summary>
        /// <param name="machineName">Name of the machine (empty for the local machine).</param>
        /// <param name="serverClass">ProgID or {CLSID} of the OPC server.</param>
        public ServerDescriptor([NotNull] string machineName, [NotNull] string serverClass)
        {
            Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
            Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");

            base.MachineName = machineName;
            this.ServerClass = serverClass;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class for the server with
        ///     the given CLSID, on the local machine.
        /// </summary>
        /// <param name="clsid">The CLSID of the server.</param>
        public ServerDescriptor(Guid clsid)
        {
            base.Clsid = clsid;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class from a registration
        ///     of a COM class.
        /// </summary>
        /// <param name="comClassRegistration">The registration of the server's COM class.</param>
        public ServerDescriptor([NotNull] ComClassRegistration comClassRegistration)
        {
            Contract.Requires<ArgumentNullException>(comClassRegistration != null, "comClassRegistration");

            base.MachineName = comClassRegistration.MachineName;
            base.ProgId = comClassRegistration.ProgId;
            base.Clsid = comClassRegistration.Clsid;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class from a server
        ///     element obtained by browsing. Its URL string is used when it has one; otherwise its location, ProgID and
        ///     CLSID.
        /// </summary>
        /// <param name="serverElement">The server element.</param>
        public ServerDescriptor([NotNull] ServerElement serverElement)
        {
            Contract.Requires<ArgumentNullException>(serverElement != null, "serverElement");

            if (serverElement.UrlString.Length != 0)
                this.UrlString = serverElement.UrlString;
            else
            {
                base.Location = serverElement.Location;
                base.ProgId = serverElement.ProgId;
                base.Clsid = serverElement.Clsid;
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ServerDescriptor">ServerDescriptor</see> class that is a copy of
        ///     the given instance.
        /// </summary>
        /// <param name="serverDescriptor">The instance to copy.</param>
        public ServerDescriptor([NotNull] ServerDescriptor serverDescriptor)
            : base(serverDescriptor)
        {
            Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
        }

        /// <summary>
        ///     Initializes a new instance from binary serialization data; the base reads back what it wrote.
        /// </summary>
        protected ServerDescriptor([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
        }

        #endregion
    }
}
