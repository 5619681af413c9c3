using System;
using System.Xml.Serialization;

namespace BriviNex.BaseLib.Security
{
    /// <summary>
    /// Security settings used when connecting to an endpoint over the network.
    /// </summary>
    /// <remarks>
    /// This version carries no settings of its own: every instance stands for the default security, and
    /// <see cref="IsNull"/> is always <c>true</c>.
    /// </remarks>
    [Serializable]
    public class NetworkSecurity : ICloneable
    {
        /// <summary>
        /// Determines whether the settings are all default ("no explicit security").
        /// </summary>
        [XmlIgnore]
        public bool IsNull
        {
            get { return true; }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>The copy.</returns>
        public object Clone()
        {
            return new NetworkSecurity();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj.GetType() == GetType());
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return 0;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "(Default)";
        }
    }
}
