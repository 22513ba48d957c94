using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Interfaces.WsProxy;
using System.Xml;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy
{
    // Written from its interface and from AgenciasViajesWsProxy: the first commit lacks this proxy.
    /// <summary>
    /// Wraps the received-payments siiService client behind IPagosRecibidasWsProxy.
    /// </summary>
    public class PagosRecibidasWsProxy : siiService, IPagosRecibidasWsProxy
    {
        #region private fields

        /// <summary>
        /// Replaced on every outgoing message, so it only refers to the writer of the latest call.
        /// </summary>
        private XmlWriterHistoricFiles _writer;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor por defecto con todos los datos necesarios para la ejecución de los distintos métodos del servicio
        /// </summary>
        public PagosRecibidasWsProxy()
        {

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Path del fichero de log. Solo se generará cuando la propiedad UseHistoric esté a TRUE
        /// </summary>
        public string PathHistoric { get; set; }

        /// <summary>
        /// Indica si se usa o no el modo histórico
        /// </summary>
        public bool UseHistoric { get; set; }

        /// <summary>
        /// Key used to look up this service's endpoint in configuration.
        /// </summary>
        public string NameEndpointKey => "EndpointSuministroPagosRecibidas";

        #endregion

        /// <summary>
        /// The argument must be a SuministroLRPagosRecibidas or the cast throws.
        /// </summary>
        public object SuministroLRPagosRecibidas(object suministroLRPagosRecibidas)
        {
            return base.SuministroLRPagosRecibidas((SuministroLRPagosRecibidas)suministroLRPagosRecibidas);
        }

        /// <summary>
        /// The argument must be a ConsultaPagosType or the cast throws.
        /// </summary>
        public object ConsultaLRPagosRecibidas(object consultaPagos)
        {
            return base.ConsultaLRPagosRecibidas((ConsultaPagosType)consultaPagos);
        }

        /// <summary>
        /// The SOAP client calls this for each request it writes. Wrapping the base writer lets the
        /// message be copied to history files when UseHistoric is true.
        /// </summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            // UseHistoric and PathHistoric are read at the time of each call, so changing them
            // only affects later messages.
            _writer = new XmlWriterHistoricFiles(message.Url, base.GetWriterForMessage(message, bufferSize), UseHistoric,
                PathHistoric);
            return _writer;
        }
        /// <summary>
        /// Exposes the inherited certificates and proxy through IsiiService without adding new
        /// state.
        /// </summary>
        X509CertificateCollection IsiiService.ClientCertificates => ClientCertificates;
        IWebProxy IsiiService.Proxy { get => Proxy; set => Proxy = value; }
    }
}
