using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CallaBex.Controls
{
  /// <summary>
  /// Window helpers shared by the controls.
  /// </summary>
  public static class ControlHelper
  {
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Sends a window message through user32. Mono's Windows Forms on other systems has no user32
    /// and draws the window frame itself: there nothing is sent and zero is returned.
    /// </summary>
    public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
    {
      if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        return IntPtr.Zero;
      return NativeSendMessage(hWnd, msg, wParam, lParam);
    }

    /// <summary>
    /// Turns on visual styles for the forms shown afterwards.
    /// </summary>
    public static void InitializeVisualStyles()
    {
      Application.EnableVisualStyles();
    }
  }
}
