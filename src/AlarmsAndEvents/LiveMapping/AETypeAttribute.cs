using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib;
using BriviNex.BaseLib.Testing;


namespace BriviNex.EasyOpc.AlarmsAndEvents.LiveMapping
{
    /// <summary>
    /// Indicates the class or struct is a factory type that allows to construct live values of a given class type.
    /// The type (class or struct) where an attribute of this type is applied, indicates the live value type being represented.
    /// </summary>
    /// <exclude />
    [AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class)]
    [MeansImplicitUse]
    [ComVisible(false)]
    [Tester(@"BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    public sealed class AETypeAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance, using parameter-less constructor of the class
        /// to create an instance of the attribute object.
        /// </summary>
        public AETypeAttribute()
        {
        }
    }
}
