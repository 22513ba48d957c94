using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces.WsProxy;
using System.Xml;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy
{
    // Written from its interface and from AgenciasViajesWsProxy: the first commit lacks this proxy.
    /// <summary>
    /// Wraps the siiService client of the tax-significant operations behind IOperacionesSegurosWsProxy;
    /// it shares its endpoint key with AgenciasViajesWsProxy and CobrosMetalicosWsProxy.
    /// </summary>
    public class OperacionesSegurosWsProxy : siiService, IOperacionesSegurosWsProxy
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
        public OperacionesSegurosWsProxy()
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
        public string NameEndpointKey => "EndpointSuministroOpTrascendTribu";

        #endregion

        /// <summary>
        /// The argument must be a SuministroLROperacionesSeguros or the cast throws.
        /// </summary>
        public object SuministroLROperacionesSeguros(object suministroLROperacionesSeguros)
        {
            return base.SuministroLROperacionesSeguros((SuministroLROperacionesSeguros)suministroLROperacionesSeguros);
        }

        /// <summary>
        /// The argument must be a BajaLROperacionesSeguros or the cast throws.
        /// </summary>
        public object AnulacionLROperacionesSeguros(object bajaLROperacionesSeguros)
        {
            return base.AnulacionLROperacionesSeguros((BajaLROperacionesSeguros)bajaLROperacionesSeguros);
        }

        /// <summary>
        /// The argument must be a LRConsultaLROperacionesSegurosType or the cast throws.
        /// </summary>
        public object ConsultaLROperacionesSeguros(object consultaLROperacionesSeguros)
        {
            return base.ConsultaLROperacionesSeguros((LRConsultaLROperacionesSegurosType)consultaLROperacionesSeguros);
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
