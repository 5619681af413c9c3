using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using BriviNex.BaseLib.LiveMapping;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.LiveMapping;

namespace BriviNex.EasyOpc.DataAccess.LiveMapping
{
    /// <summary>
    /// Maps annotated objects (<see cref="DATypeAttribute"/>, <see cref="DANodeAttribute"/>,
    /// <see cref="DAItemAttribute"/>, <see cref="DAPropertyAttribute"/>, ...) to OPC Data Access items and properties,
    /// and reads, writes and subscribes them through an <see cref="IEasyDAClient"/>. Each operation is one call for all
    /// the mapped sources.
    /// </summary>
    [ComVisible(false)]
    public sealed class DAClientMapper : CommonMapper
    {
        /// <summary>
        /// Creates a mapper that works through the given client.
        /// </summary>
        /// <param name="client">The client.</param>
        public DAClientMapper([NotNull] IEasyDAClient client)
        {
            Contract.Requires<ArgumentNullException>(client != null);

            Client = client;
            MappingContextTemplate = new DAMappingContext();
        }

        /// <summary>
        /// The client through which the operations are made.
        /// </summary>
        [NotNull]
        public IEasyDAClient Client { get; private set; }

        /// <summary>
        /// Creates the mapping provider of this mapper.
        /// </summary>
        protected override AbstractMappingProvider NewMappingProvider()
        {
            return new DAClientMappingProvider();
        }

        /// <summary>
        /// Reads the mapped items (mappings with the Read operation) and the mapped properties, and stores the results
        /// in the mapped members.
        /// </summary>
        public void Read()
        {
            DAClientItemSource[] itemSources = ItemSourcesWith(DAItemMappingOperations.Read);
            if (itemSources.Length > 0)
            {
                DAVtqResult[] vtqResults = Client.ReadMultipleItems(itemSources.Select(source => source.GetReadArguments()).ToArray());
                for (int i = 0; i < itemSources.Length; i++)
                    itemSources[i].SetResult(DAItemMappingOperations.Read, vtqResults[i]);
            }

            DAClientPropertySource[] propertySources = MappingSources.OfType<DAClientPropertySource>().ToArray();
            if (propertySources.Length > 0)
            {
                ValueResult[] valueResults = Client.GetMultiplePropertyValues(
                    propertySources.Select(source => source.GetPropertyArguments()).ToArray());
                for (int i = 0; i < propertySources.Length; i++)
                    propertySources[i].SetResult(valueResults[i]);
            }
        }

        /// <summary>
        /// Writes the values of the mapped members (value mappings with the Write operation) into their items, and
        /// stores the operation results in the mapped result members.
        /// </summary>
        public void Write()
        {
            var writes = ItemSourcesWith(DAItemMappingOperations.Write)
                .Select(source => new { Source = source, Arguments = source.GetWriteArguments() })
                .Where(write => write.Arguments != null)
                .ToArray();
            if (writes.Length == 0)
                return;
            OperationResult[] operationResults = Client.WriteMultipleItemValues(writes.Select(write => write.Arguments).ToArray());
            for (int i = 0; i < writes.Length; i++)
                writes[i].Source.SetResult(DAItemMappingOperations.Write, operationResults[i]);
        }

        /// <summary>
        /// Subscribes the mapped items (mappings with the Subscribe operation) that are not subscribed yet; each change
        /// is stored in the mapped members.
        /// </summary>
        public void Subscribe()
        {
            DAClientItemSource[] itemSources = ItemSourcesWith(DAItemMappingOperations.Subscribe)
                .Where(source => source.SubscriptionHandle == 0)
                .ToArray();
            if (itemSources.Length == 0)
                return;
            int[] handles = Client.SubscribeMultipleItems(
                itemSources.Select(source => source.GetSubscriptionArguments(OnItemChanged)).ToArray());
            for (int i = 0; i < itemSources.Length; i++)
                itemSources[i].SubscriptionHandle = handles[i];
        }

        /// <summary>
        /// Unsubscribes the subscribed mapped items.
        /// </summary>
        public void Unsubscribe()
        {
            DAClientItemSource[] itemSources = MappingSources.OfType<DAClientItemSource>()
                .Where(source => source.SubscriptionHandle != 0)
                .ToArray();
            if (itemSources.Length == 0)
                return;
            Client.UnsubscribeMultipleItems(itemSources.Select(source => source.SubscriptionHandle).ToArray());
            foreach (DAClientItemSource source in itemSources)
                source.SubscriptionHandle = 0;
        }

        private void OnItemChanged([NotNull] object sender, [NotNull] EasyDAItemChangedEventArgs e)
        {
            var source = (DAClientItemSource) e.Arguments.State;
            source.SetResult(DAItemMappingOperations.Subscribe, (DAVtqResult) e);
        }

        [NotNull]
        private DAClientItemSource[] ItemSourcesWith(DAItemMappingOperations operation)
        {
            return MappingSources.OfType<DAClientItemSource>().Where(source => source.HasOperation(operation)).ToArray();
        }
    }
}
