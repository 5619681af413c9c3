#pragma warning disable 1587
#region Using directives

using System.ServiceModel;
using JetBrains.Annotations;
using BriviNex.EasyOpc.DataAccess.AddressSpace;
using BriviNex.EasyOpc.DataAccess.OperationModel;
using BriviNex.EasyOpc.Internal;

#endregion

namespace BriviNex.EasyOpc.DataAccess
{
    /// <summary>
    /// Provides extension methods for <see cref="IEasyDAClient"/>.</summary>
    /// <seealso cref="IEasyDAClient"/>
    /// <seealso cref="IEasyDAClientAsync"/>
    public static partial class IEasyDAClientExtension
    {
    }
}
