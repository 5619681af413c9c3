using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using BriviNex.BaseLib.Browsing;

namespace BriviNex.EasyOpc
{
    partial class NodeElement
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance with default property values.
        /// </summary>
        protected NodeElement()
        {
            _name = DefaultName;
        }

        /// <summary>
        /// Initializes a new instance with all its properties given.
        /// </summary>
        /// <param name="name">Short user friendly portion of the namespace pointing to the element.</param>
        /// <param name="browsePath">The browse path for the node.</param>
        /// <param name="nodePath">The node path for the node.</param>
        /// <param name="nodeId">The unique identifier for the node.</param>
        /// <param name="isBranch">The node is a branch.</param>
        /// <param name="isLeaf">The node is a leaf.</param>
        /// <param name="hasChildren">The node has children.</param>
        protected NodeElement([NotNull] string name, [CanBeNull] BrowsePath browsePath, [CanBeNull] string nodePath,
            [CanBeNull] string nodeId, bool isBranch, bool isLeaf, bool hasChildren)
        {
            Contract.Requires<ArgumentNullException>(name != null, "name");

            _name = name;
            _browsePath = browsePath;
            _nodePath = nodePath;
            _nodeId = nodeId;
            _isBranch = isBranch;
            _isLeaf = isLeaf;
            _hasChildren = hasChildren;
        }

        /// <summary>
        /// Initializes a new instance with the property values of another one.
        /// </summary>
        /// <param name="source">The element to copy.</param>
        protected NodeElement([NotNull] NodeElement source)
            : this(source.Name, (source.BrowsePath == null) ? null : new BrowsePath(source.BrowsePath),
                source.NodePath, source.NodeId, source.IsBranch, source.IsLeaf, source.HasChildren)
        {
            Contract.Requires<ArgumentNullException>(source != null, "source");
        }

        /// <summary>
        /// Deserialization constructor. Reads back the values written by <see cref="GetObjectData"/>.
        /// </summary>
        protected NodeElement([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Contract.Requires<ArgumentNullException>(info != null, "info");

            _name = info.GetString("Name") ?? DefaultName;
            _browsePath = (BrowsePath) info.GetValue("BrowsePath", typeof(BrowsePath));
            _nodePath = info.GetString("NodePath");
            _nodeId = info.GetString("NodeId");
            _isBranch = info.GetBoolean("IsBranch");
            _isLeaf = info.GetBoolean("IsLeaf");
            _hasChildren = info.GetBoolean("HasChildren");
        }

        #endregion
    }
}
