/*
 * Reads a Boolean "Log" flag from the applicationSettings section named
 * CallaBex.RRGenerator.Properties.Settings, in a config file beside the assembly. The file, the
 * section and the flag are each cached in static fields, so a found value is looked up once per
 * process.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace CallaBex.RRGenerator
{
    internal static class AppSettings
    {
        public static bool LogEnable
        {
            get
            {
                // Any exception, or a missing section, yields false, and that result is cached
                // too, so later edits to the config file are not seen while the process runs.
                if (_LogEnable == null)
                {
                    try
                    {
                        // The value is the setting's raw XML inner text, so it must be text
                        // Boolean.Parse accepts, such as true or False; anything else throws and
                        // falls into the catch.
                        ClientSettingsSection Sage_DesktopApp_TestProject_Properties_Settings = AppSettings.Sage_DesktopApp_TestProject_Properties_Settings;
                        if (Sage_DesktopApp_TestProject_Properties_Settings != null)
                            _LogEnable = Boolean.Parse(Sage_DesktopApp_TestProject_Properties_Settings.Settings.Get("Log").Value.ValueXml.InnerXml);
                        else
                            _LogEnable = false;
                    }
                    catch
                    {
                        _LogEnable = false;
                    }
                }

                return (Boolean)_LogEnable;
            }
        }

        private static bool? _LogEnable;

        private static ClientSettingsSection Sage_DesktopApp_TestProject_Properties_Settings
        {
            get
            {
                // A missing section or group leaves the field null, so this lookup is repeated on
                // each read.
                if (_Sage_DesktopApp_TestProject_Properties_Settings == null)
                {
                    ConfigurationSectionGroup applicationSettings = AppSettings.Configuration.SectionGroups["applicationSettings"];
                    if (applicationSettings != null)
                        _Sage_DesktopApp_TestProject_Properties_Settings = (applicationSettings as ApplicationSettingsGroup).Sections["CallaBex.RRGenerator.Properties.Settings"] as ClientSettingsSection;
                }

                return _Sage_DesktopApp_TestProject_Properties_Settings;
            }
        }

        private static ClientSettingsSection _Sage_DesktopApp_TestProject_Properties_Settings;

        private static Configuration Configuration
        {
            get
            {
                if (_Configuration == null)
                {
                    // Location is the assembly's full path, so Foo.dll is paired with
                    // Foo.dll.config in the same folder, not with the host executable's config.
                    string dllNameWithExtention = string.Format("{0}.config", Assembly.GetExecutingAssembly().Location);
                    _Configuration = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = dllNameWithExtention }, ConfigurationUserLevel.None);
                }

                return _Configuration;
            }
        }

        private static Configuration _Configuration;

        private static TypeValue RetrieveValueFromAppSettings<TypeValue>(string Key, TypeValue Default)
        {
            try
            {
                var value = AppSettings.Configuration.AppSettings.Settings[Key];
                // A missing or empty key returns Default; otherwise the text goes through
                // Convert.ChangeType, so "5" with TypeValue int gives 5. Conversion errors reach
                // the caller, because the catch rethrows.
                if (value == null)
                    return Default;
                else
                    return string.IsNullOrEmpty(value.Value) ? Default : (TypeValue)Convert.ChangeType(value.Value, typeof(TypeValue));
            }
            catch
            {
                throw;
            }
        }
    }
}
