using Microsoft.Win32;
using System;
using System.Security;

namespace Instalador.Clases
{
    /// <summary>
    /// Reads and writes the per-user FEATURE_BROWSER_EMULATION value that selects the rendering
    /// mode of the embedded WebBrowser control for this executable. Registry errors are swallowed;
    /// the setters leave a description in _Mensaje_Error.
    /// </summary>
    public class WebBrowserEmulator : IDisposable
    {
        #region [ Declaraciones de variable ]
        /// <summary>
        /// The exe root key for internet explorer
        /// </summary>
        const string InternetExplorerRootKey = @"Software\Microsoft\Internet Explorer";

        /// <summary>
        /// The browser emulation root key
        /// </summary>
        const string BrowserEmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

        /// <summary>
        /// Enum - Version del navegador
        /// </summary>
        public enum BrowserEmulationVersion
        {
            /// <summary>
            /// The default emulation mode for the WebBrowser control. 
            /// Internet Explorer 7 Standards mode.
            /// This value works for both HTML and XHTML. [Default]
            /// </summary>
            Default = 0,

            /// <summary>
            /// Internet Explorer 7 Standards mode. 
            /// This value works for both HTML and XHTML.
            /// </summary>
            Version7 = 7000,

            /// <summary>
            /// Internet Explorer 8 mode. 
            /// Internet Explorer 8 mode specified by the Doctype directive.
            /// </summary>
            Version8 = 8000,

            /// <summary>
            /// Internet Explorer 8 mode. 
            /// Internet Explorer 8 Standards mode specified by the Doctype directive.
            /// </summary>
            Version8Standards = 8888,

            /// <summary>
            /// Internet Explorer 9 mode. 
            /// Internet Explorer 9 mode specified by the Doctype directive.
            /// </summary>
            Version9 = 9000,

            /// <summary>
            /// Internet Explorer 9 mode.
            /// Internet Explorer 9 Standards mode specified by the Doctype directive.
            /// </summary>
            Version9Standards = 9999,

            /// <summary>
            /// Internet Explorer 10 mode.
            /// Internet Explorer 10 mode specified by the Doctype directive.
            /// </summary>
            Version10 = 10000,

            /// <summary>
            /// Internet Explorer 10 mode.
            /// Internet Explorer 10 Standards mode specified by the Doctype directive.
            /// </summary>
            Version10Standards = 10001,

            /// <summary>
            /// Internet Explorer 11 mode.
            /// Internet Explorer 11 mode specified by the Doctype directive.
            /// </summary>
            Version11 = 11000,

            /// <summary>
            /// Internet Explorer 11 mode.
            /// Internet Explorer 11 Standards mode specified by the Doctype directive.
            /// </summary>
            Version11Edge = 11001
        }

        /// <summary>
        /// Se almacena la última descripción de error
        /// </summary>
        public string _Mensaje_Error = string.Empty;
        #endregion

        #region [ Funciones Públicas ]
        /// <summary>
        /// Returns the version of the currently installed Internet Explorer.
        /// </summary>
        /// <value>The internet explorer version.</value>
        public int _GetInternetExplorerMajorVersion()
        {
            // Stays 0 when the key or value is missing, has no dot, or access is denied.
            var result = 0;
            try
            {
                var key = Registry.LocalMachine.OpenSubKey(InternetExplorerRootKey);
                if (key != null)
                {
                    // svcVersion is preferred over Version, and only the part before the first dot
                    // is parsed, e.g. "11.0.9600" gives 11.
                    var value = key.GetValue("svcVersion", null) ?? key.GetValue("Version", null);
                    if (value != null)
                    {
                        var version = value.ToString();
                        var separator = version.IndexOf('.');
                        if (separator != -1)
                        {
                            int.TryParse(version.Substring(0, separator), out result);
                        }
                    }
                }
            }
            catch (SecurityException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return result;
        }

        /// <summary>
        /// Gets the emulation mode.
        /// </summary>
        /// <value>The emulation mode.</value>
        public BrowserEmulationVersion _GetBrowserEmulationVersion()
        {
            var result = BrowserEmulationVersion.Default;
            try
            {
                // Opened writable so the missing-key case can fall through to creating it; the key
                // is therefore created as a side effect of reading.
                var key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);
                if (key == null)
                {
                    CreateSusbKeyBrowserEmulation();
                    key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);
                }
                if (key != null)
                {
                    // The value name is the file name of the running executable, so the setting
                    // follows the exe name and not its path.
                    var programName = System.IO.Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                    var value = key.GetValue(programName, null);
                    if (value != null)
                    {
                        // A stored number that matches no enum member is still cast and returned
                        // as-is.
                        result = (BrowserEmulationVersion)Convert.ToInt32(value);
                    }
                }
            }
            catch (SecurityException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return result;
        }

