/*
 * Gives a window the "explorer" visual style through uxtheme's SetWindowTheme, but only on
 * NT-family Windows with major version 6 or higher. On other systems the call does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.FileDialog.Helpers
{
    public class NativeMethodsHelper
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        public static void ApplyExplorerTheme(IntPtr handle)
        {
            if ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major >= 6))
            {
                // A null sub-ID list means only the application name part of the theme is set.
                SetWindowTheme(handle, "explorer", null);
            }
        }
    }
}
