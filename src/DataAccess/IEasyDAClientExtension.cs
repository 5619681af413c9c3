using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.OperationModel;
using BriviNex.EasyOpc.DataAccess.OperationModel;

namespace BriviNex.EasyOpc.DataAccess
{
/// <summary>
/// Fluent-style additional methods for <see cref="IEasyDAClient"/>.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public static partial class IEasyDAClientExtension
{
#region Service calls

/// <summary>
/// Reads an item.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptor"><see cref="T:DAItemDescriptor" /> identifying the item.</param>
/// <returns>
/// <see cref="DAVtq" /> object containing value, quality and timestamp.
/// </returns>
[NotNull]
public static DAVtq ReadItem([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor itemDescriptor)
{
    // The first of these two identical checks is enough; both throw ArgumentNullException for a
    // null client.
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");
    Contract.Ensures(Contract.Result<DAVtq>() != null);

    // Uses the default read parameters, so the server's default value age applies.
    DAVtq result = client.ReadItem(serverDescriptor, itemDescriptor, DAReadParameters.Default);

    return result;
}


/// <summary>
/// Reads an item.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptor"><see cref="T:DAItemDescriptor" /> identifying the item.</param>
/// <param name="readParameters">Read parameters.</param>
/// <returns>
/// <see cref="DAVtq" /> object containing value, quality and timestamp.
/// </returns>
[NotNull]
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
public static DAVtq ReadItem([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor itemDescriptor, [NotNull] DAReadParameters readParameters)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");
    Contract.Requires<ArgumentNullException>(readParameters != null, "readParameters");
    Contract.Ensures(Contract.Result<DAVtq>() != null);

    // Call and get the result
    DAReadItemArguments[] itemArgumentsArray = new DAReadItemArguments[] {
        new DAReadItemArguments(serverDescriptor, itemDescriptor, readParameters),
        };
    // The single-element argument array makes the batch call return exactly one result, so index 0
    // is always that item's result; errors come back inside the result rather than being thrown by
    // this call.
    DAVtqResult vtqResult = client.ReadMultipleItems(itemArgumentsArray)[0];
    Contract.Assert(vtqResult != null);

    // Check for error (this is not really needed since we will check for success below anyway)
    Contract.Assert((vtqResult.Exception == null) || (vtqResult.ErrorCode <= 0));
    Contract.Assert((vtqResult.Exception != null) || (vtqResult.ErrorCode >= 0));
    // Turns a failed result into an exception, so a caller of this overload never sees an error
    // result; the value is only reached after this check passes.
    EasyUtilities.CheckSuccess(vtqResult);

    // Get result value
    Contract.Assert(vtqResult.Vtq != null);
    // After a successful check the result must carry a VTQ, which is what lets this method promise
    // a non-null return.
    DAVtq result = vtqResult.Vtq;

    return result;
}


/// <summary>
/// Reads an item specified by machine name, server class and item identifier.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="machineName">Machine/host name; e.g. "localhost", "MyServer", "10.0.0.1".</param>
/// <param name="serverClass">Unambiguous identifier of the server; e.g. "BriviNex.KitServer.3" (ProgId), "{F8582CF2-88FB-11D0-B850-00C0F0104305}" (CLSID).</param>
/// <param name="itemId">Item identifier as known to the server.</param>
/// <param name="dataType">The expected data type of the value.</param>
/// <returns>
/// <see cref="DAVtq" /> object containing value, quality and timestamp.
/// </returns>
[NotNull]
public static DAVtq ReadItem([NotNull] this IEasyDAClient client, [NotNull] string machineName,
    [NotNull] string serverClass, [NotNull] string itemId, [NotNull] VarType dataType)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
    Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
    Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
    Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
    // The data type must be both non-null and accepted by IsValidDataType; an out-of-range type
    // throws ArgumentOutOfRangeException before any server is contacted.
    Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");
    Contract.Requires(DAUtilities.IsValidDataType(dataType));
    Contract.Ensures(Contract.Result<DAVtq>() != null);

    // Builds the server and item descriptors from the plain strings and reads with default
    // parameters.
    DAVtq result = client.ReadItem(new ServerDescriptor(machineName, serverClass), new DAItemDescriptor(itemId, dataType));

    return result;
}


/// <summary>
/// Reads an item.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="machineName">Machine/host name; e.g. "localhost", "MyServer", "10.0.0.1".</param>
/// <param name="serverClass">Unambiguous identifier of the server; e.g. "BriviNex.KitServer.3" (ProgId), "{F8582CF2-88FB-11D0-B850-00C0F0104305}" (CLSID).</param>
/// <param name="itemId">Item identifier as known to the server.</param>
/// <param name="dataType">The expected data type of the value.</param>
/// <param name="valueAge">Maximum allowable server cache age of the value (in [ms]), or <see cref="DAConstants.DefaultValueAge"/> to server to apply its default age.</param>
/// <returns>
/// <see cref="DAVtq" /> object containing value, quality and timestamp.
/// </returns>
[NotNull]
public static DAVtq ReadItem([NotNull] this IEasyDAClient client, [NotNull] string machineName,
    [NotNull] string serverClass, [NotNull] string itemId, [NotNull] VarType dataType, int valueAge)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
    Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
    Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
    Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
    Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");
    Contract.Requires(DAUtilities.IsValidDataType(dataType));
    // The value age must pass IsValidValueAge, otherwise ArgumentOutOfRangeException is thrown
    // before any read.
    Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(valueAge),
        "valueAge");
    Contract.Requires(DAUtilities.IsValidValueAge(valueAge));
    Contract.Ensures(Contract.Result<DAVtq>() != null);

