/*
 * Lets design-time code serialization rebuild a DAAccessRight. CanConvertTo reports that the
 * converter can produce an InstanceDescriptor. ConvertTo builds one that names either the
 * parameterless constructor, when the value holds DAAccessRights.Both, or the long constructor fed
 * with the value's NumericalValue. Other destination types, and all ConvertFrom calls, go to the
 * ExpandableObjectConverter base.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Reflection;
using System.Security;
using JetBrains.Annotations;
using BriviNex.BaseLib.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.DataAccess
{
    internal class DAAccessRightConverter : ExpandableObjectConverter
    {
        // Methods

        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override bool CanConvertTo([CanBeNull] ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        [SecuritySafeCritical]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override object ConvertTo([CanBeNull] ITypeDescriptorContext context, [CanBeNull] CultureInfo culture, [CanBeNull] object value, Type destinationType)
        {
            DAAccessRight accessRight = value as DAAccessRight;
            // A non-null value of any other type is rejected before the destination type is
            // checked, so the base conversion never sees it.
            if ((value != null) && (accessRight == null))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resource1.DAAccessRightConverter_ConvertTo_NotADAAccessRight, value.GetType()), "value");
            }
            if (destinationType == typeof(InstanceDescriptor))
            {
                if (value == null)
                {
                    // A null value yields an empty string rather than a descriptor.
                    return string.Empty;
                }
                if (accessRight.InternalValue == DAAccessRights.Both)
                {
                    // Both is emitted as a call to the parameterless constructor with an empty
                    // argument array.
                    return new InstanceDescriptor(typeof(DAAccessRight).GetConstructor(Type.EmptyTypes), new object[0]);
                }
                // Any other right is reproduced by passing NumericalValue to the constructor that
                // takes a long.
                return new InstanceDescriptor(typeof(DAAccessRight).GetConstructor(new Type[] { typeof(long) }), new object[] { accessRight.NumericalValue });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }
    }


}
