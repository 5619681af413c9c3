using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Runtime.Serialization.Extensions
{
    /// <summary>
    /// Typed getters for <see cref="SerializationInfo"/>, used by deserialization constructors.
    /// </summary>
    public static class SerializationInfoExtension
    {
        /// <summary>
        /// Gets a value of type <typeparamref name="T"/> (which may be null).
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="name">The name of the value.</param>
        /// <returns>The value.</returns>
        [CanBeNull]
        public static T GetObject<T>([NotNull] this SerializationInfo info, [NotNull] string name)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            return (T)info.GetValue(name, typeof(T));
        }

        /// <summary>
        /// Gets a value of type <typeparamref name="T"/> that must not be null.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="name">The name of the value.</param>
        /// <returns>The value.</returns>
        /// <exception cref="SerializationException">The value is null.</exception>
        [NotNull]
        public static T GetObjectNotNull<T>([NotNull] this SerializationInfo info, [NotNull] string name)
        {
            T result = GetObject<T>(info, name);
            if (result == null)
                throw NullValueException(name);
            return result;
        }

        /// <summary>
        /// Gets a string that must not be null.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="name">The name of the value.</param>
        /// <returns>The string.</returns>
        /// <exception cref="SerializationException">The value is null.</exception>
        [NotNull]
        public static string GetStringNotNull([NotNull] this SerializationInfo info, [NotNull] string name)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
            string result = info.GetString(name);
            if (result == null)
                throw NullValueException(name);
            return result;
        }

        [NotNull]
        private static SerializationException NullValueException([NotNull] string name)
        {
            return new SerializationException(String.Format(CultureInfo.InvariantCulture,
                "The serialized value \"{0}\" is null, which is not allowed.", name));
        }
    }
}