    // The value age goes into a new set of read parameters; the other fields of those parameters
    // take whatever the DAReadParameters constructor sets.
    DAVtq result = client.ReadItem(new ServerDescriptor(machineName, serverClass),
        new DAItemDescriptor(itemId, dataType), new DAReadParameters(valueAge));

    return result;
}


/// <summary>
/// Reads an item specified by machine name, server class and item identifier.
/// The expected data type of the value is not specified.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="machineName">Machine/host name; e.g. "localhost", "MyServer", "10.0.0.1".</param>
/// <param name="serverClass">Unambiguous identifier of the server; e.g. "BriviNex.KitServer.3" (ProgId), "{F8582CF2-88FB-11D0-B850-00C0F0104305}" (CLSID).</param>
/// <param name="itemId">Item identifier as known to the server.</param>
/// <returns>
/// <see cref="DAVtq" /> object containing value, quality and timestamp.
/// </returns>
[NotNull]
public static DAVtq ReadItem([NotNull] this IEasyDAClient client, [NotNull] string machineName,
    [NotNull] string serverClass, [NotNull] string itemId)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
    Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
    Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
    Contract.Ensures(Contract.Result<DAVtq>() != null);

    // VarTypes.Empty is passed as the expected type; it has to satisfy the data type preconditions
    // of the overload it calls.
    DAVtq result = client.ReadItem(machineName, serverClass, itemId, VarTypes.Empty);

    return result;
}


/// <summary>
/// Reads the value of an item.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptor"><see cref="T:DAItemDescriptor" /> identifying the item.</param>
/// <returns>
/// Value of the item.
/// </returns>
[CanBeNull]
public static object ReadItemValue([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor itemDescriptor)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");

    // Uses the default read parameters, so the server's default value age applies.
    object result = client.ReadItemValue(serverDescriptor, itemDescriptor, DAReadParameters.Default);

    return result;
}


/// <summary>
/// Reads the value of an item.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptor"><see cref="T:DAItemDescriptor" /> identifying the item.</param>
/// <param name="readParameters">Read parameters.</param>
/// <returns>
/// Value of the item.
/// </returns>
[CanBeNull]
[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
public static object ReadItemValue([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor itemDescriptor, [NotNull] DAReadParameters readParameters)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptor != null, "itemDescriptor");
    Contract.Requires<ArgumentNullException>(readParameters != null, "readParameters");

    // Call and get the result
    DAReadItemArguments[] itemArgumentsArray = new DAReadItemArguments[] {
        new DAReadItemArguments(serverDescriptor, itemDescriptor, readParameters),
        };
    // As in ReadItem, a one-element batch yields one result at index 0, and a per-item failure is
    // reported in it rather than thrown.
    ValueResult valueResult = client.ReadMultipleItemValues(itemArgumentsArray)[0];
    Contract.Assert(valueResult != null);

    // Check for error (this is not really needed since we will check for success below anyway)
    Contract.Assert((valueResult.Exception == null) || (valueResult.ErrorCode <= 0));
    Contract.Assert((valueResult.Exception != null) || (valueResult.ErrorCode >= 0));
    // Throws when the result carries an error, so the value returned below belongs to a successful
    // read; that value itself may still be null, hence CanBeNull.
    EasyUtilities.CheckSuccess(valueResult);

    // Get result value
    object result = valueResult.Value;

    return result;
}


