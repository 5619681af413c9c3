using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using BriviNex.BaseLib;

using JetBrains.Annotations;


namespace BriviNex.EasyOpc.AlarmsAndEvents.LiveMapping
{
    /// <summary>
    /// Indicates that its factory type companion allows a user to specify the qualified name of an area or source as a template,
    /// which is evaluated upon each use.
    /// The template string available via the <see cref="TemplateString"/> property of the attribute instance itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    [ComVisible(false)]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    public sealed class AEQualifiedNameTemplateAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="templateString">
        /// The template string of the attribute. The value is available via the <see cref="TemplateString"/> property.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public AEQualifiedNameTemplateAttribute([CanBeNull] string templateString)
        {
            // The string is stored as given, with no check. Null is allowed, and TemplateString
            // then returns null. Attribute arguments are compile-time constants, so every instance
            // built from the same usage holds the same string.
            TemplateString = templateString;
        }

        /// <summary>
        /// Gets the template string represented by the attribute.
        /// </summary>
        /// <value>
        /// A new string containing the template string. If the value has not been provided, the property contains <b>null</b>.
        /// </value>
        [CanBeNull]
        public string TemplateString { get; private set; }
    }
}
