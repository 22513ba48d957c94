/*
 * SOAP client for the bulk NIF validation service, exposed through IVNifMasivoWsProxy and
 * IsiiService. The IsiiService members forward certificates and the HTTP proxy to the inherited
 * client properties. The untyped VNifV2 casts its argument to the generated request array before
 * calling the generated method. Each outgoing message is written through an XmlWriterHistoricFiles
 * wrapper built from UseHistoric and PathHistoric.
 */
#region Resto de espacios de nombres

using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.VNif.es.gob.agenciatributaria.www.vnifv2;
using CallaBex.SII.Interfaces.WsProxy;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.VNif.WsProxy
{
    public class VNifWsMasivoProxy : VNifV2Service, IVNifMasivoWsProxy, IsiiService
    {
        /// <summary>
        /// Holds only the writer of the most recent message; each GetWriterForMessage call replaces
        /// it.
        /// </summary>
        private XmlWriterHistoricFiles _writer;

        public string PathHistoric { get; set; }

        public bool UseHistoric { get; set; }

        #region Métodos de IsiiService

        X509CertificateCollection IsiiService.ClientCertificates
        {
            get { return ClientCertificates; }
        }

        public string NameEndpointKey
        {
            get { return "EndpointVNifMasivoWsProxy"; }
        }

        IWebProxy IsiiService.Proxy
        {
            get { return Proxy; }
            set { Proxy = value; }
        }

        #endregion

        #region Métodos de IVNifMasivoWsProxy

        /// <summary>
        /// The argument must be a VNifV2EntContribuyente array; any other type throws
        /// InvalidCastException before a request is sent.
        /// </summary>
        public object VNifV2(object vNifV2Ent)
        {
            return base.VNifV2((VNifV2EntContribuyente[])vNifV2Ent);
        }

        #endregion

        /// <summary>
        /// UseHistoric and PathHistoric are read when each message's writer is created, so changing
        /// them only affects later calls.
        /// </summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            _writer = new XmlWriterHistoricFiles(message.Url, base.GetWriterForMessage(message, bufferSize), UseHistoric,
                                                 PathHistoric);
            return _writer;
        }
    }
}
