/*
 * Reads two application-scoped values, a logging flag and a notifications base directory, from the
 * settings section of a config file that sits beside the executing assembly. Each value is
 * resolved on first access and cached in a static field. Resolution goes through two lazily built
 * layers: the Configuration property opens the mapped file once, and the section property pulls
 * the client settings section out of its applicationSettings group.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Reflection;

namespace CallaBex.LiveUpdate.Plugin
{
    class AppSettings
    {
        #region fields
        private static bool? _Log = null;
        private static string _NotificationPath = null;

        private static ClientSettingsSection _CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings = null;
        private static Configuration _Configuration = null;
        #endregion

        #region keys
        private const string KEY_LOG = "Log";
        private const string KEY_NOTIFICATIONS_PATH = "NotificationsBaseDirectory";
        #endregion

        /// <summary>
        /// Any failure while reading or parsing yields false, including a missing element. Either
        /// result is cached, so the value is looked up at most once per process.
        /// </summary>
        public static bool LogEnabled
        {
            get
            {
                if (!_Log.HasValue)
                {
                    try
                    {
                        _Log = bool.Parse(CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings.Settings.Get(KEY_LOG).Value.ValueXml.InnerXml);
                    }
                    catch
                    {
                        _Log = false;
                    }
                }
                return _Log.Value;
            }
        }

        /// <summary>
        /// Unlike LogEnabled, errors here are not caught and reach the caller. The raw inner XML of
        /// the value is returned and cached unchanged.
        /// </summary>
        public static string NotificationsBaseDirectory
        {
            get
            {
                if (_NotificationPath == null)
                {   
                    _NotificationPath = CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings.Settings.Get(KEY_NOTIFICATIONS_PATH).Value.ValueXml.InnerXml;
                }

                return _NotificationPath;
            }
        }

        private static ClientSettingsSection CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings
        {
            get
            {
                if (_CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings == null)
                {
                    // A missing applicationSettings group throws on the next line. A missing
                    // section leaves the field null, so it is looked up again on the next access.
                    ApplicationSettingsGroup asg = Configuration.SectionGroups["applicationSettings"] as ApplicationSettingsGroup;
                    _CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings = asg.Sections[@"CallaBex.LiveUpdate.Plugin.Installation.Properties.Settings"] as ClientSettingsSection;
                }

                return _CallaBex_LiveUpdate_Plugin_Installation_Properties_Settings;
            }
        }

        private static Configuration Configuration
        {
            get
            {
                if (_Configuration == null)
                {
                    string executingFileName = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // The config file name is the assembly path plus .config, so C:\App\Plugin.dll
                    // becomes C:\App\Plugin.dll.config. ConfigurationUserLevel.None opens only the
                    // application-level file.
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap() { ExeConfigFilename = string.Format("{0}.config", executingFileName) };

                    _Configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                }

                return _Configuration;
            }
        }

        /// <summary>
        /// Reads the appSettings collection rather than the settings section. A missing key or an
        /// empty value returns Default; otherwise the string is converted to TypeValue, so "5" with
        /// int gives 5. Conversion errors reach the caller.
        /// </summary>
        private static TypeValue RetrieveValueFromAppSettings<TypeValue>(string Key, TypeValue Default)
        {
            try
            {
                KeyValueConfigurationElement element = Configuration.AppSettings.Settings[Key];

                if (element == null)
                    return Default;
                else
                    return string.IsNullOrEmpty(element.Value) ? Default : (TypeValue)Convert.ChangeType(element.Value, typeof(TypeValue));
            }
            catch
            {
                throw;
            }
        }
    }
}
