/*
 * Reads the program's settings from the appSettings section of the executing assembly's
 * configuration file and exposes them through IConfig. Plain settings come back as raw strings, or
 * null when the key is absent. Enum settings are matched against each member's Description
 * attribute or name. Enum settings and the boolean fall back to a fixed default when the key is
 * missing or unreadable. Every setter throws, so this object is only a source of values.
 * CreateConfig merges these values over a fresh Config through ConfigUnionBuilder, where a value
 * found in the file wins, and then starts tracing from the merged result.
 */
using CallaBex.TicketBAI.Entities;
using CallaBex.TicketBAI.Interfaces.Entities;
using System;
using System.Linq;
using System.Configuration;
using System.Reflection;

namespace CallaBex.TicketBAI.Tools
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class ConfigFile : IConfig
    {
        #region Private Fields

        /// <summary>
        /// Loaded once in the constructor and read by every getter through GetValue.
        /// </summary>
        private readonly KeyValueConfigurationCollection _keys;
        /// <summary>
        /// Used by CopyToConfig to merge file values with a Config instance.
        /// </summary>
        private readonly ConfigUnionBuilder _ConfigUnionBuilder;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Each string setting returns the raw text of the key with the same name, or null when
        /// that key is absent; nothing is trimmed or validated.
        /// </summary>
        public string TraceAdditionalInfo
        {
            get { return GetValue("TraceAdditionalInfo"); }
            // Setting any property throws NullReferenceException, so values can only change by
            // editing the file.
            set { throw new System.NullReferenceException(); }
        }

        public string TraceConfigFile
        {
            get { return GetValue("TraceConfigFile"); }
            set { throw new System.NullReferenceException(); }
        }

        public string TraceFile
        {
            get { return GetValue("TraceFile"); }
            set { throw new System.NullReferenceException(); }
        }

        public string TraceHeaderSeparator
        {
            get { return GetValue("TraceHeaderSeparator"); }
            set { throw new System.NullReferenceException(); }
        }

        public string TraceMaxArchivedFiles
        {
            get { return GetValue("TraceMaxArchivedFiles"); }
            set { throw new System.NullReferenceException(); }
        }

        public string TraceMode
        {
            get { return GetValue("TraceMode"); }
            set { throw new System.NullReferenceException(); }
        }

        public string TracePatternDateTime
        {
            get { return GetValue("TracePatternDateTime"); }
            set { throw new System.NullReferenceException(); }
        }

        public string TraceRollSizeKB
        {
            get { return GetValue("TraceRollSizeKB"); }
            set { throw new System.NullReferenceException(); }
        }

        public string Certificate
        {
            get { return GetValue("Certificate"); }
            set { throw new System.NullReferenceException(); }
        }

        public string CertificateFileName
        {
            get { return GetValue("CertificateFileName"); }
            set { throw new System.NullReferenceException(); }
        }

        public string CertificatePassword
        {
            get { return GetValue("CertificatePassword"); }
            set { throw new System.NullReferenceException(); }
        }

        public string CertificateThumbprint
        {
            get { return GetValue("CertificateThumbprint"); }
            set { throw new System.NullReferenceException(); }
        }

        public VersionXAd VersionXAd
        {
            get
            {
                // Default used when the key is absent or its text matches no member. For example,
                // a value of "x" makes GetValueFromDescription throw ArgumentException, the empty
                // catch swallows it, and v1_3 is returned.
                VersionXAd result = VersionXAd.v1_3;
                try
                {
                    string value = GetValue("VersionXAd");
                    if (value != null)
                        result = GetValueFromDescription<VersionXAd>(value);
                }
                catch (Exception) { }

                return result;
            }

            set { throw new System.NullReferenceException(); }
        }

        public CertificateStore CertificateStore
        {
            get
            {
                // Same fallback scheme as VersionXAd, with CurrentUser as the default store.
                CertificateStore result = CertificateStore.CurrentUser;
                try
                {
                    string value = GetValue("CertificateStore");
                    if (value != null)
                        result = GetValueFromDescription<CertificateStore>(value);
                }
                catch (Exception) { }

                return result;
            }

            set { throw new System.NullReferenceException(); }
        }

        public SignatureAlgorithm SignatureAlgorithm
        {
            get
            {
                // Same fallback scheme, defaulting to ECDSAwithSHA512.
                SignatureAlgorithm result = SignatureAlgorithm.ECDSAwithSHA512;
                try{
                    string value = GetValue("SignatureAlgorithm");
                    if (value != null)
                        result = GetValueFromDescription<SignatureAlgorithm>(value);
                }
                catch (Exception) { }

                return result;
            }

            set { throw new System.NullReferenceException(); }
        }

        public string SigPolicyId_Identifier
        {
            get { return GetValue("SigPolicyId_Identifier"); }
            set { throw new System.NullReferenceException(); }
        }

        public string SigPolicyId_Description
        {
            get { return GetValue("SigPolicyId_Description"); }
            set { throw new System.NullReferenceException(); }
        }

        public string SigPolicyHash_DigestValue
        {
            get { return GetValue("SigPolicyHash_DigestValue"); }
            set { throw new System.NullReferenceException(); }
        }

        public bool DeleteFiles
        {
            get
            {
                // A missing key keeps true. A present key that bool.TryParse rejects sets the
                // result to false, because TryParse writes false on failure: "yes" gives false,
                // while "true" or "True" gives true.
                bool result = true;
                try
                {
                    string value = GetValue("DeleteFiles");
                    if (value != null)
                        bool.TryParse(value, out result);
                }
                catch (Exception) { }

                return result;
            }

            set { throw new System.NullReferenceException(); }
        }

        public bool EnvioDiferido { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public ISendFact SendFact { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string UrlQR { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        #endregion Public Properties

        #region Constructor

        public ConfigFile()
        {
            // Opens the .config file belonging to the file location of the assembly that contains
            // this code, so a library reads its own configuration file rather than the host
            // application's.
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            _keys = config.AppSettings.Settings;
            _ConfigUnionBuilder = new ConfigUnionBuilder();
        }

        #endregion Constructor

        #region Public Methods

        public IConfig CopyToConfig()
        {
            // Builds a fresh ConfigFile instead of using this instance and passes it as the left
            // argument. UnionConfigs treats the left argument as the source, whose non-null values
            // win over the Config instance.
            IConfig _ConfigFile = new ConfigFile();
            IConfig _ConfigHost = new Config();

            return _ConfigUnionBuilder.UnionConfigs(_ConfigFile, _ConfigHost);
        }

        public IConfig CreateConfig()
        {
            IConfig _config = null;
            try
            {
                _config = CopyToConfig();

                // Tracing is initialized only when the merged configuration has a non-null
                // TraceFile. Exceptions from merging or from tracing setup reach the caller
                // unchanged.
                if ((_config != null) && _config.TraceFile != null && _config.TraceFile.Length >= 0)
                {
                    TraceUtils.InitializeTraceSource(_config);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return _config;
        }

        /// <summary>
        /// getDateTime
        /// </summary>
        /// <param name="zoneHora">zone horario de al que queremos la hora</param>
        /// <returns></returns>
        public string getDateTime(ZonaHoraria zoneHora = ZonaHoraria.Europe_Madrid)
        {
            throw new NotImplementedException();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Checks that a key with this name exists, ignoring case, and then reads the value by the
        /// given name. Returns null when the collection is missing or no key matches.
        /// </summary>
        private string GetValue(string keyName)
        {
            if (_keys != null && _keys.AllKeys.Any(x => x.ToLowerInvariant().Equals(keyName.ToLowerInvariant(), StringComparison.OrdinalIgnoreCase)))
                return _keys[keyName].Value;
            return null;
        }

        /// <summary>
        /// Maps configured text to a member of enum T. A member with a Description attribute is
        /// matched only on that description, and other members only on their field name, both
        /// case-sensitively; the first match wins. A non-enum T throws InvalidOperationException
        /// and a missing match throws ArgumentException, which the property getters catch to keep
        /// their defaults.
        /// </summary>
        private T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum)
                throw new InvalidOperationException();

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) is System.ComponentModel.DescriptionAttribute attribute)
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

            throw new ArgumentException("Not found.", "description");
        }

        #endregion Private Methods
    }
}
