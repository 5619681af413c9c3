using System;
using System.Collections.Generic;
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
    /// The mapping provider of <see cref="DAClientMapper"/>: creates the OPC Data Access type mapping definitions,
    /// and the item and property mappings with their sources.
    /// </summary>
    [ComVisible(false)]
    public sealed class DAClientMappingProvider : CommonMappingProvider
    {
        /// <summary>
        /// Creates a new (empty) OPC Data Access type mapping definition.
        /// </summary>
        public override AbstractTypeMappingDefinition NewTypeMappingDefinition()
        {
            return new DATypeMappingDefinition();
        }

        /// <summary>
        /// Creates the item mapping (for a <see cref="DAItemAttribute"/>) or property mapping (for a
        /// <see cref="DAPropertyAttribute"/>) of a member, with its source taken from the context. Other members
        /// (nodes, folders) get no mapping.
        /// </summary>
        /// <param name="memberMappingDefinition">The member definition.</param>
        /// <param name="mappingContext">The context, with the member definition applied.</param>
        public override AbstractMapping NewMapping(AbstractMemberMappingDefinition memberMappingDefinition,
            AbstractMappingContext mappingContext)
        {
            Contract.Requires<ArgumentNullException>(memberMappingDefinition != null);
            Contract.Requires<ArgumentNullException>(mappingContext != null);

            var definition = (DAMemberMappingDefinition) memberMappingDefinition;
            var context = (DAMappingContext) mappingContext;

            DAItemAttribute itemAttribute = definition.ItemAttribute;
            if (itemAttribute != null)
            {
                var itemDescriptor = new DAItemDescriptor(context.NodeDescriptor)
                {
                    AccessPath = itemAttribute.AccessPath,
                    RequestedDataType = itemAttribute.RequestedDataType
                };
                var source = new DAClientItemSource(context.ServerDescriptor, itemDescriptor,
                    context.ReadParameters, context.GroupParameters);
                return new DAClientItemMapping(itemAttribute.ItemType, itemAttribute.Kind, itemAttribute.Operations)
                    { MappingSource = source };
            }

            DAPropertyAttribute propertyAttribute = definition.PropertyAttribute;
            if (propertyAttribute != null)
            {
                var source = new DAClientPropertySource(context.ServerDescriptor, context.NodeDescriptor,
                    new DAPropertyDescriptor(propertyAttribute.PropertyId, propertyAttribute.QualifiedName))
                    { Kind = propertyAttribute.Kind };
                return new DAClientPropertyMapping(propertyAttribute.PropertyType, propertyAttribute.Kind)
                    { MappingSource = source };
            }

            return null;
        }
    }

    /// <summary>
    /// An OPC item mapping made by <see cref="DAClientMapper"/>.
    /// </summary>
    [ComVisible(false)]
    public sealed class DAClientItemMapping : DAItemMapping
    {
        internal DAClientItemMapping([NotNull] Type itemType, DAItemMappingKind kind, DAItemMappingOperations operations)
            : base(itemType, kind)
        {
            Operations = operations;
        }

        /// <summary>
        /// The operations (read, write, subscribe) that this mapping takes part in.
        /// </summary>
        public DAItemMappingOperations Operations { get; private set; }
    }

    /// <summary>
    /// An OPC property mapping made by <see cref="DAClientMapper"/>.
    /// </summary>
    [ComVisible(false)]
    public sealed class DAClientPropertyMapping : DAPropertyMapping
    {
        internal DAClientPropertyMapping([NotNull] Type propertyType, DAPropertyMappingKind kind)
            : base(propertyType, kind)
        {
        }
    }

    /// <summary>
    /// An OPC item that mappings of <see cref="DAClientMapper"/> are bound to; it makes the operations on the item
    /// for all its mappings.
    /// </summary>
    [ComVisible(false)]
    public sealed class DAClientItemSource : DAItemSource
    {
        internal DAClientItemSource([NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor,
            [CanBeNull] DAReadParameters readParameters, [CanBeNull] DAGroupParameters groupParameters)
            : base(serverDescriptor, itemDescriptor)
        {
            ReadParameters = readParameters ?? DAReadParameters.Default;
            GroupParameters = groupParameters ?? DAGroupParameters.Default;
        }

        /// <summary>
        /// The descriptor of the item.
        /// </summary>
        [NotNull]
        public DAItemDescriptor ItemDescriptor => (DAItemDescriptor) NodeDescriptor;

        /// <summary>
        /// The read parameters (from the context of the first mapping of this source).
        /// </summary>
        [NotNull]
        public DAReadParameters ReadParameters { get; private set; }

        /// <summary>
        /// The subscription parameters (from the context of the first mapping of this source).
        /// </summary>
        [NotNull]
        public DAGroupParameters GroupParameters { get; private set; }

        /// <summary>
        /// The handle of the item subscription, or 0 when the item is not subscribed.
        /// </summary>
        public int SubscriptionHandle { get; internal set; }

        internal bool HasOperation(DAItemMappingOperations operation)
        {
            return Mappings.Any(mapping => (((DAClientItemMapping) mapping).Operations & operation) != 0);
        }

        [NotNull]
        internal DAReadItemArguments GetReadArguments()
        {
            return new DAReadItemArguments(ServerDescriptor, ItemDescriptor, ReadParameters);
        }

        /// <summary>
        /// The write arguments, with the value of the (first) writable value mapping; null when there is none.
        /// </summary>
        [CanBeNull]
        internal DAItemValueArguments GetWriteArguments()
        {
            DAItemMapping valueMapping = MappingsWith(DAItemMappingOperations.Write)
                .FirstOrDefault(mapping => mapping.Kind == DAItemMappingKind.Value);
            return (valueMapping == null)
                ? null
                : new DAItemValueArguments(ServerDescriptor, ItemDescriptor, valueMapping.GetTargetValue());
        }

        [NotNull]
        internal EasyDAItemSubscriptionArguments GetSubscriptionArguments([NotNull] EasyDAItemChangedEventHandler callback)
        {
            return new EasyDAItemSubscriptionArguments(ServerDescriptor, ItemDescriptor, GroupParameters, callback, this);
        }

        internal void SetResult(DAItemMappingOperations operation, [NotNull] DAVtqResult vtqResult)
        {
            foreach (DAItemMapping mapping in MappingsWith(operation))
                mapping.SetResult(vtqResult);
        }

        internal void SetResult(DAItemMappingOperations operation, [NotNull] OperationResult operationResult)
        {
            foreach (DAItemMapping mapping in MappingsWith(operation))
                mapping.SetResult(operationResult);
        }

        [NotNull]
        private IEnumerable<DAItemMapping> MappingsWith(DAItemMappingOperations operation)
        {
            return Mappings.Where(mapping => (((DAClientItemMapping) mapping).Operations & operation) != 0);
        }
    }

    /// <summary>
    /// An OPC property that mappings of <see cref="DAClientMapper"/> are bound to.
    /// </summary>
    [ComVisible(false)]
    public sealed class DAClientPropertySource : DAPropertySource
    {
        internal DAClientPropertySource([NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor,
            [NotNull] DAPropertyDescriptor propertyDescriptor)
            : base(serverDescriptor, nodeDescriptor, propertyDescriptor)
        {
        }

        [NotNull]
        internal DAPropertyArguments GetPropertyArguments()
        {
            return new DAPropertyArguments(ServerDescriptor, NodeDescriptor, PropertyDescriptor);
        }

        internal void SetResult([NotNull] ValueResult valueResult)
        {
            foreach (DAPropertyMapping mapping in Mappings)
                mapping.SetResult(valueResult);
        }
    }
}
