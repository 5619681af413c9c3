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
    internal class DAPropertyIdConverter : ExpandableObjectConverter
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
            // InstanceDescriptor is claimed for any context so property ids can be written out as
            // constructor calls.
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
            // Only the exact empty string gives a default DAPropertyId; any other text goes to the
            // base converter.
            if ((text != null) && (text == ""))
                return new DAPropertyId();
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
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override object ConvertTo([CanBeNull] ITypeDescriptorContext context, [CanBeNull] CultureInfo culture, [CanBeNull] object value, Type destinationType)
        {
            var castValue = value as DAPropertyId;
            // Null passes; any non-DAPropertyId value throws ArgumentException before the
            // destination is checked.
            if ((value != null) && (castValue == null))
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, Resource1.DAPropertyIdConverter_ConvertTo_NotADAPropertyId,
                        value.GetType()),
                    nameof(value));

            if (destinationType == typeof(InstanceDescriptor))
            {
                // Null gives an empty string rather than an InstanceDescriptor.
                if (value == null)
                    return "";
                // An id equal to DAPropertyIds.Null is emitted with the parameterless constructor
                // instead of its number.
                if (castValue.InternalValue == DAPropertyIds.Null)
                {
                    var emptyConstructor = typeof(DAPropertyId).GetConstructor(Type.EmptyTypes);
                    return new InstanceDescriptor(emptyConstructor, new object[0]);
                }

                // Every other id is rebuilt from NumericalValue through the long constructor, so
                // that value must round-trip through the constructor.
                var mainConstructor = typeof(DAPropertyId).GetConstructor(new[] {typeof(long)});
                return new InstanceDescriptor(mainConstructor, new object[] {castValue.NumericalValue});
            }

            // Destinations other than InstanceDescriptor are delegated to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

#pragma warning restore 618
}
