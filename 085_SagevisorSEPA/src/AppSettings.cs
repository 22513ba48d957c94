/*
 * Decides whether logging is on by reading a Boolean "Log" entry from the applicationSettings
 * section of the config file next to the executing assembly. The private property fetches the raw
 * text and LogEnable turns it into a cached bool, so the file is opened only on first access.
 */
namespace Sage.visorSEPA
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;

    internal static class AppSettings
    {
        private static ClientSettingsSection sage_SEPA_Properties_Settings;
        private static string Sage_SEPA_Properties_Settings_Log
        {
            get
            {
                // Stays "False" when the config file is missing or the entry can't be read.
                string innerXml = "False";
                if (sage_SEPA_Properties_Settings == null)
                {
                    // For an assembly at C:\app\visorSEPA.dll this is C:\app\visorSEPA.dll.config.
                    string filepath_user = string.Format("{0}.config", Assembly.GetExecutingAssembly().Location);
                    if (File.Exists(filepath_user))
                    {
                        ExeConfigurationFileMap exeConfigFileMap_user = new ExeConfigurationFileMap { ExeConfigFilename = filepath_user };
                        Configuration configuration_user = ConfigurationManager.OpenMappedExeConfiguration(exeConfigFileMap_user, ConfigurationUserLevel.None);
                        ApplicationSettingsGroup applicationSettingsGroup_user = configuration_user.SectionGroups["applicationSettings"] as ApplicationSettingsGroup;
                        sage_SEPA_Properties_Settings = applicationSettingsGroup_user.Sections["visorSEPA.Properties.Settings"] as ClientSettingsSection;
                        // Takes the inner XML of the value element, such as "True".
                        try { innerXml = sage_SEPA_Properties_Settings.Settings.Get("Log").Value.ValueXml.InnerXml; } catch { }
                    }
                }
                return innerXml;
            }
        }

        private static Nullable<bool> _LogEnable;
        public static bool LogEnable
        {
            get
            {
                if (!_LogEnable.HasValue)
                {
                    // bool.Parse ignores case, so "true" gives true; unparsable text or any
                    // exception from the config lookup gives false.
                    try { _LogEnable = bool.Parse(Sage_SEPA_Properties_Settings_Log); }
                    catch { _LogEnable = false; }
                }
                return _LogEnable.Value;
            }
        }
    }
}
