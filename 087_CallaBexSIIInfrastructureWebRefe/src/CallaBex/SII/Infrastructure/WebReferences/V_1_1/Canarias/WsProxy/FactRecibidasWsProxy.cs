// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/WsProxy/FactRecibidasWsProxy.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Interfaces.WsProxy;
using System.Xml;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
  /// <summary>
  /// Wraps the received-invoices siiService client. Requests arrive as object and are cast to the
  /// generated types.
  /// </summary>
  public class FactRecibidasWsProxy : siiService, IFactRecibidasWsProxy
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
    public FactRecibidasWsProxy()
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
    public string NameEndpointKey => "EndpointSuministroFactRecibidas";

    #endregion

    /// <summary>
    /// Throws InvalidCastException unless the argument is a SuministroLRFacturasRecibidas.
    /// </summary>
    public object SuministroLRFacturasRecibidas(object suministroLRFacturasRecibidas)
    {
      return base.SuministroLRFacturasRecibidas((SuministroLRFacturasRecibidas) suministroLRFacturasRecibidas);
    }

    /// <summary>
    /// The argument must be a BajaLRFacturasRecibidas or the cast throws.
    /// </summary>
    public object AnulacionLRFacturasRecibidas(object bajaLRFacturasRecibidas)
    {
      return base.AnulacionLRFacturasRecibidas((BajaLRFacturasRecibidas) bajaLRFacturasRecibidas);
    }

    /// <summary>
    /// The argument must be an LRConsultaRecibidasType or the cast throws.
    /// </summary>
    public object ConsultaLRFacturasRecibidas(object consultaLRFacturasRecibidas)
    {
      return base.ConsultaLRFacturasRecibidas((LRConsultaRecibidasType) consultaLRFacturasRecibidas);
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
