using System;
using System.Configuration;
using System.Reflection;
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Interfaces.Entities;

namespace CallaBex.Verifactu.Tools
{
    /// <summary>
    /// The configuration Process loads when the caller gives none: the appSettings of this
    /// assembly's .config file, one key per Config property.
    /// </summary>
    public class ConfigFile
    {
        private readonly KeyValueConfigurationCollection _keys;

        public ConfigFile()
        {
            _keys = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location).AppSettings.Settings;
        }

        public IConfig CreateConfig()
        {
            Config config = new Config();
            foreach (PropertyInfo property in typeof(Config).GetProperties())
            {
                string value = _keys[property.Name]?.Value;
                if (value == null || !property.CanWrite)
                    continue;
                if (property.PropertyType == typeof(string))
                    property.SetValue(config, value);
                else if (property.PropertyType == typeof(bool))
                    property.SetValue(config, Convert.ToBoolean(value));
                else if (property.PropertyType.IsEnum)
                    property.SetValue(config, Enum.Parse(property.PropertyType, value, true));
            }
            if (config.TraceFile != null)
                TraceUtils.InitializeTraceSource(config);
            return config;
        }
    }
}
