/*
 * Reads the installed Internet Explorer version and reads or writes the per-user
 * FEATURE_BROWSER_EMULATION registry value, which selects the document mode the WebBrowser control
 * uses for this executable. The value is named after the executable's file name, taken from the
 * first command-line argument, and holds an integer from BrowserEmulationVersion. The
 * parameterless _SetBrowserEmulationVersion maps the detected major version to an emulation code
 * and writes it, while _GetBrowserEmulationVersion creates the key when it is missing. Registry
 * permission errors are caught; the setter and key creation leave a message in _Mensaje_Error
 * instead of throwing.
 */
using Microsoft.Win32;
using System;

namespace CallaBex.S50.Modelos
{
    public class WebBrowserEmulator : IDisposable
    {
        public enum BrowserEmulationVersion
        {
            Default = 0,
            Version7 = 7000,
            Version8 = 8000,
            Version8Standards = 8888,
            Version9 = 9000,
            Version9Standards = 9999,
            Version10 = 10000,
            Version10Standards = 10001,
            Version11 = 11000,
            Version11Edge = 11001
        }

        private const string InternetExplorerRootKey = @"Software\Microsoft\Internet Explorer";
        private const string BrowserEmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        public string _Mensaje_Error = string.Empty;

        /// <summary>
        /// Prefers svcVersion over Version and keeps the digits before the first dot, so '11.0'
        /// yields 11; a missing key, a missing value, a value without a dot or denied access gives
        /// 0.
        /// </summary>
        public int _GetInternetExplorerMajorVersion()
        {
            var lnVersion = 0;
            try
            {
                RegistryKey loInternetExplorerKey = Registry.LocalMachine.OpenSubKey(InternetExplorerRootKey);
                if (loInternetExplorerKey != null)
                {
                    object loVersion = loInternetExplorerKey.GetValue("svcVersion", null) ??
                                          loInternetExplorerKey.GetValue("Version", null);
                    if (loVersion != null)
                    {
                        string lcVersion = loVersion.ToString();
                        int lnIndex = lcVersion.IndexOf('.');
                        if (lnIndex != -1)
                        {
                            int.TryParse(lcVersion.Substring(0, lnIndex), out lnVersion);
                        }
                    }
                }
            }
            catch (System.Security.SecurityException) { }
            catch (UnauthorizedAccessException) { }
            return lnVersion;
        }

        public BrowserEmulationVersion _GetBrowserEmulationVersion()
        {
            var loVersion = BrowserEmulationVersion.Default;
            try
            {
                // Opened writable; if the key is missing it is created and reopened, so even a
                // read can write to the current user's hive.
                RegistryKey loBrowserEmulationKey = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);
                if (loBrowserEmulationKey == null)
                {
                    CreateSusbKeyBrowserEmulation();
                    loBrowserEmulationKey = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);
                }
                if (loBrowserEmulationKey != null)
                {
                    string lcAppName = System.IO.Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                    object loSubKey = loBrowserEmulationKey.GetValue(lcAppName, null);
                    if (loSubKey != null)
                    {
                        // Any stored integer is cast, even one with no named member; no value for
                        // this executable means Default.
                        loVersion = (BrowserEmulationVersion)Convert.ToInt32(loSubKey);
                    }
                }
            }
            catch (System.Security.SecurityException) { }
            catch (UnauthorizedAccessException) { }
            return loVersion;
        }

        public bool _SetBrowserEmulationVersion(BrowserEmulationVersion toBrowserEmulationVersion)
        {
            bool llSetEmulation = false;
            try
            {
                RegistryKey loBrowserEmulationKey = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);
                if (loBrowserEmulationKey != null)
                {
                    string lcAppName = System.IO.Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                    // Default is never stored: it deletes this executable's value and reports
                    // failure with a message.
                    if (toBrowserEmulationVersion != BrowserEmulationVersion.Default)
                    {
                        loBrowserEmulationKey.SetValue(lcAppName, (int)toBrowserEmulationVersion, RegistryValueKind.DWord);
                        llSetEmulation = true;
                    }
                    else
                    {
                        loBrowserEmulationKey.DeleteValue(lcAppName, false);
                        llSetEmulation = false;
                        _Mensaje_Error = "No se ha podido registrar el webbrowser con la compatibilidad de Internet Explorer 11.";
                    }
                }
            }
            catch (System.Security.SecurityException) {
                _Mensaje_Error = "El usuario no tiene permisos para registrar el webbrowser con la compatibilidad de Internet Explorer 11.";
            }
            catch (UnauthorizedAccessException)
            {
                _Mensaje_Error = "El usuario no tiene permisos necesarios para registrar el webbrowser con la compatibilidad de Internet Explorer 11.";
            }
            return llSetEmulation;
        }

        public bool _SetBrowserEmulationVersion()
        {
            int lnValue = _GetInternetExplorerMajorVersion();
            BrowserEmulationVersion laEmulationCode;
            // Versions 11 and above map to Version11 (11000), not Version11Edge; anything below 8,
            // including the 0 returned when the version cannot be read, maps to Version7.
            if (lnValue >= 11)
            {
                laEmulationCode = BrowserEmulationVersion.Version11;
            }
            else
            {
                switch (lnValue)
                {
                    case 10:
                        laEmulationCode = BrowserEmulationVersion.Version10;
                        break;
                    case 9:
                        laEmulationCode = BrowserEmulationVersion.Version9;
                        break;
                    case 8:
                        laEmulationCode = BrowserEmulationVersion.Version8;
                        break;
                    default:
                        laEmulationCode = BrowserEmulationVersion.Version7;
                        break;
                }
            }
            return _SetBrowserEmulationVersion(laEmulationCode);
        }

        public bool _IsBrowserEmulation()
        {
            // True whenever any non-zero value is stored for this executable, even one lower than
            // the installed version.
            return _GetBrowserEmulationVersion() != 0;
        }

        /// <summary>
        /// The class holds no resources, so disposal does nothing.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Failures only set _Mensaje_Error; the caller then reopens the key, gets null and returns
        /// Default.
        /// </summary>
        private void CreateSusbKeyBrowserEmulation()
        {
            try
            {
                Registry.CurrentUser.CreateSubKey(BrowserEmulationKey);
            }
            catch (System.Security.SecurityException)
            {
                _Mensaje_Error = "El usuario no tiene permisos para registrar el visor de la ayuda contextual.";
            }
            catch (UnauthorizedAccessException)
            {
                _Mensaje_Error = "El usuario no tiene permisos necesarios para registrar el visor de la ayuda contextual.";
            }
        }
    }
}
