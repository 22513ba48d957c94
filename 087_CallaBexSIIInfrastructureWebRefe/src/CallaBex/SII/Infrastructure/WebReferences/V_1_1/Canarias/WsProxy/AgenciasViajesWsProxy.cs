// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/WsProxy/AgenciasViajesWsProxy.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces.WsProxy;
using System.Xml;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
    /// <summary>
    /// Wraps the generated siiService client behind IAgenciasViajesWsProxy. Requests arrive as
    /// object so callers don't depend on the generated types.
    /// </summary>
    public class AgenciasViajesWsProxy : siiService, IAgenciasViajesWsProxy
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
        public AgenciasViajesWsProxy()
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
        /// Shares this key with CobrosMetalicosWsProxy, so both resolve to the same configured
        /// endpoint.
        /// </summary>
        public string NameEndpointKey => "EndpointSuministroOpTrascendTribu";

        #endregion

        /// <summary>
        /// Throws InvalidCastException unless the argument is a SuministroLRAgenciasViajes. A null
        /// argument passes the cast as null.
        /// </summary>
        public object SuministroLRAgenciasViajes(object suministroLrAgenciasViajes)
        {
            return base.SuministroLRAgenciasViajes((SuministroLRAgenciasViajes)suministroLrAgenciasViajes);
        }

        /// <summary>
        /// The argument must be a BajaLRAgenciasViajes or the cast throws.
        /// </summary>
        public object AnulacionLRAgenciasViajes(object bajaLrAgenciasViajes)
        {
            return base.AnulacionLRAgenciasViajes((BajaLRAgenciasViajes)bajaLrAgenciasViajes);
        }

        /// <summary>
        /// The argument must be an LRConsultaAgenciasViajesType or the cast throws.
        /// </summary>
        public object ConsultaLRAgenciasViajes(object consultaLrAgenciasViajes)
        {
            return base.ConsultaLRAgenciasViajes((LRConsultaAgenciasViajesType)consultaLrAgenciasViajes);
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
