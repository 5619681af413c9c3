using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.AlarmsAndEvents.LiveMapping
{
    /// <summary>
    /// Specifies an OPC A&amp;E element that corresponds to this property or field.
    /// Optional attribute.
    /// </summary>
    /// <seealso href="attr_root"/>
    [MeansImplicitUse]
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
    [ComVisible(false)]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, " +
            "Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    public sealed class AENodeAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets a value indicating the browse path of an OPC A&amp;E element, that represents this element type.
        /// </summary>
        [CanBeNull]
        public String BrowsePath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the qualified name of an OPC A&amp;E element, that represents this element type.
        /// </summary>
        [CanBeNull]
        public String QualifiedName { get; set; }
    }
}
