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
    internal class DAPropertyDescriptorConverter : ExpandableObjectConverter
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
            // InstanceDescriptor is claimed regardless of context so code generation goes through
            // this converter.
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
            // Only the exact empty string gives an empty DAPropertyDescriptor; everything else is
            // left to the base converter.
            if ((text != null) && (text == ""))
                return new DAPropertyDescriptor();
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
            var castValue = value as DAPropertyDescriptor;
            // Null is allowed; a non-null value of another type throws ArgumentException.
            if ((value != null) && (castValue == null))
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, Resource1.DAPropertyDescriptorConverter_ConvertTo_NotADAPropertyDescriptor,
                        value.GetType()),
                    nameof(value));

            if (destinationType == typeof(InstanceDescriptor))
            {
                // Null gives an empty string instead of an InstanceDescriptor.
                if (value == null)
                    return "";
                // A null descriptor is emitted with the parameterless constructor.
                if (castValue.IsNull)
                {
                    var emptyConstructor = typeof(DAPropertyDescriptor).GetConstructor(Type.EmptyTypes);
                    return new InstanceDescriptor(emptyConstructor, new object[0]);
                }

                // With no property id, the qualified name is the only content, so it is written
                // out through its ToString text.
                if (castValue.PropertyId.IsNull)
                {
                    var stringConstructor = typeof(DAPropertyDescriptor).GetConstructor(new[] {typeof(string)});
                    return new InstanceDescriptor(stringConstructor, new object[] {castValue.QualifiedName.ToString()});
                }
                // Reached only when PropertyId is set; an empty qualified name is dropped and only
                // the id is written.
                if (castValue.QualifiedName.IsEmpty)
                {
                    var daPropertyIdConstructor = typeof(DAPropertyDescriptor).GetConstructor(new[] {typeof(DAPropertyId)});
                    return new InstanceDescriptor(daPropertyIdConstructor, new object[] {castValue.PropertyId});
                }
                else
                {
                    // Both parts are set, so the id and the qualified name text are written out
                    // together.
                    var daPropertyIdStringConstructor = typeof(DAPropertyDescriptor).GetConstructor(
                        new[] {typeof(DAPropertyId), typeof(string)});
                    return new InstanceDescriptor(daPropertyIdStringConstructor,
                        new object[] {castValue.PropertyId, castValue.QualifiedName.ToString()});
                }
            }

            // Other destination types are delegated to the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

#pragma warning restore 618
}
