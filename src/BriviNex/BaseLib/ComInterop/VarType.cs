using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.ComInterop
{
    /// <summary>
    /// A COM variant type (VARTYPE), as a reference type with value semantics.
    /// </summary>
    /// <remarks>
    /// The string form is the name of the elementary type, followed by the names of the modifiers, joined by
    /// " | " (e.g. "I4", "R8 | Array").
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(VarTypeConverter))]
    public sealed class VarType : ICloneable, IXmlSerializable
    {
        private static readonly VarTypes[] Modifiers = { VarTypes.Vector, VarTypes.Array, VarTypes.ByRef, VarTypes.Reserved };

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VarType"/> class with the value <see cref="VarTypes.Empty"/>.
        /// </summary>
        public VarType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VarType"/> class with the given value.
        /// </summary>
        /// <param name="varTypes">The value.</param>
        public VarType(VarTypes varTypes)
        {
            InternalValue = varTypes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VarType"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        public VarType([NotNull] VarType source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            InternalValue = source.InternalValue;
        }

        #endregion

        #region Operators

        /// <summary>
        /// Converts a <see cref="VarTypes"/> value to a <see cref="VarType"/>.
        /// </summary>
        [NotNull]
        public static implicit operator VarType(VarTypes varTypes)
        {
            return new VarType(varTypes);
        }

        /// <summary>
        /// Converts a <see cref="VarType"/> to its <see cref="VarTypes"/> value.
        /// </summary>
        public static explicit operator VarTypes([NotNull] VarType varType)
        {
            Contract.Requires<ArgumentNullException>(varType != null, "varType");
            return varType.InternalValue;
        }

        /// <summary>
        /// Determines whether two instances have equal value.
        /// </summary>
        public static bool operator ==([CanBeNull] VarType left, [CanBeNull] VarType right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.InternalValue == right.InternalValue;
        }

        /// <summary>
        /// Determines whether two instances have different value.
        /// </summary>
        public static bool operator !=([CanBeNull] VarType left, [CanBeNull] VarType right)
        {
            return !(left == right);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value, as a <see cref="VarTypes"/>.
        /// </summary>
        public VarTypes InternalValue { get; set; }

        /// <summary>
        /// The elementary type (without modifiers).
        /// </summary>
        public VarTypes ElementaryType
        {
            get { return InternalValue & VarTypes.TypeMask; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parses the string form (see <see cref="VarType"/>). The names may also be separated by commas, and a
        /// number is accepted as the numeric value.
        /// </summary>
        /// <param name="s">The string form.</param>
        /// <returns>The parsed instance.</returns>
        /// <exception cref="FormatException">The string is not a valid VarType.</exception>
        [NotNull]
        public static VarType Parse([NotNull] string s)
        {
            Contract.Requires<ArgumentNullException>(s != null, "s");
            VarTypes result = 0;
            foreach (string part in s.Split('|', ','))
            {
                string name = part.Trim();
                int number;
                if (Int32.TryParse(name, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    result |= (VarTypes)number;
                    continue;
                }
                if (!Enum.IsDefined(typeof(VarTypes), name))
                    throw new FormatException(String.Format(CultureInfo.CurrentCulture,
                        "The string \"{0}\" is not a valid VarType.", s));
                result |= (VarTypes)Enum.Parse(typeof(VarTypes), name);
            }
            return new VarType(result);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as VarType;
            return !ReferenceEquals(other, null) && (other.InternalValue == InternalValue);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return InternalValue.GetHashCode();
        }

        /// <summary>
        /// Returns the string form (see <see cref="VarType"/>).
        /// </summary>
        public override string ToString()
        {
            var names = new List<string>();
            VarTypes elementaryType = ElementaryType;
            names.Add(Enum.IsDefined(typeof(VarTypes), elementaryType)
                ? elementaryType.ToString()
                : ((int)elementaryType).ToString(CultureInfo.InvariantCulture));
            foreach (VarTypes modifier in Modifiers)
                if ((InternalValue & modifier) != 0)
                    names.Add(modifier.ToString());
            return String.Join(" | ", names.ToArray());
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        public object Clone()
        {
            return new VarType(this);
        }

        #endregion

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            Contract.Requires<ArgumentNullException>(reader != null, "reader");
            reader.MoveToContent();
            InternalValue = Parse(reader.ReadElementContentAsString()).InternalValue;
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            writer.WriteString(ToString());
        }

        #endregion
    }

    /// <summary>
    /// Converts <see cref="VarType"/> objects to and from their string form.
    /// </summary>
    public class VarTypeConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string)) || (sourceType == typeof(VarTypes)) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return VarType.Parse((string)value);
            if (value is VarTypes)
                return new VarType((VarTypes)value);
            return base.ConvertFrom(context, culture, value);
        }
    }
}