/// <summary>
/// Reads the value of an item.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="machineName">Machine/host name; e.g. "localhost", "MyServer", "10.0.0.1".</param>
/// <param name="serverClass">Unambiguous identifier of the server; e.g. "BriviNex.KitServer.3" (ProgId), "{F8582CF2-88FB-11D0-B850-00C0F0104305}" (CLSID).</param>
/// <param name="itemId">Item identifier as known to the server.</param>
/// <param name="dataType">The expected data type of the value.</param>
/// <returns>
/// Value of the item.
/// </returns>
[CanBeNull]
public static object ReadItemValue([NotNull] this IEasyDAClient client, [NotNull] string machineName,
    [NotNull] string serverClass, [NotNull] string itemId, [NotNull] VarType dataType)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
    Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
    Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
    Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
    // An unaccepted data type throws ArgumentOutOfRangeException before any server is contacted.
    Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");
    Contract.Requires(DAUtilities.IsValidDataType(dataType));

    object result = client.ReadItemValue(new ServerDescriptor(machineName, serverClass), new DAItemDescriptor(itemId, dataType));

    return result;
}


/// <summary>
/// Reads the value of an item.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="machineName">Machine/host name; e.g. "localhost", "MyServer", "10.0.0.1".</param>
/// <param name="serverClass">Unambiguous identifier of the server; e.g. "BriviNex.KitServer.3" (ProgId), "{F8582CF2-88FB-11D0-B850-00C0F0104305}" (CLSID).</param>
/// <param name="itemId">Item identifier as known to the server.</param>
/// <param name="dataType">The expected data type of the value.</param>
/// <param name="valueAge">Maximum allowable server cache age of the value (in [ms]), or <see cref="DAConstants.DefaultValueAge"/> to server to apply its default age.</param>
/// <returns>
/// Value of the item.
/// </returns>
[CanBeNull]
public static object ReadItemValue([NotNull] this IEasyDAClient client, [NotNull] string machineName,
    [NotNull] string serverClass, [NotNull] string itemId, [NotNull] VarType dataType, int valueAge)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
    Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
    Contract.Requires<ArgumentNullException>(itemId != null, "itemId");
    Contract.Requires<ArgumentNullException>(dataType != null, "dataType");
    Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidDataType(dataType), "dataType");
    Contract.Requires(DAUtilities.IsValidDataType(dataType));
    // An unaccepted value age throws ArgumentOutOfRangeException before any read.
    Contract.Requires<ArgumentOutOfRangeException>(DAUtilities.IsValidValueAge(valueAge),
        "valueAge");
    Contract.Requires(DAUtilities.IsValidValueAge(valueAge));

    object result = client.ReadItemValue(new ServerDescriptor(machineName, serverClass),
        new DAItemDescriptor(itemId, dataType), new DAReadParameters(valueAge));

    return result;
}


/// <summary>
/// Reads the value of an item specified by machine name, server class and item identifier.
/// The expected data type of the value is not specified.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="machineName">Machine/host name; e.g. "localhost", "MyServer", "10.0.0.1".</param>
/// <param name="serverClass">Unambiguous identifier of the server; e.g. "BriviNex.KitServer.3" (ProgId), "{F8582CF2-88FB-11D0-B850-00C0F0104305}" (CLSID).</param>
/// <param name="itemId">Item identifier as known to the server.</param>
/// <returns>
/// Value of the item.
/// </returns>
[CanBeNull]
public static object ReadItemValue([NotNull] this IEasyDAClient client, [NotNull] string machineName,
    [NotNull] string serverClass, [NotNull] string itemId)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(machineName != null, "machineName");
    Contract.Requires<ArgumentNullException>(serverClass != null, "serverClass");
    Contract.Requires<ArgumentNullException>(itemId != null, "itemId");

    // VarTypes.Empty is passed as the expected type; it has to satisfy the data type preconditions
    // of the overload it calls.
    object result = client.ReadItemValue(machineName, serverClass, itemId, VarTypes.Empty);

    return result;
}


/// <summary>
/// Reads multiple items at once.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptorArray">An array of <see cref="DAItemDescriptor">DAItemDescriptors</see> identifying the items.</param>
/// <returns>
/// An array of <see cref="DAVtqResult">DaVtqResults</see>
/// containing values, qualities, timestamps, errors and status of each of the operations, index-aligned with
/// the input array.
/// </returns>
[NotNull]
public static DAVtqResult[] ReadMultipleItems([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor[] itemDescriptorArray)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptorArray != null, "itemDescriptorArray");
    // The null test on the left keeps this check from dereferencing a null array; the previous
    // precondition already reports that case with ArgumentNullException.
    Contract.Requires<ArgumentException>((itemDescriptorArray == null) ||
        Contract.ForAll(itemDescriptorArray, elem => elem != null), "Null element in itemDescriptorArray.");
    Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
    // Each element of the result is non-null, but may itself hold an error; callers must inspect
    // every element.
    Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));

    // Default read parameters apply to every item in the batch.
    DAVtqResult[] resultArray = client.ReadMultipleItems(serverDescriptor, itemDescriptorArray, DAReadParameters.Default);

    return resultArray;
}


