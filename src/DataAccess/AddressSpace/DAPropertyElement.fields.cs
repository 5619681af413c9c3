/*
 * Holds the backing values for the public properties plus the _initializing flag.
 */
using System.Diagnostics;
using System.Xml;
using JetBrains.Annotations;
using BriviNex.BaseLib.ComInterop;
using BriviNex.BaseLib.Diagnostics.Contracts;

namespace BriviNex.EasyOpc.DataAccess.AddressSpace
{
public sealed partial class DAPropertyElement
{
    #region Private Fields

    /// <summary>
    /// Unlike the string fields, these two are checked for null only when _initializing is false.
    /// </summary>
    private VarType _DataType;
    private DAPropertyId _PropertyId;
    
    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _description;

    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _itemId;

    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _itemPath;

    [NotNull]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private XmlQualifiedName _qualifiedName;

    /// <summary>
    /// Raised by constructors, serialization and the QualifiedNameString setter to suspend checks;
    /// ObjectInvariant also raises it while it checks.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _initializing;

    #endregion
}

}
