namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.InteropServices;

    using BriviNex.BaseLib.Testing;

    /// <summary>
    /// Attribute specifying control parameters of the reading of members of an instance of a parameter class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
    [ComVisible(false)]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class DAReadAttribute : Attribute
    {
        #region Public Constants

        /// <summary>
        /// Default value of the <see cref="DataSource"/> property.
        /// </summary>
        public const DADataSource DefaultDataSource = DADataSource.ByValueAge;

        /// <summary>
        /// Default value of the <see cref="ValueAge"/> property.
        /// </summary>
        /// <remarks>
        /// The default value is equivalent to "1 second". This means that the state does not have to be
        /// actually read from the server, if a "recent" value exists in memory.
        /// </remarks>
        public const int DefaultValueAge = 1000;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DAReadAttribute()
        {
            // This assigns the same enum value that DefaultDataSource holds, so the two stay equal
            // only if both are changed together.
            DataSource = DADataSource.ByValueAge;
            // The default is 1000, and the documentation calls it one second, which implies
            // milliseconds. A value this recent in memory can be used instead of a server read. It
            // must also satisfy DAUtilities.IsValidValueAge, or the setter precondition fails.
            ValueAge = DefaultValueAge;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="DADataSource"/> property.
        /// </summary>
        public DADataSource DataSource
        {
            // DataSource has no contract on it, so any DADataSource value is stored as given.
            get { return (_dataSource); }
            set { _dataSource = value; }
        }

        /// <summary>
        /// Maximum value age to accept; applicable when the value of <see cref="DataSource"/> is
        /// <see cref="DADataSource.ByValueAge"/>.
        /// </summary>
        public int ValueAge
        {
            // ValueAge is stored even when DataSource is not ByValueAge. In that case it is still
            // validated by DAUtilities.IsValidValueAge, although the documentation says it applies
            // only with ByValueAge.
            get { Contract.Ensures(DAUtilities.IsValidValueAge(Contract.Result<int>())); return (_valueAge); }
            set { Contract.Requires(DAUtilities.IsValidValueAge(value)); _valueAge = value; }
        }

        #endregion

        #region Private Members

        private DADataSource _dataSource;
        private int _valueAge;

        [ContractInvariantMethod]
        protected void ObjectInvariant()
        {
            // Only the value age carries an invariant. The data source enum is left unchecked.
            Contract.Invariant(DAUtilities.IsValidValueAge(_valueAge));
        }

        #endregion
    }
}
