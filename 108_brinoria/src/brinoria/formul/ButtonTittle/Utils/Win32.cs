// Written from its callers (ThemeFactory): the version of Windows and whether its desktop
// composition is on, which decide the theme of the title-bar buttons. Off Windows the version
// is 0.0 and composition is off, so the plain themes are used.
using System;
using System.Runtime.InteropServices;

namespace brinoria.formul.ButtonTittle.Utils
{
    internal static class Win32
    {
        /// <summary>
        /// Version of Windows (0.0 on any other system).
        /// </summary>
        public static readonly Version osversion = Environment.OSVersion.Platform == PlatformID.Win32NT ? Environment.OSVersion.Version : new Version(0, 0);

        /// <summary>
        /// Major and minor version as one number: 6.0 is Vista, 6.1 Windows 7.
        /// </summary>
        public static readonly double version = osversion.Major + osversion.Minor / 10.0;

        [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int DwmIsCompositionEnabledNative(out bool enabled);

        /// <summary>
        /// True when the desktop window manager composes the windows (Aero), from Vista on.
        /// </summary>
        public static bool DwmIsCompositionEnabled
        {
            get
            {
                if (osversion.Major < 6)
                    return false;
                bool enabled;
                return DwmIsCompositionEnabledNative(out enabled) == 0 && enabled;
            }
        }
    }
}
