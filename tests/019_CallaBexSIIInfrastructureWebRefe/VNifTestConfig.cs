using System.Collections.Generic;
using CallaBex.SII.Interfaces;

namespace Tests.CallaBexSIIInfrastructureWebReferencesVNif
{
    /// <summary>Settings as a caller hands them in; endpoints are looked up by key.</summary>
    internal class VNifTestConfig : ISiiConfig
    {
        public readonly Dictionary<string, string> Endpoints = new Dictionary<string, string>();

        public string SelectEndpoint(string nameEndPoint)
        {
            string url;
            return Endpoints.TryGetValue(nameEndPoint, out url) ? url : null;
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
