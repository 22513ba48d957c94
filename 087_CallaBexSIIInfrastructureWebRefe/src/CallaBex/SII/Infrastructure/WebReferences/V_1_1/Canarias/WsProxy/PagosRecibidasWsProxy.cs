// Written from its callers (the locator looks it up by name; PagosRecibidasRepository calls it),
// modelled on CobrosEmitidasWsProxy beside it.
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas;
using CallaBex.SII.Interfaces.WsProxy;
using System.Xml;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
  /// <summary>
  /// Wraps the received-payments siiService client. This service exposes only submission and
  /// query, with no cancellation.
  /// </summary>
  public class PagosRecibidasWsProxy : siiService, IPagosRecibidasWsProxy
  {
    #region private fields

    /// <summary>
    /// Overwritten on each outgoing message.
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
    /// Throws InvalidCastException unless the argument is a SuministroLRPagosRecibidas.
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
      return base.ConsultaLRPagosRecibidas((ConsultaPagosType) consultaPagos);
    }

    /// <summary>
    /// Called per request. History is written only when UseHistoric is true, with the settings
    /// current at this call.
    /// </summary>
    protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
    {
      _writer = new XmlWriterHistoricFiles(message.Url, base.GetWriterForMessage(message, bufferSize), UseHistoric,
        PathHistoric);
      return _writer;
    }
    /// <summary>
    /// Routes the IsiiService members to the inherited certificates and proxy.
    /// </summary>
    X509CertificateCollection IsiiService.ClientCertificates => ClientCertificates;
    IWebProxy IsiiService.Proxy { get => Proxy; set => Proxy = value; }
  }
}