        /// <summary>
        /// Sets the emulation mode
        /// If you use this method, you must call it before the WebBrowser control 
        /// control loads a page.
        /// </summary>
        /// <param name="toBrowserEmulationVersion">To browser emulation version.</param>
        public bool _SetBrowserEmulationVersion(BrowserEmulationVersion toBrowserEmulationVersion)
        {
            var tlBrowserEmulationVersion = false;
            try
            {
                // Unlike the getter, this does not create the key; if it is absent the method
                // returns false without setting _Mensaje_Error.
                var key = Registry.CurrentUser.OpenSubKey(BrowserEmulationKey, true);
                if (key != null)
                {
                    var programName = System.IO.Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                    // Default is written by deleting the value, not by storing 0; that path
                    // returns false and records an error message.
                    if (toBrowserEmulationVersion != BrowserEmulationVersion.Default)
                    {
                        // Stored as a DWORD, the type the emulation feature key expects.
                        key.SetValue(programName, (int)toBrowserEmulationVersion, RegistryValueKind.DWord);
                        tlBrowserEmulationVersion = true;
                    }
                    else
                    {
                        key.DeleteValue(programName, false);
                        tlBrowserEmulationVersion = false;
                        _Mensaje_Error = "No se ha podido registrar el webbrowser con la compatibilidad de Internet Explorer 11.";
                    }
                }
            }
            catch (SecurityException)
            {
                _Mensaje_Error = "El usuario no tiene permisos para registrar el webbrowser con la compatibilidad de Internet Explorer 11.";
            }
            catch (UnauthorizedAccessException)
            {
                _Mensaje_Error = "El usuario no tiene permisos necesarios para registrar el webbrowser con la compatibilidad de Internet Explorer 11.";
            }
            return tlBrowserEmulationVersion;
        }

        /// <summary>
        /// Used to set the emulation mode value for the currently 
        /// executing application based on the version of IE currently 
        /// instaled.
        /// </summary>
        /// <remarks>
        /// Emulation mode reference:
        /// http://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
        /// </remarks>
        public bool _SetBrowserEmulationVersion()
        {
            var _version = _GetInternetExplorerMajorVersion();
            BrowserEmulationVersion mode;
            // Every version from 11 up maps to Version11; anything below 8, including 0 when the
            // version could not be read, falls back to Version7.
            if (_version >= 11)
                mode = BrowserEmulationVersion.Version11;
            else
                switch (_version)
                {
                    case 10:
                        mode = BrowserEmulationVersion.Version10;
                        break;
                    case 9:
                        mode = BrowserEmulationVersion.Version9;
                        break;
                    case 8:
                        mode = BrowserEmulationVersion.Version8;
                        break;
                    default:
                        mode = BrowserEmulationVersion.Version7;
                        break;
                }
            return _SetBrowserEmulationVersion(mode);
        }

        /// <summary>
        /// Comprueba si esta registrado el webbrowser
        /// </summary>
        /// <returns></returns>
        public bool _IsBrowserEmulation()
        {
            // A missing value reads back as Default, so this is false both when nothing is
            // registered and when reading failed.
            return (_GetBrowserEmulationVersion() != BrowserEmulationVersion.Default);
        }
        #endregion

        #region [ Funciones y procedimientos privados ]
        /// <summary>
        /// Crea la subkey para guardar la configuración del control webbowser
        /// </summary>
        private void CreateSusbKeyBrowserEmulation()
        {
            try
            {
                // Failures only set _Mensaje_Error; the caller retries the open and simply gets
                // null.
                Registry.CurrentUser.CreateSubKey(BrowserEmulationKey);
            }
            catch (SecurityException)
            {
                _Mensaje_Error = "El usuario no tiene permisos para registrar el visor de la ayuda contextual.";
            }
            catch (UnauthorizedAccessException)
            {
                _Mensaje_Error = "El usuario no tiene permisos necesarios para registrar el visor de la ayuda contextual.";
            }
        }
        #endregion

        #region [ Destructor ]
        public void Dispose()
        {
        }
        #endregion
    }
}
