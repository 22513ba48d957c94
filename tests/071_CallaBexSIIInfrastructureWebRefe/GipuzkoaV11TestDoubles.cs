using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.V_1_1.WsProxy;
using CallaBex.SII.Interfaces.WsProxy;

namespace Tests.CallaBexSIIInfrastructureWebReferencesGipuzkoa11
{
    /// <summary>Settings as a caller hands them in; endpoints are looked up by key.</summary>
    internal class GipuzkoaV11TestConfig : ISiiConfig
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
    /// The provincial tax office's services as the repositories see them: keeps what it was sent
    /// and answers with the reply it was given.
    /// </summary>
    internal class GipuzkoaV11ServiceDouble : IFactEmitidasWsProxy, IFactRecibidasWsProxy, ICobrosMetalicosWsProxy, ICobrosEmitidasWsProxy,
        IIntracomunitariasWsProxy, IInmueblesAdicionalesWsProxy
    {
        public object Sent;
        public object Reply;

        private object Answer(object request) { Sent = request; return Reply; }

        public object SuministroLRFacturasEmitidas(object r) { return Answer(r); }
        public object AnulacionLRFacturasEmitidas(object r) { return Answer(r); }
        public object ConsultaLRFacturasEmitidas(object r) { return Answer(r); }
        public object SuministroLRFacturasRecibidas(object r) { return Answer(r); }
        public object AnulacionLRFacturasRecibidas(object r) { return Answer(r); }
        public object ConsultaLRFacturasRecibidas(object r) { return Answer(r); }
        public object SuministroLRCobrosMetalico(object r) { return Answer(r); }
        public object AnulacionLRCobrosMetalico(object r) { return Answer(r); }
        public object ConsultaLRCobrosMetalico(object r) { return Answer(r); }
        public object SuministroLRCobrosEmitidas(object r) { return Answer(r); }
        public object ConsultaLRCobrosEmitidas(object r) { return Answer(r); }
        public object SuministroLRDetOperacionIntracomunitaria(object r) { return Answer(r); }
        public object AnulacionLRDetOperacionIntracomunitaria(object r) { return Answer(r); }
        public object ConsultaLRDetOperacionIntracomunitaria(object r) { return Answer(r); }
        public object SuministroLRInmueblesAdicionales(object r) { return Answer(r); }
        public object ConsultaLRInmueblesAdicionales(object r) { return Answer(r); }

        public string PathHistoric { get; set; }
        public bool UseHistoric { get; set; }
        public string NameEndpointKey { get { return "EndpointSuministroFactEmitidas"; } }
        public string Url { get; set; }
        public X509CertificateCollection ClientCertificates { get; } = new X509CertificateCollection();
        public IWebProxy Proxy { get; set; }
        public void Dispose() { }
    }

    internal static class GipuzkoaV11Test
    {
        /// <summary>
        /// A client certificate of these tests' own, so that no other test class that puts its
        /// certificate in the store and takes it out again meets this one.
        /// </summary>
        private static string PfxPath([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "gipuzkoa-v11-test-client.pfx");
        }

        /// <summary>
        /// Builds a repository as the locator does. The client certificate is looked up by
        /// thumbprint in the user's store, where the test puts its own one for the set-up.
        /// </summary>
        public static T Repository<T>(Func<string, ISiiConfig, T> create, GipuzkoaV11TestConfig config = null)
        {
            config = config ?? new GipuzkoaV11TestConfig();
            config.FindCertificationOnlyValid = "false";
            var certificate = new X509Certificate2(PfxPath(), "test", X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                return create(certificate.Thumbprint, config);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }
    }
}
