using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace BriviNex.BaseLib
{
    /// <summary>
    /// COM-visible member template of <see cref="Info"/>. It declares no members of its own; COM interfaces of the
    /// derived classes name it in their members-from list.
    /// </summary>
    [ComVisible(true)]
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "I")]
    [Description("Contains information.")]
    public interface _Info
    {
    }
}
