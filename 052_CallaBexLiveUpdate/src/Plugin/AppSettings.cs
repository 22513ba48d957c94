/*
 * Reads a logging flag and a notifications directory from the config file that sits beside the
 * executing assembly, not from the host program's config. Each public property reads the raw XML
 * text of one setting from a client settings section. That section is found under the
 * "applicationSettings" group of the mapped configuration. The opened configuration, the section
 * and each value are cached in static fields on first successful read, with no locking.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace CallaBex.LiveUpdate.Plugin
{
    /// <summary>
    /// Clase AppSettings para las configuraciones desde app.config
    /// </summary>
    internal class AppSettings
    {
        private const string KEY_LOG = "Log";
        private const string KEY_NOTIFICATIONS_PATH = "NotificationsBaseDirectory";

        /// <summary>
        /// Null means the flag has not been read yet.
        /// </summary>
        private static bool? _Log = null;
        /// <summary>
        /// Obtiene si se debe logear la liberia
        /// </summary>
        public static bool LogEnabled
        {
            get
            {
                if (_Log == null)
                {
                    try
                    {
                        // bool.Parse ignores case, so "True" or "false" work. A missing group,
                        // section or key, or text that isn't a boolean, throws here and the flag
                        // is cached as false.
                        _Log = bool.Parse(CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings.Settings.Get(KEY_LOG).Value.ValueXml.InnerXml);
                    }
                    catch
                    {
                        _Log = false;
                    }
                }

                return _Log.Value;
            }
        }

        private static string _NotificationPath = null;
        /// <summary>
        /// Obtiene el path de notificaciones
        /// </summary>
        public static string NotificationsBaseDirectory
        {
            get
            {
                if (_NotificationPath == null)
                {
                    // Nothing here catches a failed lookup, so it reaches the caller. Because
                    // nothing gets cached, the next read tries again.
                    _NotificationPath = CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings.Settings.Get(KEY_NOTIFICATIONS_PATH).Value.ValueXml.InnerXml;
                }

                return _NotificationPath;
            }
        }

        #region Configuración

        private static ClientSettingsSection _CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings = null;
        private static ClientSettingsSection CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings
        {
            get
            {
                if (_CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings == null)
                {
                    var group = Configuration.SectionGroups["applicationSettings"] as ApplicationSettingsGroup;
                    // The cast with as gives null if the section is missing or of another type.
                    // The next read then looks it up again.
                    _CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings = group.Sections["CallaBex.LiveUpdate.Plugin.Notifications.Properties.Settings"] as ClientSettingsSection;
                }

                return _CallaBex_LiveUpdate_Plugin_Notifications_Properties_Settings;
            }
        }

        private static System.Configuration.Configuration _Configuration = null;
        private static System.Configuration.Configuration Configuration
        {
            get
            {
                if (_Configuration == null)
                {
                    // For an assembly at C:\App\Plugin.dll, this opens C:\App\Plugin.dll.config.
                    string configFile = string.Format("{0}.config", Assembly.GetExecutingAssembly().Location);

                    var configFileMap = new ExeConfigurationFileMap()
                    {
                        ExeConfigFilename = configFile
                    };

                    _Configuration = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                }

                return _Configuration;
            }
        }

        private static TypeValue RetrieveValueFromAppSettings<TypeValue>(string Key, TypeValue Default)
        {
            try
            {
                var value = Configuration.AppSettings.Settings[Key];
                if (value == null)
                    return Default;

                // A missing or empty value gives Default. Otherwise the text is converted to the
                // requested type, so "5" gives 5 for int. A conversion error is rethrown.
                return string.IsNullOrEmpty(value.Value) ? Default : (TypeValue)Convert.ChangeType(value.Value, typeof(TypeValue));
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
