/*
 * Reads settings from the appSettings section of the configuration file that belongs to the
 * executing assembly's own location and exposes them through the IConfig properties. String
 * properties return the raw text, or null when the key is missing. Enum and bool properties fall
 * back to fixed defaults when a value is missing or cannot be read. CreateConfig merges these file
 * values over a fresh Config through ConfigUnionBuilder, so any property the file leaves null
 * keeps Config's own value. It then starts tracing from the merged settings.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Configuration;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Entities;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace CallaBex.Batuz.Tools
{
    [ExcludeFromCodeCoverage]
    public class ConfigFile : IConfig
    {
        /// <summary>
        /// Filled once by the constructor and only read afterwards; GetValue also copes with it
        /// being null.
        /// </summary>
        private readonly KeyValueConfigurationCollection _keys = null;
        private readonly ConfigUnionBuilder _ConfigUnionBuilder = null;
        /// <summary>
        /// Each string setting is read from the file on every get, and the key is matched without
        /// regard to case. Setting any of these properties throws, so values can only come from the
        /// file.
        /// </summary>
        public string TraceAdditionalInfo {
            get { return GetValue("TraceAdditionalInfo"); }
            set { throw new NullReferenceException(); }
        }
        public string TraceConfigFile {
            get { return GetValue("TraceConfigFile"); }
            set { throw new NullReferenceException(); }
        }
        public string TraceFile {
            get { return GetValue("TraceFile"); }
            set { throw new NullReferenceException(); }
        }
        public string TraceHeaderSeparator{
            get { return GetValue("TraceHeaderSeparator"); }
            set { throw new NullReferenceException(); }
        }
        public string TraceMaxArchivedFiles{
            get { return GetValue("TraceMaxArchivedFiles"); }
            set { throw new NullReferenceException(); }
        }
        public string TraceMode{
            get { return GetValue("TraceMode"); }
            set { throw new NullReferenceException(); }
        }
        public string TracePatternDateTime{
            get { return GetValue("TracePatternDateTime"); }
            set { throw new NullReferenceException(); }
        }
        public string TraceRollSizeKB{
            get { return GetValue("TraceRollSizeKB"); }
            set { throw new NullReferenceException(); }
        }        
        public string Certificate{
            get { return GetValue("Certificate"); }
            set { throw new NullReferenceException(); }
        }        
        public string CertificateFileName{
            get { return GetValue("CertificateFileName"); }
            set { throw new NullReferenceException(); }
        }        
        public string CertificatePassword{
            get { return GetValue("CertificatePassword"); }
            set { throw new NullReferenceException(); }
        }        
        public string CertificateThumbprint{
            get { return GetValue("CertificateThumbprint"); }
            set { throw new NullReferenceException(); }
        }        
        public VersionXAd VersionXAd{
            get { 
                // A_1_3 is kept when the key is missing or its text matches no member, because the
                // ArgumentException from GetValueFromDescription is swallowed below.
                var value = VersionXAd.A_1_3;
                try {
                    string _value = GetValue("VersionXAd");
                    if (_value != null)
                        value = GetValueFromDescription<VersionXAd>(_value);
                }
                catch (Exception) {
                    }
                return value;
            }
            set { throw new NullReferenceException(); }
        }        
        public CertificateStore CertificateStore{
            get {
                // Thumbprint is the default, used in the same way as the VersionXAd fallback
                // above.
                var value = CertificateStore.Thumbprint;
                try { 
                    string _value = GetValue("CertificateStore");
                    if (_value != null)
                        value = GetValueFromDescription<CertificateStore>(_value);
                }
                catch (Exception) {
                    }
                return value;
            }
            set { throw new NullReferenceException(); }
        }
        public bool DeleteFiles {
            get
            {
                // The default true applies only when the key is absent; bool.TryParse sets value
                // to false whenever it fails. For example, "True" gives true, "yes" gives false
                // and a missing key gives true.
                bool value = true;
                try {
                    string _value = GetValue("DeleteFiles");
                    if (_value != null)
                        bool.TryParse(_value,out value);
                }
                catch (Exception) {
                }                                
                return value; 
            }
            set { throw new NullReferenceException(); }
        }
        /// <summary>
        /// Neither of these is read from the file: EnvioDiferido starts false and SendFact starts
        /// null, and both are carried into the merged config like any other property.
        /// </summary>
        public bool EnvioDiferido { get; set; }        
        public ISendFact SendFact { get; set; } = null;

        public ConfigFile()
        {            
            // OpenExeConfiguration appends ".config" to the given path, so the settings come from
            // the file named after this assembly, not after the host program.
            var configFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            _keys = configFile.AppSettings.Settings;
            _ConfigUnionBuilder = new ConfigUnionBuilder();
        }
        public IConfig CopyToConfig()
        {
            // The file-backed ConfigFile is the left side, so its non-null values win over the
            // Config defaults on the right.
            return _ConfigUnionBuilder.UnionConfigs(new ConfigFile(),new Config());
        }
        public IConfig CreateConfig()
        {
            IConfig config = null;
            try
            {
                config = CopyToConfig();
                // Tracing is set up whenever TraceFile is non-null, including an empty string,
                // because a length is never below zero. If it fails, that shows only in
                // TraceUtils.MsgError, not in the returned config.
                if (config != null && config.TraceFile != null && config.TraceFile.Length >= 0) TraceUtils.InitializeTraceSource(config);

            }
            catch (Exception)
            {
                throw;
            }

            return config;
        }

        private string GetValue(string keyName)
        {
            // A key counts as present when any stored key equals keyName ignoring case; otherwise,
            // or when there is no collection, null is returned.
            if (_keys != null && _keys.AllKeys.Any(x => x.ToLowerInvariant().Equals(keyName.ToLowerInvariant(),StringComparison.OrdinalIgnoreCase)))            
                return _keys[keyName].Value;            
            else
                return null;
        }

        /// <summary>
        /// Maps text to a member of enum T. A member that has a DescriptionAttribute matches only
        /// on that description, while a member without one matches on its field name. Fields are
        /// searched in the order GetFields returns them.
        /// </summary>
        private T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();
            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field,
                typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            // Reached when no member matches, for example with text that has a typo; the property
            // getters above catch this and keep their defaults.
            throw new ArgumentException("Not found.", "description");
        }
    }
        
}
