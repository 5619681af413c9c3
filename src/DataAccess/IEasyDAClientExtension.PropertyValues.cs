using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Extensions;
using BriviNex.BaseLib.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
    // ReSharper disable MemberCanBePrivate.Global
    // ReSharper disable RedundantArgumentDefaultValue

    /// <summary>
    /// For compatibility with earlier OPC Data Access API version.
    /// To be removed in the future.
    /// </summary>
    public static partial class IEasyDAClientExtension
    {
        /// <summary>
        /// Performs a simplified OPC DA read operation.
        /// </summary>
        /// <param name="client">
        /// EasyDAClient that identifies an instance of the component.
        /// <para/>
        /// Specify <see cref="EasyDAClient.Instance"/> to access the default instance of the component.
        /// </param>
        /// <param name="serverDescriptor">
        /// <see cref="ServerDescriptor"/> that identifies the OPC server.
        /// </param>
        /// <param name="itemDescriptorArray">
        /// Array of value descriptors - each value descriptor is a <see cref="DAItemDescriptor"/> object identifying the OPC item to read.
        /// </param>
        /// <param name="readParameters">
        /// Optional parameters for read operation.
        /// </param>
        /// <returns>
        /// Array of <see cref="ValueResult"/> objects containing the results of the operation.
        /// Each of <see cref="ValueResult"/> objects contains the result of reading one of the OPC items.
        /// The order of the results corresponds to the order of the target value descriptors.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfstatic publicMethods")]
        [NotNull]
        public static ValueResult[] ReadMultipleItemValues([NotNull] this IEasyDAClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor[] itemDescriptorArray,
            [NotNull] DAReadParameters readParameters)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(itemDescriptorArray != null);
            // Each element becomes one argument set in the loop below, so a null element is
            // rejected here rather than inside the client. The null test on the array only keeps
            // this check from failing when the previous requirement is not enforced.
            Contract.Requires<ArgumentException>((itemDescriptorArray == null) || Contract.ForAll(itemDescriptorArray, elem => elem != null), "Null element in itemDescriptorArray.");
            Contract.Requires<ArgumentNullException>(readParameters != null);
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // One argument set is built per descriptor, all sharing the same server and read
            // parameters. An empty array gives an empty argument array, and the client is still
            // called with it.
            int count = itemDescriptorArray.Length;
            var arrayOfArguments = new OperationModel.DAReadItemArguments[count];
            for (int elementIndex = 0; elementIndex < count; elementIndex++)
            {
                DAItemDescriptor itemDescriptor = itemDescriptorArray[elementIndex];
                // Restates the element precondition for the static checker inside the loop.
                Contract.Assume(itemDescriptor != null);
                arrayOfArguments[elementIndex] = new OperationModel.DAReadItemArguments(serverDescriptor, itemDescriptor, readParameters);
            }
        
            // The client returns one result per argument set in the same order, so result i
            // belongs to itemDescriptorArray[i]. Failures come back inside the results rather than
            // as exceptions.
            ValueResult[] results = client.ReadMultipleItemValues(arrayOfArguments);
            return results;
        }

        /// <summary>
        /// Retrieves the value of an OPC server property.
        /// </summary>
        /// <param name="client">
        /// EasyDAClient that identifies an instance of the component.
        /// <para/>
        /// Specify <see cref="EasyDAClient.Instance"/> to access the default instance of the component.
        /// </param>
        /// <param name="serverDescriptor">
        /// <see cref="ServerDescriptor"/> that identifies the OPC server.
        /// </param>
        /// <param name="nodeDescriptor">
        /// <see cref="DANodeDescriptor"/> that identifies the read operation target node.
        /// In this case, the target is the OPC item from which the properties should be read.
        /// </param>
        /// <param name="propertyDescriptor">
        /// <see cref="DAPropertyDescriptor"/> that identifies the property to read.
        /// </param>
        /// <returns>
        /// Value of the property as an object.
        /// </returns>
        [CanBeNull]
        public static object GetPropertyValue([NotNull] this IEasyDAClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] DANodeDescriptor nodeDescriptor,
            [NotNull] DAPropertyDescriptor propertyDescriptor)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
            Contract.Requires<ArgumentNullException>(propertyDescriptor != null);

            var propertyDescriptorArray = new DAPropertyDescriptor[] {propertyDescriptor};
            // The single property is routed through the batch overload, which builds one argument
            // set per descriptor and keeps their order.
            ValueResult[] resultArray = client.GetMultiplePropertyValues(serverDescriptor, nodeDescriptor,
                propertyDescriptorArray);
            Contract.Assert(Contract.ForAll(resultArray, result => result != null), "serverDescriptor, nodeDescriptor");
            // One descriptor was passed in, so exactly one result must come back, and index 0
            // below is always valid.
            Contract.Assert(resultArray.Length == 1);
            ValueResult valueResult = resultArray[0];
            Contract.Assume(valueResult != null);
            // An exception on the result goes with a zero or negative error code, and a missing
            // exception with a zero or positive code.
            Contract.Assert((valueResult.Exception == null) || (valueResult.ErrorCode <= 0));
            Contract.Assert((valueResult.Exception != null) || (valueResult.ErrorCode >= 0));
            
            // Turns a failed property read into an exception, so the value below is reached only
            // on success; the value itself may still be null.
            EasyUtilities.CheckSuccess(valueResult);
            object value = valueResult.Value;
            return value;
        }
        
        /// <summary>
        /// Retrieves the value of an OPC server property (simplified version).
        /// </summary>
        /// <remarks>
        /// Convenience overload.
        /// </remarks>
        [CanBeNull]
        public static object GetPropertyValue([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass, [NotNull] string itemId, [NotNull] DAPropertyId propertyId)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(propertyId != null);

            // Builds the server, node and property descriptors from plain values and defers to the
            // descriptor overload, which throws when the read fails.
            object result = client.GetPropertyValue(new ServerDescriptor(machineName, serverClass), new DANodeDescriptor(itemId), new DAPropertyDescriptor(propertyId));
            return result;
        }
        
        /// <summary>
        /// Retrieves values of multiple OPC server properties.
        /// </summary>
        /// <param name="client">
        /// EasyDAClient that identifies an instance of the component.
        /// <para/>
        /// Specify <see cref="EasyDAClient.Instance"/> to access the default instance of the component.
        /// </param>
        /// <param name="serverDescriptor">
        /// <see cref="ServerDescriptor"/> that identifies the OPC server.
        /// </param>
        /// <param name="nodeDescriptor">
        /// <see cref="DANodeDescriptor"/> that identifies the read operation target node.
        /// In this case, the target is the OPC item from which the properties should be read.
        /// </param>
        /// <param name="propertyDescriptorArray">
        /// Array of property descriptors - each property descriptor is a <see cref="DAPropertyDescriptor"/> object identifying the OPC item property to read.
        /// </param>
        /// <returns>
        /// Array of <see cref="ValueResult">value results</see> containing the results of the read.
        /// The order of the results corresponds to the order of the property descriptors.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [NotNull]
        public static ValueResult[] GetMultiplePropertyValues(
            [NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DANodeDescriptor nodeDescriptor, [NotNull] DAPropertyDescriptor[] propertyDescriptorArray)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
            Contract.Requires<ArgumentNullException>(propertyDescriptorArray != null);
            // Each element becomes one argument set, so a null element is rejected before any
            // conversion.
            Contract.Requires<ArgumentException>((propertyDescriptorArray == null) || Contract.ForAll(propertyDescriptorArray, elem => elem != null), "Null element in propertyDescriptorArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // Node and server are fixed and only the property varies. For example, three property
            // descriptors give three argument sets and three results in that order.
            OperationModel.DAPropertyArguments[] arrayOfArguments =
                propertyDescriptorArray.ConvertAllWithContract(
                    propertyDescriptor =>
                        new OperationModel.DAPropertyArguments(serverDescriptor, nodeDescriptor, propertyDescriptor));
            ValueResult[] resultArray = client.GetMultiplePropertyValues(arrayOfArguments);
            return resultArray;
        }

        /// <summary>
        /// Retrieves values of multiple OPC server properties for multiple items.
        /// </summary>
        /// <param name="client">
        /// EasyDAClient that identifies an instance of the component.
        /// <para/>
        /// Specify <see cref="EasyDAClient.Instance"/> to access the default instance of the component.
        /// </param>
        /// <param name="serverDescriptor">
        /// <see cref="ServerDescriptor"/> that identifies the OPC server.
        /// </param>
        /// <param name="nodeDescriptorArray">
        /// Array of node descriptors - each item descriptor is an <see cref="DANodeDescriptor"/> object identifying the OPC item from which the properties should be read.
        /// </param>
        /// <param name="propertyDescriptor">
        /// <see cref="DAPropertyDescriptor"/> that identifies the property to read.
        /// </param>
        /// <returns>
        /// Array of <see cref="ValueResult">value results</see> containing the results of the read.
        /// The order of the results corresponds to the order of the node descriptors.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [NotNull]
        public static ValueResult[] GetMultiplePropertyValues(
            [NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DANodeDescriptor[] nodeDescriptorArray, [NotNull] DAPropertyDescriptor propertyDescriptor)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(nodeDescriptorArray != null);
            // Each node becomes one argument set, so a null element is rejected before any
            // conversion.
            Contract.Requires<ArgumentException>((nodeDescriptorArray == null) || Contract.ForAll(nodeDescriptorArray, elem => elem != null), "Null element in nodeDescriptorArray.");
            Contract.Requires<ArgumentNullException>(propertyDescriptor != null);
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // Here server and property are fixed and only the node varies, so result i belongs to
            // nodeDescriptorArray[i].
            OperationModel.DAPropertyArguments[] arrayOfArguments =
                nodeDescriptorArray.ConvertAllWithContract(
                    nodeDescriptor =>
                        new OperationModel.DAPropertyArguments(serverDescriptor, nodeDescriptor, propertyDescriptor));
            ValueResult[] resultArray = client.GetMultiplePropertyValues(arrayOfArguments);
            return resultArray;
        }

        /// <summary>
        /// Retrieves values of multiple OPC server properties for one item.
        /// </summary>
        /// <remarks>
        /// Convenience overload.
        /// </remarks>
        [NotNull]
        public static ValueResult[] GetMultiplePropertyValues(
            [NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
            [NotNull] DANodeDescriptor nodeDescriptor, [NotNull] DAPropertyId[] propertyIdArray)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(nodeDescriptor != null);
            Contract.Requires<ArgumentNullException>(propertyIdArray != null);
            Contract.Requires<ArgumentException>((propertyIdArray == null) || Contract.ForAll(propertyIdArray, elem => elem != null), "Null element in propertyIdArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // Each property ID is wrapped in a descriptor one to one, so the order of the results
            // matches propertyIdArray.
            DAPropertyDescriptor[] propertyDescriptorArray =
                propertyIdArray.ConvertAllWithContract(propertyId => new DAPropertyDescriptor(propertyId));
            ValueResult[] resultArray = client.GetMultiplePropertyValues(serverDescriptor, nodeDescriptor,
                propertyDescriptorArray);
            return resultArray;
        }

        /// <summary>
        /// Retrieves values of multiple OPC server properties for one item (simplified version).
        /// </summary>
        /// <remarks>
        /// Convenience overload.
        /// </remarks>
        [NotNull]
        public static ValueResult[] GetMultiplePropertyValues([NotNull] this IEasyDAClient client, [NotNull] string machineName, [NotNull] string serverClass, [NotNull] string itemId, [NotNull] DAPropertyId[] propertyIdArray)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(propertyIdArray != null);
            Contract.Requires<ArgumentException>((propertyIdArray == null) || Contract.ForAll(propertyIdArray, elem => elem != null), "Null element in propertyIdArray.");
            Contract.Ensures(Contract.Result<ValueResult[]>() != null);
            Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

            // The cast builds the node descriptor from the plain item ID string; server descriptor
            // and node are shared by every property in the array.
            ValueResult[] result = client.GetMultiplePropertyValues(new ServerDescriptor(machineName, serverClass), (DANodeDescriptor)itemId, propertyIdArray);
            return result;
        }

        /// <summary>
        /// Writes an OPC item (convenience method).
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static void WriteItem([NotNull] this IEasyDAClient client,
            [NotNull] ServerDescriptor serverDescriptor, [NotNull] DAItemDescriptor itemDescriptor, [NotNull] DAVtq vtq)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(serverDescriptor != null);
            Contract.Requires<ArgumentNullException>(itemDescriptor != null);
            Contract.Requires<ArgumentNullException>(vtq != null);

            var itemDescriptorArray = new[] {new OperationModel.DAItemVtqArguments(serverDescriptor, itemDescriptor, vtq)};
            // WriteMultipleItems is given a one-element array, so only index 0 is read; its result
            // carries the write outcome and is checked below rather than thrown by the batch call.
            OperationResult operationResult = client.WriteMultipleItems(itemDescriptorArray)[0];
            Contract.Assert(operationResult != null);
            // An exception on the result goes with a zero or negative error code, and a missing
            // exception with a zero or positive code, so CheckSuccess can rely on either field.
            Contract.Assert((operationResult.Exception == null) || (operationResult.ErrorCode <= 0));
            Contract.Assert((operationResult.Exception != null) || (operationResult.ErrorCode >= 0));
            // Throws when the write failed; a successful write returns nothing, so a caller learns
            // of failure only through this exception.
            EasyUtilities.CheckSuccess(operationResult);
        }

        /// <summary>
        /// Writes an OPC item (convenience method).
        /// </summary>
        public static void WriteItem([NotNull] this IEasyDAClient client,
            [NotNull] string machineName,
            [NotNull] string serverClass, [NotNull] string itemId, [NotNull] DAVtq vtq,
            [NotNull] VarType dataType)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(vtq != null);
            Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
            // The data type must be one DAUtilities accepts, otherwise an
            // ArgumentOutOfRangeException is raised before any descriptor is built.
            Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");
            Contract.Requires(DAUtilities.IsValidDataType(dataType));

            // Machine name and server class form the server descriptor, and item ID with data type
            // form the item descriptor; the write itself and its success check happen in the
            // descriptor overload.
            client.WriteItem(new ServerDescriptor(machineName, serverClass), new DAItemDescriptor(itemId, dataType),
                vtq);
        }

        /// <summary>
        /// Writes an OPC item (convenience method).
        /// </summary>
        public static void WriteItem([NotNull] this IEasyDAClient client,
            [NotNull] string machineName,
            [NotNull] string serverClass, [NotNull] string itemId, [NotNull] DAVtq vtq)
        {
            Contract.Requires<ArgumentNullException>(client != null);
            Contract.Requires<ArgumentNullException>(machineName != null);
            Contract.Requires<ArgumentNullException>(serverClass != null);
            Contract.Requires<ArgumentNullException>(itemId != null);
            Contract.Requires<ArgumentNullException>(vtq != null);

            // Passing VarTypes.Empty as the data type hands the item descriptor no specific type;
            // whether that passes the IsValidDataType precondition of the overload rests on
            // DAUtilities.
            WriteItem(client, machineName, serverClass, itemId, vtq, VarTypes.Empty);
        }
    }
}
