#define CODE_ANALYSIS

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security;
using JetBrains.Annotations;

namespace BriviNex.EasyOpc.DataAccess
{
    // === CLASS =======================================================================================================

#pragma warning disable 618
    internal class DANodeDescriptorConverter : ExpandableObjectConverter
    {
        // === PUBLIC METHODS OF THE BASE CLASS ========================================================================

        //--------------------------------------------------------------------------------------------------------------
        /// <summary>
        ///    <para>returns whether this converter can convert the object to the specified type, using the
        ///    specified context.</para>
        /// </summary>
        /// <param name="context">
        /// </param>
        /// <param name="destinationType">
        ///    <para>A <see cref='T:System.Type'/> that represents the type you want to convert to.</para>
        /// </param>
        /// <returns>
        ///    <para><c>true</c> if this converter can perform the conversion; otherwise, <c>false</c>.</para>
        /// </returns>
        /// -------------------------------------------------------------------------------------------------------------
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override bool CanConvertTo([CanBeNull] ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor is claimed for any context, so designers ask this converter for
            // constructor code for node descriptors.
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        //==============================================================================================================
        /// <summary>
        ///    <para>converts the given object to another type. The most common types to convert
        ///       are to and from a string object. The default implementation will make a call to ToString()
        ///       on the object if the object is valid and if the destination type is string. If this cannot
        ///       convert to the desitnation type, this will throw a NotSupportedException.</para>
        /// </summary>
        /// <param name="context">
        /// </param>
        /// <param name="culture">
        ///    <para>The <see cref='System.Globalization.CultureInfo'/> to treat as the current culture.</para>
        /// </param>
        /// <param name="value">The <see cref='T:System.Object'/> to convert.</param>
        /// <returns>
        ///    <para>An <see cref='T:System.Object'/>
        ///       that represents the converted value.</para>
        /// </returns>
        //==============================================================================================================
        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            // Only the exact empty string becomes an empty DANodeDescriptor; any other text or
            // type goes to the base converter.
            if ((text != null) && (text == ""))
                return new DANodeDescriptor();
            return base.ConvertFrom(context, culture, value);
        }

        //==============================================================================================================
        /// <summary>
        ///    <para>converts the given object to another type. The most common types to convert
        ///       are to and from a string object. The default implementation will make a call to
        ///       ToString on the object if the object is valid and if the destination
        ///       type is string. If this cannot convert to the desitnation type, this will
        ///       throw a NotSupportedException.</para>
        /// </summary>
        /// <param name="context">
        /// </param>
        /// <param name="culture">
        ///    <para>The <see cref='System.Globalization.CultureInfo'/> to treat as the current culture.</para>
        /// </param>
        /// <param name="value">The <see cref='T:System.Object'/> to convert.</param>
        /// <param name="destinationType">
        ///    <para>The <see cref='Type'/> to convert the
        ///    <paramref name='value'/>
        ///       to.</para>
        /// </param>
        /// <returns>
        ///    <para>An <see cref='T:System.Object'/>
        ///       that represents the converted value.</para>
        /// </returns>
        //==============================================================================================================
        [SecuritySafeCritical]
        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override object ConvertTo([CanBeNull] ITypeDescriptorContext context, [CanBeNull] CultureInfo culture, [CanBeNull] object value, Type destinationType)
        {
            var castValue = value as DANodeDescriptor;
            // Null passes this check; a value of another type throws ArgumentException whatever
            // the destination type.
            if ((value != null) && (castValue == null))
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, Resource1.DANodeDescriptorConverter_ConvertTo_NotADANodeDescriptor,
                        value.GetType()),
                    nameof(value));

            if (destinationType == typeof(InstanceDescriptor))
            {
                // A null value gives an empty string, not an InstanceDescriptor.
                if (value == null)
                    return "";
                // A null descriptor uses the parameterless constructor and writes no fields.
                if (castValue.IsNull)
                {
                    var emptyConstructor = typeof(DANodeDescriptor).GetConstructor(Type.EmptyTypes);
                    return new InstanceDescriptor(emptyConstructor, new object[0]);
                }

                // A path counts as set only when it is non-null, so an empty string is still
                // written out as an argument.
                bool hasNodePath = (castValue.NodePath != null);
                bool hasBrowsePath = (castValue.BrowsePath != null);

                // Ordered from fewest to most arguments; with neither path set only ItemId is
                // written.
                if (!hasNodePath && !hasBrowsePath)
                {
                    // ItemId
                    var itemIdConstructor = typeof(DANodeDescriptor).GetConstructor(new[] {typeof(string)});
                    return new InstanceDescriptor(itemIdConstructor, new object[] {castValue.ItemId});
                }
                // BrowsePath is set here, and a NodePath that is set always forces the
                // three-argument form below.
                if (!hasNodePath)
                {
                    // ItemId, BrowsePath
                    var itemIdRequestedDataTypeConstructor = typeof(DANodeDescriptor).GetConstructor(
                        new[] {typeof(string), typeof(BriviNex.BaseLib.Browsing.BrowsePath)});
                    return new InstanceDescriptor(itemIdRequestedDataTypeConstructor,
                        new object[] {castValue.ItemId, castValue.BrowsePath});
                }
                else
                {
                    // NodePath, ItemId, BrowsePath
                    var itemIdRequestedDataTypeConstructor = typeof(DANodeDescriptor).GetConstructor(
                        new[] {typeof(string), typeof(string), typeof(BriviNex.BaseLib.Browsing.BrowsePath)});
                    // The NodePath, ItemId, BrowsePath order must match the constructor's (string,
                    // string, BrowsePath) parameters.
                    return new InstanceDescriptor(itemIdRequestedDataTypeConstructor,
                        new object[] {castValue.NodePath, castValue.ItemId, castValue.BrowsePath});
                }
            }

            // Any other destination type is delegated unchanged to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
