using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using JetBrains.Annotations;

using BriviNex.BaseLib.Annotations;
using BriviNex.BaseLib.Testing;

namespace BriviNex.EasyOpc.DataAccess.Engine
{
    /// <summary>
    /// Specifies how the OPC client object performs various operations on OPC Data Access servers.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The .NET <strong>ICloneable</strong> interface is an explicit interface implementation in order
    /// to minimize distraction in the IDE. (This is a class that user would have no use of using the
    /// <strong>ICloneable</strong> interface.)
    /// </para>
    /// </remarks>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DAClientMode))]
    [ComVisible(true)]
    [Description("Specifies how the OPC client object performs various operations on OPC Data Access servers.")]
    [Designable]
    [Guid("57FE97AB-9A60-4993-A8C1-A767A6532EB0")]
    [Instances("BriviNex.EasyOpcClassicFactory.DataAccess.Engine.EasyDAClientModeInstances, BriviNex.EasyOpcClassicFactory, Version=5.40.315.1, Culture=neutral, PublicKeyToken=6faddca41dacb409")]
    [Instances(typeof(EasyDAClientMode))]
    [MembersFrom(typeof(_DAClientMode))]
    [SuppressMessage("BriviNex.Interoperability", "CX1428:MaximumOneNewComVisibleInterface",
        Justification = @"Intentionally less than one; one is inherited.")]
    [CLSCompliant(true)]
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class EasyDAClientMode : DAClientMode, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAClientMode"/> class with default values.
        /// </summary>
        public EasyDAClientMode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAClientMode"/> class that is a copy of the given instance.
        /// </summary>
        /// <param name="source">The instance being copied.</param>
        protected EasyDAClientMode([NotNull] EasyDAClientMode source)
            : base(source)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyDAClientMode"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source.</param>
        protected EasyDAClientMode([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");
        }

        #endregion

        #region Members

        /// <summary>
        /// Gets the set of properties that have their own class, with default values.
        /// </summary>
        [NotNull]
        public new static EasyDAClientMode Default
        {
            get
            {
                Contract.Ensures(Contract.Result<EasyDAClientMode>() != null);
                // A new instance on every call, so changes made by one caller do not leak to
                // others.
                return new EasyDAClientMode();
            }
        }

        #endregion

        #region Object identity methods

        /// <summary>
        /// Makes an exact copy of this instance.
        /// </summary>
        object ICloneable.Clone()
        {
            Contract.Ensures(Contract.Result<object>() != null);
            return Clone();
        }

        [NotNull]
        private EasyDAClientMode Clone()
        {
            Contract.Ensures(Contract.Result<EasyDAClientMode>() != null);
            return new EasyDAClientMode(this);
        }

        #endregion
    }
}
