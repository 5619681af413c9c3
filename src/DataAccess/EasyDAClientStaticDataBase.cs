using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Testing;
using BriviNex.EasyOpc.DataAccess.Engine;

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// Common base class for the <see cref="EasyDAClient"/> class and less generic classes derived from it.
    /// </summary>
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "DataBase")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public class EasyDAClientStaticDataBase
    {
        /// <summary>
        /// Hidden from the debugger because the AdaptableParameters property shows the same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private EasyDAAdaptableParameters _adaptableParameters;

        /// <summary>
        /// Hidden from the debugger because the SharedParameters property shows the same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private EasyDASharedParameters _sharedParameters;

        /// <summary>
        /// Creates an instance with the default adaptable and shared parameters.
        /// </summary>
        public EasyDAClientStaticDataBase()
        {
            _adaptableParameters = EasyDAAdaptableParameters.Default;
            _sharedParameters = EasyDASharedParameters.Default;
        }

        /// <summary>
        /// Gets or sets the set of OPC Data Access driver parameters
        /// that are adaptable for this instance.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// When assigning, <paramref name="value"/> is <b>null</b>.
        /// </exception>
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [PropertyBehavior(true)]
        [NotNull]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAAdaptableParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDAAdaptableParameters))]
        public EasyDAAdaptableParameters AdaptableParameters
        {
            get
            {
                var result = _adaptableParameters;
                return result;
            }
            set
            {
                // Rejecting null here keeps the ObjectInvariant rule that the adaptable parameters
                // are never null; the old value is left in place when the throw happens.
                if (value == null) throw new ArgumentNullException(nameof(value));
                _adaptableParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the set of OPC Data Access driver parameters that are shared
        /// with other domains (a global instance of <see cref="EasyDAClient"/> class or possibly
        /// server explorer clients defined in unrelated dependent assemblies) that
        /// use the same COM server process.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// When assigning, <paramref name="value"/> is <b>null</b>.
        /// </exception>
        [InvalidValue((string)null, typeof(ArgumentNullException))]
        [NotNull]
        [PropertyBehavior(true)]
        [ValidValues("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDASharedParametersInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
        [ValidValues(typeof(EasyDASharedParameters))]
        public EasyDASharedParameters SharedParameters
        {
            get
            {
                var result = _sharedParameters;
                return result;
            }
            set
            {
                // Same rule as the adaptable setter: null throws and the previous shared
                // parameters stay assigned.
                if (value == null) throw new ArgumentNullException(nameof(value));
                // The reference is stored as given, so this set may be the same object that other
                // clients in the same COM server process use; changes made through it reach them
                // too.
                _sharedParameters = value;
            }
        }

        /// <summary>
        /// Code Contracts checks these after every public member; the property setters keep them by
        /// rejecting null, so the fields are never null once construction completes.
        /// </summary>
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(_adaptableParameters != null);
            Contract.Invariant(_sharedParameters != null);
        }
    }
}
