using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using BriviNex.BaseLib.Licensing;

namespace BriviNex.EasyOpc.AlarmsAndEvents
{
    public partial class LicensingEasyAEClient
    {
        /// <summary>
        /// Creates a client that checks the licence on every call and forwards the call to <paramref name="instance"/>.
        /// </summary>
        /// <param name="instance">The underlying instance.</param>
        /// <param name="namedCaller">The caller whose name is licensed.</param>
        public LicensingEasyAEClient([NotNull] IEasyAEClient instance, [NotNull] INamedCaller namedCaller)
        {
            Contract.Requires<ArgumentNullException>(instance != null);
            Contract.Requires<ArgumentNullException>(namedCaller != null);

            Instance = instance;
            NamedCaller = namedCaller;
            BaseClient = instance;
        }
    }
}
