namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using BriviNex.BaseLib.Testing;
    using JetBrains.Annotations;

    /// <summary>
    /// Attribute that explicitly denotes an OPC node (address space element) to be considered a part of an OPC node object graph.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
    [ComVisible(false)]
    [MeansImplicitUse]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class DANodeAttribute : Attribute
    {
        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DANodeAttribute()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Browse path through which the node is returned from the parent node.
        /// </summary>
        [CanBeNull]
        public string BrowsePath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the node is deferred.
        /// </summary>
        public bool Deferred { get; set; }

        /// <summary>
        /// "Part of item ID".
        /// </summary>
        [CanBeNull]
        public string ItemId { get; set; }

        /// <summary>
        /// "Part of node path".
        /// </summary>
        [CanBeNull]
        public string NodePath { get; set; }

        #endregion
    }
}
