using System;
using System.Collections;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Utilities
{
    /// <summary>
    /// Helpers for objects of any type.
    /// </summary>
    public static class ObjectUtilities
    {
        /// <summary>
        /// The prefix of data contract namespaces that are derived from CLR namespaces.
        /// </summary>
        private const string DataContractNamespacePrefix = "http://schemas.datacontract.org/2004/07/";

        /// <summary>
        /// Returns the data contract namespace of the static type <typeparamref name="T"/> (not of the run-time type
        /// of the object), as data contract serialization names it: the namespace given by
        /// <see cref="DataContractAttribute"/> or <see cref="ContractNamespaceAttribute"/>, or else one derived from
        /// the CLR namespace.
        /// </summary>
        /// <typeparam name="T">The type whose namespace is returned.</typeparam>
        /// <param name="obj">An object of the type (only its static type is used).</param>
        /// <returns>The data contract namespace.</returns>
        [NotNull]
        public static string DataContractStaticNamespace<T>([CanBeNull] this T obj)
        {
            Contract.Ensures(Contract.Result<string>() != null);
            return DataContractNamespaceCache<T>.Namespace;
        }

        /// <summary>
        /// Returns a hash code of an object, or zero for null.
        /// </summary>
        /// <param name="obj">The object, or null.</param>
        /// <returns>The hash code.</returns>
        public static int GetHashCode([CanBeNull] object obj)
        {
            return (obj == null) ? 0 : obj.GetHashCode();
        }

        /// <summary>
        /// Determines whether an object is not null.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if the object is not null.</returns>
        [ContractAnnotation("null => false; notnull => true")]
        public static bool IsNotNull([CanBeNull] object obj)
        {
            return obj != null;
        }

        /// <summary>
        /// Returns the given Boolean value. It lets the result of an overloaded operator be used where a plain Boolean
        /// expression is wanted.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value.</returns>
        public static bool IsTrue(this bool value)
        {
            return value;
        }

        /// <summary>
        /// Determines whether two objects have equal values. Unlike <see cref="object.Equals(object, object)"/>,
        /// arrays are compared element by element (recursively), with equal lengths required.
        /// </summary>
        /// <param name="objA">The first object, or null.</param>
        /// <param name="objB">The second object, or null.</param>
        /// <returns><c>true</c> if the objects have equal values.</returns>
        public static bool ValueEquals([CanBeNull] object objA, [CanBeNull] object objB)
        {
            if (ReferenceEquals(objA, objB))
                return true;
            if ((objA == null) || (objB == null))
                return false;

            var arrayA = objA as Array;
            var arrayB = objB as Array;
            if ((arrayA == null) || (arrayB == null))
                return objA.Equals(objB);

            if ((arrayA.GetType() != arrayB.GetType()) || (arrayA.Rank != arrayB.Rank))
                return false;
            for (int dimension = 0; dimension < arrayA.Rank; dimension++)
                if ((arrayA.GetLowerBound(dimension) != arrayB.GetLowerBound(dimension)) ||
                    (arrayA.GetLength(dimension) != arrayB.GetLength(dimension)))
                    return false;
            IEnumerator enumeratorB = arrayB.GetEnumerator();
            foreach (object elementA in arrayA)
            {
                enumeratorB.MoveNext();
                if (!ValueEquals(elementA, enumeratorB.Current))
                    return false;
            }
            return true;
        }

        private static class DataContractNamespaceCache<T>
        {
            [NotNull] public static readonly string Namespace = GetDataContractNamespace(typeof(T));
        }

        [NotNull]
        private static string GetDataContractNamespace([NotNull] Type type)
        {
            var dataContractAttribute = (DataContractAttribute)Attribute.GetCustomAttribute(type, typeof(DataContractAttribute), false);
            if ((dataContractAttribute != null) && (dataContractAttribute.Namespace != null))
                return dataContractAttribute.Namespace;

            string clrNamespace = type.Namespace ?? "";
            foreach (ContractNamespaceAttribute contractNamespaceAttribute in
                type.Assembly.GetCustomAttributes(typeof(ContractNamespaceAttribute), false))
            {
                if ((contractNamespaceAttribute.ClrNamespace ?? "") == clrNamespace)
                    return contractNamespaceAttribute.ContractNamespace;
            }
            return DataContractNamespacePrefix + clrNamespace;
        }
    }
}
