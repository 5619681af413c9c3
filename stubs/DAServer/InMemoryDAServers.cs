// Stand-in for the OPC Data Access servers that the COM engine reaches through COM/DCOM (OPCEnum, IOPCServer,
// IOPCBrowseServerAddressSpace, IOPCItemProperties, IOPCSyncIO), which do not exist on this platform. It keeps servers on
// machines and their address spaces in memory, filled by its callers through the plain public methods below.
// InMemoryEasyDAClient answers the IEasyDAClient calls from this state.

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;

namespace BriviNex.EasyOpc.DataAccess.InMemory
{
    /// <summary>
    /// The OPC Data Access servers on all machines, kept in memory.
    /// </summary>
    public sealed class InMemoryDAServers
    {
        [NotNull]
        private readonly List<InMemoryDAServer> _servers = new List<InMemoryDAServer>();

        /// <summary>
        /// The servers that clients created without a server set of their own use (as <see cref="EasyDAClient"/> does).
        /// </summary>
        [NotNull]
        public static InMemoryDAServers Shared { get; } = new InMemoryDAServers();

        /// <summary>
        /// Guards the servers, their address spaces and their values.
        /// </summary>
        [NotNull]
        internal readonly object Synchronize = new object();

        /// <summary>
        /// Raised after an item of a server has got a new value, quality or timestamp (outside the lock).
        /// </summary>
        internal event Action<InMemoryDAServer, string> ItemChanged;

        /// <summary>
        /// Adds a server to a machine.
        /// </summary>
        /// <param name="machineName">The machine; "" (or "localhost", ".") is the local machine.</param>
        /// <param name="progId">The ProgID of the server.</param>
        /// <param name="vendor">The vendor of the server.</param>
        /// <param name="description">The description of the server.</param>
        /// <returns>The server, to be filled.</returns>
        [NotNull]
        public InMemoryDAServer AddServer([NotNull] string machineName, [NotNull] string progId,
            [NotNull] string vendor = "", [NotNull] string description = "")
        {
            var server = new InMemoryDAServer(this, NormalizeMachineName(machineName), progId, vendor, description);
            lock (Synchronize)
                _servers.Add(server);
            return server;
        }

