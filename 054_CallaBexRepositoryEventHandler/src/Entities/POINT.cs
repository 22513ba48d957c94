using System.Runtime.InteropServices;

namespace CallaBex.Repository.EventHandler.Entities {
    /// <summary>
    /// The Win32 POINT that PInvokeHelper.ScreenToClient converts in place.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT {
        public int x;
        public int y;
    }
}
