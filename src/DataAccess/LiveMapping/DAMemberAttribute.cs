namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using BriviNex.BaseLib.Testing;
    using JetBrains.Annotations;

    /// <summary>
    /// Attribute that explicitly marks a member of a parameter class as part of the OPC item mapping.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    [ComVisible(false)]
    [MeansImplicitUse]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class DAMemberAttribute : Attribute
    {
        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DAMemberAttribute()
        {
        }

        #endregion
    }
}