        /// <summary>
        /// The servers on the machine.
        /// </summary>
        [NotNull]
        internal InMemoryDAServer[] FindServers([CanBeNull] string machineName)
        {
            string machine = NormalizeMachineName(machineName);
            lock (Synchronize)
                return _servers.Where(server => String.Equals(server.MachineName, machine, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        /// <summary>
        /// The server on the machine with the given ProgID or {CLSID}, or null.
        /// </summary>
        [CanBeNull]
        internal InMemoryDAServer FindServer([CanBeNull] string machineName, [CanBeNull] string serverClass)
        {
            return FindServers(machineName).FirstOrDefault(server =>
                String.Equals(server.ProgId, serverClass, StringComparison.OrdinalIgnoreCase) ||
                String.Equals(server.Clsid.ToString("B"), serverClass, StringComparison.OrdinalIgnoreCase));
        }

        internal void OnItemChanged([NotNull] InMemoryDAServer server, [NotNull] string itemId)
        {
            ItemChanged?.Invoke(server, itemId);
        }

        [NotNull]
        internal static string NormalizeMachineName([CanBeNull] string machineName)
        {
            string name = (machineName ?? "").Trim();
            return ((name == ".") || (name == "127.0.0.1") || String.Equals(name, "localhost", StringComparison.OrdinalIgnoreCase)) ? "" : name;
        }
    }

    /// <summary>
    /// An OPC Data Access server kept in memory: a tree of branches and items. Item IDs are paths whose parts are separated by
    /// dots; the branches on the way are made when an item is added.
    /// </summary>
    public sealed class InMemoryDAServer
    {
        internal InMemoryDAServer([NotNull] InMemoryDAServers servers, [NotNull] string machineName, [NotNull] string progId,
            [NotNull] string vendor, [NotNull] string description)
        {
            Servers = servers;
            MachineName = machineName;
            ProgId = progId;
            Vendor = vendor;
            Description = description;
            Clsid = Guid.NewGuid();
            Root = new InMemoryDANode("", "", null, false);
        }

        [NotNull]
        internal InMemoryDAServers Servers { get; }

        [NotNull]
        internal InMemoryDANode Root { get; }

        /// <summary>The machine of the server ("" for the local machine).</summary>
        [NotNull]
        public string MachineName { get; }

        /// <summary>The ProgID of the server.</summary>
        [NotNull]
        public string ProgId { get; }

        /// <summary>The CLSID of the server.</summary>
        public Guid Clsid { get; }

        /// <summary>The vendor of the server.</summary>
        [NotNull]
        public string Vendor { get; }

        /// <summary>The description of the server.</summary>
        [NotNull]
        public string Description { get; }

        /// <summary>
        /// Adds an item with a good quality and the current time, and the branches on its path that do not exist yet.
        /// </summary>
        /// <param name="itemId">The item ID, e.g. "Demo.Ramp".</param>
        /// <param name="value">The value.</param>
        /// <param name="dataType">The canonical data type.</param>
        /// <param name="accessRights">The access rights.</param>
        /// <param name="accessPaths">The access paths.</param>
        /// <returns>This server.</returns>
        [NotNull]
        public InMemoryDAServer AddItem([NotNull] string itemId, [CanBeNull] object value, VarTypes dataType = VarTypes.Empty,
            DAAccessRights accessRights = DAAccessRights.Both, [NotNull] params string[] accessPaths)
        {
            lock (Servers.Synchronize)
            {
                InMemoryDANode parent = Root;
                string[] parts = itemId.Split('.');
                for (int i = 0; i < parts.Length - 1; i++)
                    parent = parent.Children.FirstOrDefault(child => child.Name == parts[i])
                        ?? parent.Add(new InMemoryDANode(parts[i], String.Join(".", parts, 0, i + 1), parent, false));
                InMemoryDANode node = parent.Add(new InMemoryDANode(parts[parts.Length - 1], itemId, parent, true));
                node.Value = value;
                node.Quality = GoodQuality;
                node.Timestamp = DateTime.UtcNow;
                node.DataType = dataType;
                node.AccessRights = accessRights;
                node.AccessPaths = accessPaths;
            }
            return this;
        }

        /// <summary>
        /// Sets the value and description of an OPC property of an item (IDs other than 1 to 5, which come from the item).
        /// </summary>
        /// <returns>This server.</returns>
        [NotNull]
        public InMemoryDAServer SetProperty([NotNull] string itemId, long propertyId, [CanBeNull] object value,
            VarTypes dataType, [NotNull] string description)
        {
            lock (Servers.Synchronize)
                GetItem(itemId).Properties[propertyId] = new InMemoryDAProperty(value, dataType, description);
            return this;
        }

        /// <summary>
        /// Changes the value, quality and timestamp of an item, as a device would, and notifies the subscribers.
        /// </summary>
        public void SetValue([NotNull] string itemId, [CanBeNull] object value, int quality, DateTime timestampUtc)
        {
            lock (Servers.Synchronize)
            {
                InMemoryDANode node = GetItem(itemId);
                node.Value = value;
                node.Quality = quality;
                node.Timestamp = timestampUtc;
            }
            Servers.OnItemChanged(this, itemId);
        }

        /// <summary>
        /// Changes the value of an item with a good quality and the current time, and notifies the subscribers.
        /// </summary>
        public void SetValue([NotNull] string itemId, [CanBeNull] object value)
        {
            SetValue(itemId, value, GoodQuality, DateTime.UtcNow);
        }

        /// <summary>The good quality (192).</summary>
        internal const int GoodQuality = 0xC0;

        /// <summary>
        /// The node with the item ID, or null. Called with the lock held.
        /// </summary>
        [CanBeNull]
        internal InMemoryDANode Find([NotNull] string itemId)
        {
            InMemoryDANode node = Root;
            foreach (string part in itemId.Split('.'))
            {
                node = node.Children.FirstOrDefault(child => child.Name == part);
                if (node == null)
                    return null;
            }
            return node;
        }

        [NotNull]
        private InMemoryDANode GetItem([NotNull] string itemId)
        {
            InMemoryDANode node = Find(itemId);
            if ((node == null) || !node.IsItem)
                throw new ArgumentException("No such item: " + itemId, nameof(itemId));
            return node;
        }
    }

    /// <summary>
    /// A branch or an item of an in-memory server.
    /// </summary>
    internal sealed class InMemoryDANode
    {
        public InMemoryDANode([NotNull] string name, [NotNull] string itemId, [CanBeNull] InMemoryDANode parent, bool isItem)
        {
            Name = name;
            ItemId = itemId;
            Parent = parent;
            IsItem = isItem;
        }

        [NotNull] public string Name { get; }
        [NotNull] public string ItemId { get; }
        [CanBeNull] public InMemoryDANode Parent { get; }
        public bool IsItem { get; }
        [NotNull] public List<InMemoryDANode> Children { get; } = new List<InMemoryDANode>();
        [CanBeNull] public object Value { get; set; }
        public int Quality { get; set; }
        public DateTime Timestamp { get; set; }
        public VarTypes DataType { get; set; }
        public DAAccessRights AccessRights { get; set; }
        [NotNull] public string[] AccessPaths { get; set; } = new string[0];
        [NotNull] public SortedDictionary<long, InMemoryDAProperty> Properties { get; } = new SortedDictionary<long, InMemoryDAProperty>();

        [NotNull]
        public InMemoryDANode Add([NotNull] InMemoryDANode child)
        {
            Children.Add(child);
            return child;
        }
    }

    /// <summary>
    /// An OPC property kept in the property table of an item.
    /// </summary>
    internal sealed class InMemoryDAProperty
    {
        public InMemoryDAProperty([CanBeNull] object value, VarTypes dataType, [NotNull] string description)
        {
            Value = value;
            DataType = dataType;
            Description = description;
        }

        [CanBeNull] public object Value { get; }
        public VarTypes DataType { get; }
        [NotNull] public string Description { get; }
    }
}