/// <summary>
/// Reads multiple items at once.
/// The underlying DA service call is <node conref="IOPCSyncIO2(para)" />.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptorArray">An array of <see cref="DAItemDescriptor">DAItemDescriptors</see> identifying the items.</param>
/// <param name="readParameters">Read parameters.</param>
/// <returns>
/// An array of <see cref="DAVtqResult">DaVtqResults</see>
/// containing values, qualities, timestamps, errors and status of each of the operations, index-aligned with
/// the input array.
/// </returns>
[NotNull]
[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfstatic publicMethods")]
public static DAVtqResult[] ReadMultipleItems([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor[] itemDescriptorArray, [NotNull] DAReadParameters readParameters)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptorArray != null, "itemDescriptorArray");
    // The null test on the left keeps this check from dereferencing a null array; that case is
    // reported by the preceding precondition instead.
    Contract.Requires<ArgumentException>((itemDescriptorArray == null) ||
        Contract.ForAll(itemDescriptorArray, elem => elem != null), "Null element in itemDescriptorArray.");
    Contract.Requires<ArgumentNullException>(readParameters != null, "readParameters");
    Contract.Ensures(Contract.Result<DAVtqResult[]>() != null);
    Contract.Ensures(Contract.ForAll(Contract.Result<DAVtqResult[]>(), result => result != null));

    // Build list of arguments
    int itemCount = itemDescriptorArray.Length;
    DAReadItemArguments[] itemArgumentsArray = new DAReadItemArguments[itemCount];
    // Builds one argument per descriptor in the same order, so the results from the batch call
    // line up index by index with the input array. An empty input gives an empty argument array.
    for (int index = 0; index < itemCount; index++)
    {
        DAItemDescriptor itemDescriptor = itemDescriptorArray[index];
        // The element-wise precondition above already rules out null entries; this tells the
        // static checker so the constructor call verifies.
        Contract.Assume(itemDescriptor != null);
        // Every item shares the same server descriptor and read parameters; only the item
        // descriptor differs per entry.
        itemArgumentsArray[index] = new DAReadItemArguments(serverDescriptor, itemDescriptor, readParameters);
    }

    // Call and get the result
    DAVtqResult[] resultArray = client.ReadMultipleItems(itemArgumentsArray);

    return resultArray;
}


/// <summary>
/// Reads values of multiple items at once.
/// </summary>
/// <param name="client">The client to use to perform the operation.</param>
/// <param name="serverDescriptor"><see cref="T:ServerDescriptor" /> identifying the server within the network.</param>
/// <param name="itemDescriptorArray">An array of <see cref="DAItemDescriptor">DAItemDescriptors</see> identifying the items.</param>
/// <returns>
/// An array of <see cref="ValueResult">ValueResults</see>
/// containing values, errors and status of each of the operations, index-aligned with
/// the input array.
/// </returns>
[NotNull]
public static ValueResult[] ReadMultipleItemValues([NotNull] this IEasyDAClient client, [NotNull] ServerDescriptor serverDescriptor,
    [NotNull] DAItemDescriptor[] itemDescriptorArray)
{
    Contract.Requires<ArgumentNullException>(client != null, "client");
    Contract.Requires<ArgumentNullException>(serverDescriptor != null, "serverDescriptor");
    Contract.Requires<ArgumentNullException>(itemDescriptorArray != null, "itemDescriptorArray");
    // The null test on the left keeps this check from dereferencing a null array; that case is
    // reported by the preceding precondition instead.
    Contract.Requires<ArgumentException>((itemDescriptorArray == null) ||
        Contract.ForAll(itemDescriptorArray, elem => elem != null), "Null element in itemDescriptorArray.");
    Contract.Ensures(Contract.Result<ValueResult[]>() != null);
    Contract.Ensures(Contract.ForAll(Contract.Result<ValueResult[]>(), result => result != null));

    // Per-item errors stay inside the returned results and are not thrown here.
    ValueResult[] resultArray = client.ReadMultipleItemValues(serverDescriptor, itemDescriptorArray, DAReadParameters.Default);

    return resultArray;
}
#endregion
}}
