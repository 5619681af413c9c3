/*
 * Converts ServerDescriptor values for the component model. ConvertFrom turns an empty string into
 * a default-constructed descriptor and hands every other value to ExpandableObjectConverter.
 * ConvertTo, for the InstanceDescriptor target that CanConvertTo advertises, picks a public
 * ServerDescriptor constructor and its arguments from which designer code serialization can
 * rebuild the descriptor. All other targets fall through to the base converter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using JetBrains.Annotations;
using Microsoft.Win32;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc
{
    /// <summary>
    /// Provides a type converter to convert <see cref="ServerDescriptor"/> objects to and from other representations.
    /// This class is typically associated with the <see cref="ServerDescriptor"/> via the <see cref="TypeConverterAttribute"/>.
    /// </summary>
    [Tester("BriviNex.UnitTestLib.Testers.DefaultCtorTester, BriviNex.UnitTestLib, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [ComVisible(false)]
    public class ServerDescriptorConverter : ExpandableObjectConverter
    {
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override bool CanConvertTo([CanBeNull] ITypeDescriptorContext context, Type destinationType)
        {
            // Claiming InstanceDescriptor here is what lets callers request it from ConvertTo
            // below.
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength")]
        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only a zero-length string is intercepted; a non-empty string or any other type goes
            // to the base conversion unchanged.
            if ((value is string) && (((string)value).Length == 0))
                return new ServerDescriptor();
            return base.ConvertFrom(context, culture, value);
        }

        [SuppressMessage("BriviNex.Contracts", "CX5100:ArgumentNotNullRequires")]
        [SecuritySafeCritical]
        public override object ConvertTo(
            [CanBeNull] ITypeDescriptorContext context, [CanBeNull] CultureInfo culture, [CanBeNull] object value,
            Type destinationType)
        {
            var serverDescriptor = value as ServerDescriptor;
            // A null value passes this check, but a non-null value of any other type is rejected,
            // with its runtime type named in the message.
            if ((value != null) && (serverDescriptor == null))
            {
                throw new ArgumentException(String.Format(CultureInfo.CurrentCulture,
                    Resource1.ServerDescriptorConverter_ConvertTo_NotAServerDescriptor, value.GetType()), "value");
            }

            if (destinationType == typeof(InstanceDescriptor))
            {
                if (value == null)
                    return String.Empty;
                // A descriptor whose IsNull is false is rebuilt from its UrlString. The choice of
                // constructor depends only on whether its NetworkSecurity reports IsNull.
                if (!serverDescriptor.IsNull)
                {
                    if (!serverDescriptor.NetworkSecurity.IsNull)
                    {
                        // NetworkSecurity is passed only when it is not null-valued, through the
                        // (string, NetworkSecurity) constructor.
                        return new InstanceDescriptor(
                            typeof(ServerDescriptor).GetConstructor(new Type[]
                                {typeof(string), typeof(BriviNex.BaseLib.Security.NetworkSecurity)}),
                            new object[] {serverDescriptor.UrlString, serverDescriptor.NetworkSecurity});
                    }
                    else
                    {
                        // The NetworkSecurity is null-valued, so the single-string constructor
                        // with UrlString is enough.
                        return new InstanceDescriptor(
                            typeof(ServerDescriptor).GetConstructor(new Type[] {typeof(string)}),
                            new object[] {serverDescriptor.UrlString});
                    }
                }
                else
                {
                    // Null
                    return new InstanceDescriptor(typeof(ServerDescriptor).GetConstructor(Type.EmptyTypes),
                        new object[] { });
                }
            }
            // Destination types other than InstanceDescriptor are handled by the base converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
