/*
 * Exposes user32 window functions for reparenting a window, reading its outer and client
 * rectangles, moving or resizing it and converting screen points to client coordinates, using the
 * RECT and POINT entity structures.
 */
using CallaBex.Repository.EventHandler.Entities;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Repository.EventHandler.Helpers {
    public class PInvokeHelper {
        [DllImport("user32.dll", EntryPoint = "SetParent")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// SetLastError lets a caller read the failure code with Marshal.GetLastWin32Error when
        /// this returns false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetWindowRect(IntPtr hwnd, out RECT lpRect);

        [DllImport("user32.dll")] public static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")] public static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetParent(IntPtr hWnd);
    }
}
