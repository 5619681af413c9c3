using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// The named values of an enumeration type: each member name and its value.
    /// </summary>
    /// <remarks>
    /// Names are matched case-sensitively. When several members share a value, the first declared one names it.
    /// </remarks>
    public class EnumNamedValues : INamedValues
    {
        [NotNull] private readonly Dictionary<string, object> _valuesByName = new Dictionary<string, object>();
        [NotNull] private readonly Dictionary<object, string> _namesByValue = new Dictionary<object, string>();
        [NotNull] private readonly List<string> _names = new List<string>();
        [NotNull] private readonly Type _enumType;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumNamedValues"/> class for an enumeration type.
        /// </summary>
        /// <param name="enumType">The enumeration type.</param>
        public EnumNamedValues([NotNull] Type enumType)
        {
            Contract.Requires<ArgumentNullException>(enumType != null, "enumType");
            Contract.Requires<ArgumentException>(enumType.IsEnum, "enumType");

            _enumType = enumType;
            foreach (System.Reflection.FieldInfo fieldInfo in enumType.GetFields(
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                object value = fieldInfo.GetValue(null);
                _names.Add(fieldInfo.Name);
                _valuesByName[fieldInfo.Name] = value;
                if (!_namesByValue.ContainsKey(value))
                    _namesByValue.Add(value, fieldInfo.Name);
            }
        }

        /// <summary>
        /// The member names of the enumeration type, in declaration order.
        /// </summary>
        public IEnumerable<string> Names
        {
            get { return _names.AsReadOnly(); }
        }

        /// <summary>
        /// Finds the member name of a value. The value may be of the enumeration type, or of its underlying type.
        /// </summary>
        public bool TryGetName(object value, out string name)
        {
            name = null;
            if (value == null)
                return false;
            if (value.GetType() != _enumType)
            {
                if (value.GetType() != Enum.GetUnderlyingType(_enumType))
                    return false;
                value = Enum.ToObject(_enumType, value);
            }
            return _namesByValue.TryGetValue(value, out name);
        }

        /// <summary>
        /// Finds the value (of the enumeration type) of a member name.
        /// </summary>
        public bool TryGetValue(string name, out object value)
        {
            value = null;
            if (name == null)
                return false;
            return _valuesByName.TryGetValue(name, out value);
        }
    }
}
