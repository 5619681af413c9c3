using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace BriviNex.BaseLib.Browsing
{
    /// <summary>
    /// A path of browse names from the root of an address space.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The string form is "/" followed by the escaped browse names separated by "/"; the root (empty path) is "/".
    /// In an escaped browse name, "\" makes the following character literal: "/" is written "\/", "\" is written
    /// "\\", and the names "." and ".." are written "\." and "\..".
    /// </para>
    /// </remarks>
    [Serializable]
    public sealed class BrowsePath : ICloneable, IXmlSerializable
    {
        private const char Separator = '/';
        private const char EscapeCharacter = '\\';

        [NotNull] private readonly List<string> _browseNames = new List<string>();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowsePath"/> class that is empty (the root).
        /// </summary>
        public BrowsePath()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowsePath"/> class that is a copy of the given path.
        /// </summary>
        /// <param name="source">The path being copied.</param>
        public BrowsePath([NotNull] BrowsePath source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
            _browseNames.AddRange(source._browseNames);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowsePath"/> class from browse names (not escaped).
        /// </summary>
        /// <param name="browseNames">The browse names.</param>
        public BrowsePath([NotNull] IEnumerable<string> browseNames)
        {
            Contract.Requires<ArgumentNullException>(browseNames != null, "browseNames");
            foreach (string browseName in browseNames)
                AppendBrowseName(browseName);
        }

        #endregion

        #region Operators

        /// <summary>
        /// Determines whether two paths are equal (have equal browse names).
        /// </summary>
        public static bool operator ==([CanBeNull] BrowsePath left, [CanBeNull] BrowsePath right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two paths are not equal.
        /// </summary>
        public static bool operator !=([CanBeNull] BrowsePath left, [CanBeNull] BrowsePath right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Converts the string form of a path (see <see cref="BrowsePath"/>) to a path; null converts to null.
        /// </summary>
        [CanBeNull]
        public static explicit operator BrowsePath([CanBeNull] string pathString)
        {
            return (pathString == null) ? null : Parse(pathString);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a new path that denotes the root.
        /// </summary>
        [NotNull]
        public static BrowsePath Root
        {
            get { return new BrowsePath(); }
        }

        /// <summary>
        /// The browse names of the path (not escaped), from the root.
        /// </summary>
        [NotNull]
        public ReadOnlyCollection<string> BrowseNames
        {
            get { return _browseNames.AsReadOnly(); }
        }

        /// <summary>
        /// Determines whether the path has no browse names (denotes the root).
        /// </summary>
        public bool IsEmpty
        {
            get { return _browseNames.Count == 0; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Escapes a browse name so that it can be used as one element of a path string.
        /// </summary>
        /// <param name="browseName">The browse name.</param>
        /// <returns>The escaped browse name.</returns>
        [NotNull]
        public static string EscapeBrowseName([NotNull] string browseName)
        {
            Contract.Requires<ArgumentNullException>(browseName != null, "browseName");
            if ((browseName == ".") || (browseName == ".."))
                return EscapeCharacter + browseName;
            var stringBuilder = new StringBuilder(browseName.Length);
            foreach (char c in browseName)
            {
                if ((c == Separator) || (c == EscapeCharacter))
                    stringBuilder.Append(EscapeCharacter);
                stringBuilder.Append(c);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Parses the string form of a path (see <see cref="BrowsePath"/>). The leading "/" may be omitted.
        /// </summary>
        /// <param name="pathString">The string form.</param>
        /// <returns>The path.</returns>
        [NotNull]
        public static BrowsePath Parse([NotNull] string pathString)
        {
            Contract.Requires<ArgumentNullException>(pathString != null, "pathString");
            var result = new BrowsePath();
            result.Combine(pathString.StartsWith("/", StringComparison.Ordinal) ? pathString : "/" + pathString);
            return result;
        }

        /// <summary>
        /// Appends a browse name (not escaped) to the end of the path.
        /// </summary>
        /// <param name="browseName">The browse name.</param>
        public void AppendBrowseName([NotNull] string browseName)
        {
            Contract.Requires<ArgumentNullException>(browseName != null, "browseName");
            _browseNames.Add(browseName);
        }

        /// <summary>
        /// Modifies the path by a relative or absolute path string. Elements are escaped browse names separated by
        /// "/"; a leading "/" starts from the root, ".." goes one level up, and "." and empty elements are ignored.
        /// </summary>
        /// <param name="modifier">The path string.</param>
        public void Combine([NotNull] string modifier)
        {
            Contract.Requires<ArgumentNullException>(modifier != null, "modifier");

            int index = 0;
            if (modifier.StartsWith("/", StringComparison.Ordinal))
            {
                _browseNames.Clear();
                index = 1;
            }

            var element = new StringBuilder();
            bool escaped = false;       // the element has an escaped character, so it is never "." or ".."
            for (; index <= modifier.Length; index++)
            {
                if ((index == modifier.Length) || (modifier[index] == Separator))
                {
                    string elementString = element.ToString();
                    if (escaped)
                        _browseNames.Add(elementString);
                    else if (elementString == "..")
                    {
                        if (_browseNames.Count != 0)
                            _browseNames.RemoveAt(_browseNames.Count - 1);
                    }
                    else if ((elementString.Length != 0) && (elementString != "."))
                        _browseNames.Add(elementString);
                    element.Length = 0;
                    escaped = false;
                    continue;
                }

                char c = modifier[index];
                if ((c == EscapeCharacter) && (index + 1 < modifier.Length))
                {
                    index++;
                    c = modifier[index];
                    escaped = true;
                }
                element.Append(c);
            }
        }

        /// <summary>
        /// Creates a copy of this path.
        /// </summary>
        /// <returns>The copy.</returns>
        [NotNull]
        public BrowsePath Clone()
        {
            return new BrowsePath(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Determines whether the specified object is an equal path.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as BrowsePath;
            if (ReferenceEquals(other, null) || (other._browseNames.Count != _browseNames.Count))
                return false;
            for (int i = 0; i < _browseNames.Count; i++)
                if (!String.Equals(other._browseNames[i], _browseNames[i], StringComparison.Ordinal))
                    return false;
            return true;
        }

        /// <summary>
        /// Returns a hash code for this path.
        /// </summary>
        public override int GetHashCode()
        {
            int result = _browseNames.Count;
            foreach (string browseName in _browseNames)
                result = unchecked(result * 31 + browseName.GetHashCode());
            return result;
        }

        /// <summary>
        /// Returns the string form of the path (see <see cref="BrowsePath"/>).
        /// </summary>
        public override string ToString()
        {
            if (_browseNames.Count == 0)
                return "/";
            var stringBuilder = new StringBuilder();
            foreach (string browseName in _browseNames)
                stringBuilder.Append(Separator).Append(EscapeBrowseName(browseName));
            return stringBuilder.ToString();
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
            string pathString = reader.ReadElementContentAsString();
            _browseNames.Clear();
            Combine(pathString.StartsWith("/", StringComparison.Ordinal) ? pathString : "/" + pathString);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            Contract.Requires<ArgumentNullException>(writer != null, "writer");
            writer.WriteString(ToString());
        }

        #endregion
    }
}
