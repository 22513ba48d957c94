using System.Reflection;
using CallaBex.SII.Interfaces;
using Sage.Trace;

namespace CallaBex.SII.Infrastructure.Configuration
{
    /// <summary>
    /// The SII settings read from the configuration file of this library (CallaBex.SII.dll.config,
    /// beside it): each setting is the appSettings key named as the property. A key or file that
    /// is missing leaves the setting null.
    /// </summary>
    public class SiiConfigFile : ISiiConfig
    {
        public SiiConfigFile()
        {
            var file = new ConfigManager(typeof(SiiConfigFile).Assembly.Location + ".config");
            foreach (PropertyInfo property in typeof(ISiiConfig).GetProperties())
                property.SetValue(this, (string) file.GetKey(property.Name, null), null);
        }

        /// <summary>
        /// A copy of these settings that the caller may change without touching this one.
        /// </summary>
        public ISiiConfig CopyToSiiConfig()
        {
            return (ISiiConfig) MemberwiseClone();
        }

        /// <summary>
        /// The endpoint held by the property of that name (as the web service proxies name it in
        /// NameEndpointKey), or null.
        /// </summary>
        public string SelectEndpoint(string nameEndPoint)
        {
            PropertyInfo property = typeof(ISiiConfig).GetProperty(nameEndPoint);
            return property != null ? (string) property.GetValue(this, null) : null;
        }

        public string EndpointSuministroFactEmitidas { get; set; }
        public string EndpointSuministroFactRecibidas { get; set; }
        public string EndpointSuministroCobrosEmitidas { get; set; }
        public string UseProxy { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyPort { get; set; }
        public string ProxyDefaultCredentials { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        public string TraceAdditionalInfo { get; set; }
        public string TraceConfigFile { get; set; }
        public string TraceFile { get; set; }
        public string TraceHeaderSeparator { get; set; }
        public string TraceMaxArchivedFiles { get; set; }
        public string TraceMode { get; set; }
        public string TracePatternDateTime { get; set; }
        public string TraceRollSizeKB { get; set; }
        public string UseHistoric { get; set; }
        public string PathHistoric { get; set; }
        public string EndpointSuministroPagosRecibidas { get; set; }
        public string EndpointSuministroOpIntracomunitarias { get; set; }
        public string EndpointVNifWsProxy { get; set; }
        public string EndpointVNifMasivoWsProxy { get; set; }
        public string EndpointSuministroOpTrascendTribu { get; set; }
        public string EndpointSuministroBienesInversion { get; set; }
        public string EndpointInmueblesAdicionales { get; set; }
        public string IDVersionSii { get; set; }
        public string FindCertificationOnlyValid { get; set; }
    }
}
