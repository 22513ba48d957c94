/*
 * Wraps a raw window handle so that it can be passed where WinForms expects an IWin32Window, such
 * as OwnerWindow.
 */
using System;
using System.Windows.Forms;

namespace Sage.AppMirror.Pendo
{
  internal class Win32Window : System.Windows.Forms.IWin32Window
  {
    private readonly IntPtr _hWnd;
    public Win32Window(IntPtr hWnd) => _hWnd = hWnd;
    IntPtr System.Windows.Forms.IWin32Window.Handle => _hWnd;
  }
}
