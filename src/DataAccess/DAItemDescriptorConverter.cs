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
    internal class DAItemDescriptorConverter : ExpandableObjectConverter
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
            // InstanceDescriptor is claimed for any context, so designers always ask this
            // converter, not the base, how to emit constructor code for a descriptor.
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
            // Only the exact empty string maps to an empty descriptor; null, whitespace and other
            // text fall through to the base converter, which throws NotSupportedException for
            // strings it cannot handle.
            if (value is string text && text == "")
                return new DAItemDescriptor();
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
            // Null is accepted as a value; any other type that is not a DAItemDescriptor is
            // rejected before the destination type is even checked.
            var castValue = value as DAItemDescriptor;
            if ((value != null) && (castValue == null))
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, Resource1.DAItemDescriptorConverter_ConvertTo_NotADAItemDescriptor,
                        value.GetType()),
                    nameof(value));

            if (destinationType == typeof(InstanceDescriptor))
            {
                // A null value yields an empty string rather than an InstanceDescriptor, so
                // callers asking for InstanceDescriptor must handle a string result.
                if (value == null)
                    return "";
                // A null descriptor is rebuilt through the parameterless constructor, so none of
                // its fields are written out.
                if (castValue.IsNull)
                {
                    var emptyConstructor = typeof(DAItemDescriptor).GetConstructor(Type.EmptyTypes);
                    return new InstanceDescriptor(emptyConstructor, new object[0]);
                }

                // Each flag marks a field that differs from its default and so must reach a
                // constructor argument; NodePath and BrowsePath default to null, RequestedDataType
                // to VarTypes.Empty, AccessPath to the empty string.
                bool hasNodePath = (castValue.NodePath != null);
                bool hasBrowsePath = (castValue.BrowsePath != null);
                bool hasRequestedDataType = (castValue.RequestedDataType != BriviNex.BaseLib.ComInterop.VarTypes.Empty);
                bool hasAccessPath = (castValue.AccessPath != "");

                // The branches run from fewest to most arguments, and each later test relies on
                // the earlier ones having failed; reordering them could pick a constructor that
                // drops a set field.
                if (!hasNodePath && !hasBrowsePath && !hasRequestedDataType && !hasAccessPath)
                {
                    // ItemId
                    var itemIdConstructor = typeof(DAItemDescriptor).GetConstructor(new[] {typeof(string)});
                    return new InstanceDescriptor(itemIdConstructor, new object[] {castValue.ItemId});
                }
                // Reached only when RequestedDataType is set and nothing else besides ItemId is.
                if (!hasNodePath && !hasBrowsePath && !hasAccessPath)
                {
                    // ItemId, RequestedDataType
                    var itemIdRequestedDataTypeConstructor = typeof(DAItemDescriptor).GetConstructor(
                        new[] {typeof(string), typeof(BriviNex.BaseLib.ComInterop.VarType)});
                    return new InstanceDescriptor(itemIdRequestedDataTypeConstructor,
                        new object[] {castValue.ItemId, castValue.RequestedDataType});
                }
                // Reached only when BrowsePath is set alone; for example, a set BrowsePath with a
                // default data type and access path emits the two-argument constructor.
                if (!hasNodePath && !hasRequestedDataType && !hasAccessPath)
                {
                    // ItemId, BrowsePath
                    var itemIdBrowsePathConstructor = typeof(DAItemDescriptor).GetConstructor(
                        new[] {typeof(string), typeof(BriviNex.BaseLib.Browsing.BrowsePath)});
                    return new InstanceDescriptor(itemIdBrowsePathConstructor,
                        new object[] {castValue.ItemId, castValue.BrowsePath});
                }
                // Any AccessPath without a browse or node path lands here, and the data type is
                // passed even when it is still VarTypes.Empty, because no ItemId-and-AccessPath
                // constructor is looked up.
                if (!hasNodePath && !hasBrowsePath)
                {
                    // ItemId, RequestedDataType, AccessPath
                    var itemIdRequestedDataTypeAccessPathConstructor = typeof(DAItemDescriptor).GetConstructor(
                        new[] {typeof(string), typeof(BriviNex.BaseLib.ComInterop.VarType), typeof(string)});
                    return new InstanceDescriptor(itemIdRequestedDataTypeAccessPathConstructor,
                        new object[] {castValue.ItemId, castValue.RequestedDataType, castValue.AccessPath});
                }
                // Reached when BrowsePath and RequestedDataType are both set and AccessPath is
                // empty.
                if (!hasNodePath && !hasAccessPath)
                {
                    // ItemId, BrowsePath, RequestedDataType
                    var itemIdBrowsePathRequestedDataTypeConstructor = typeof(DAItemDescriptor).GetConstructor(
                        new[] {typeof(string), typeof(BriviNex.BaseLib.Browsing.BrowsePath), typeof(BriviNex.BaseLib.ComInterop.VarType)});
                    return new InstanceDescriptor(itemIdBrowsePathRequestedDataTypeConstructor,
                        new object[]
                        {
                            castValue.ItemId, castValue.BrowsePath, castValue.RequestedDataType
                        });
                }
                // Every case without a NodePath that the earlier branches missed ends here, so
                // default values may be written out explicitly.
                if (!hasNodePath)
                {
                    // ItemId, BrowsePath, RequestedDataType, AccessPath
                    var itemIdBrowsePathRequestedDataTypeAccessPathConstructor = typeof(DAItemDescriptor).GetConstructor(
                        new[]
                        {
                            typeof(string), typeof(BriviNex.BaseLib.Browsing.BrowsePath), typeof(BriviNex.BaseLib.ComInterop.VarType),
                            typeof(string)
                        });
                    return new InstanceDescriptor(itemIdBrowsePathRequestedDataTypeAccessPathConstructor,
                        new object[]
                        {
                            castValue.ItemId, castValue.BrowsePath, castValue.RequestedDataType, castValue.AccessPath
                        });
                }
                else
                {
                    // all
                    var nodePathItemIdBrowsePathRequestedDataTypeAccessPathConstructor = typeof(DAItemDescriptor).GetConstructor(
                        new[]
                        {
                            typeof(string), typeof(string), typeof(BriviNex.BaseLib.Browsing.BrowsePath), typeof(BriviNex.BaseLib.ComInterop.VarType),
                            typeof(string)
                        });
                    // NodePath comes first in the argument array, matching the first string
                    // parameter of the five-argument constructor.
                    return new InstanceDescriptor(nodePathItemIdBrowsePathRequestedDataTypeAccessPathConstructor,
                        new object[]
                        {
                            castValue.NodePath, castValue.ItemId, castValue.BrowsePath, castValue.RequestedDataType, castValue.AccessPath
                        });
                }
            }

            // Destinations other than InstanceDescriptor, string included, are handled by the base
            // converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
