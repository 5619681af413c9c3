namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using JetBrains.Annotations;

    /// <summary>
    /// Attribute that denotes a class is to provide a template for the item ID
    /// (and, optionally, also node path), associated with it as its parameter object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    [ComVisible(false)]
    [SuppressMessage("BriviNex.Design", "CX1000:EqualityInDerivedType")]
    [SuppressMessage("BriviNex.Design", "CX1006:SingleCtorCallingBase")]
    [SuppressMessage("BriviNex.Interoperability", "CX1417:ComVisibilityFromInterface")]
    public sealed class DAItemIdTemplateAttribute : Attribute
    {
        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="itemIdTemplateString">A template string for the OPC item ID that will result, formatted with the parameter object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public DAItemIdTemplateAttribute([CanBeNull] string itemIdTemplateString)
        {
            // A null template is accepted here and stored as null. NodePathTemplateString stays
            // null when this one-argument constructor is used.
            ItemIdTemplateString = itemIdTemplateString;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the template string for the OPC item ID that will result, formatted with the parameter object.
        /// </summary>
        [CanBeNull]
        public string ItemIdTemplateString { get; private set; }

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="nodePathTemplateString">A template string for the OPC node path that will result, formatted with the parameter object.</param>
        /// <param name="itemIdTemplateString">A template string for the OPC item ID that will result, formatted with the parameter object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public DAItemIdTemplateAttribute([CanBeNull] string nodePathTemplateString, [CanBeNull] string itemIdTemplateString)
        {
            // Either template may be null, and neither constructor checks them. Consumers must
            // therefore handle a null in each of the two properties.
            NodePathTemplateString = nodePathTemplateString;
            // The private setters mean both templates are fixed once the attribute is constructed.
            // Declaration syntax can only supply them as positional constructor arguments.
            ItemIdTemplateString = itemIdTemplateString;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Template string for the OPC node path that will result, formatted with the parameter object.
        /// </summary>
        [CanBeNull]
        public string NodePathTemplateString { get; private set; }

        #endregion
    }
}
