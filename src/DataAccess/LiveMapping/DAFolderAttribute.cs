namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using BriviNex.BaseLib.Testing;
    using JetBrains.Annotations;

    /// <summary>
    /// Attribute that marks a member of a parameter class as a folder in the OPC item mapping: the member's
    /// own members are mapped, and nothing is mapped to the member itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    [ComVisible(false)]
    [MeansImplicitUse]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class DAFolderAttribute : Attribute
    {
        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DAFolderAttribute()
        {
        }

        #endregion
    }
}
