using System;
using System.Runtime.InteropServices;

namespace Sage.Core.Email
{
    /// <summary>
    /// Event that carried the new data
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("DBA1BD5C-E3AE-4337-89C8-9A8C3A36030C")]
    public interface IEventArgs
    {
    }
}
