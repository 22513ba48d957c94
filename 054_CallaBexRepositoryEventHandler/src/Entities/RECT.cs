using System.Runtime.InteropServices;

namespace CallaBex.Repository.EventHandler.Entities {
    /// <summary>
    /// The Win32 RECT that PInvokeHelper.GetWindowRect and GetClientRect fill; the field order is
    /// the Win32 layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
