using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.WsProxy;

namespace Tests.CallaBexSIIInfrastructureWebReferencesAraba
{
    /// <summary>Settings as a caller hands them in; endpoints are looked up by key.</summary>
    internal class ArabaTestConfig : ISiiConfig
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

    /// <summary>
    /// The travel-agency and investment-goods services as the repositories see them (their
    /// proxies are not part of this plug-in): keeps what it was sent and answers with the reply
    /// it was given.
    /// </summary>
    internal class ArabaServiceDouble : IAgenciasViajesWsProxy, IBienesInversionWsProxy
    {
        public object Sent;
        public object Reply;

        public object SuministroLRAgenciasViajes(object suministroLrAgenciasViajes) { Sent = suministroLrAgenciasViajes; return Reply; }
        public object AnulacionLRAgenciasViajes(object bajaLrAgenciasViajes) { Sent = bajaLrAgenciasViajes; return Reply; }
        public object ConsultaLRAgenciasViajes(object consultaLrAgenciasViajes1) { Sent = consultaLrAgenciasViajes1; return Reply; }
        public object SuministroLRBienesInversion(object suministroLRBienesInversion) { Sent = suministroLRBienesInversion; return Reply; }
        public object AnulacionLRBienesInversion(object bajaLRBienesInversion) { Sent = bajaLRBienesInversion; return Reply; }
        public object ConsultaLRBienesInversion(object consultaLRBienesInversion) { Sent = consultaLRBienesInversion; return Reply; }

        public string PathHistoric { get; set; }
        public bool UseHistoric { get; set; }
        public string NameEndpointKey { get { return "EndpointSuministroBienesInversion"; } }
        public string Url { get; set; }
        public X509CertificateCollection ClientCertificates { get; } = new X509CertificateCollection();
        public IWebProxy Proxy { get; set; }
        public void Dispose() { }
    }
}
