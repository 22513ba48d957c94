// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/WsProxy/FactEmitidasWsProxy.cs, with this web reference's namespaces.
using System.Xml;
using System.Web.Services.Protocols;
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;
using CallaBex.SII.Interfaces.WsProxy;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
  /// <summary>
  /// Wraps the issued-invoices siiService client. It is the only proxy here that exposes the
  /// written XML.
  /// </summary>
  public class FactEmitidasWsProxy : siiService, IFactEmitidasWsProxy
  {
    #region private fields

    /// <summary>
    /// Replaced for every message, so Xml reflects only the latest request.
    /// </summary>
    private XmlWriterHistoricFiles _writer;

    #endregion

    #region Constructors
    /// <summary>
    /// Constructor por defecto con todos los datos necesarios para la ejecución de los distintos métodos del servicio
    /// </summary>
    public FactEmitidasWsProxy()
    {

    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Null until the first request has been written. Afterwards it holds whatever the latest
    /// writer reports.
    /// </summary>
    public string Xml => _writer?.Xml;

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
    public string NameEndpointKey => "EndpointSuministroFactEmitidas";

    #endregion

    /// <summary>
    /// Throws InvalidCastException unless the argument is a SuministroLRFacturasEmitidas.
    /// </summary>
    public object SuministroLRFacturasEmitidas(object suministroLRFacturasEmitidas)
    {
      return base.SuministroLRFacturasEmitidas((SuministroLRFacturasEmitidas) suministroLRFacturasEmitidas);
    }

    /// <summary>
    /// The argument must be a BajaLRFacturasEmitidas or the cast throws.
    /// </summary>
    public object AnulacionLRFacturasEmitidas(object bajaLRFacturasEmitidas)
    {
      return base.AnulacionLRFacturasEmitidas((BajaLRFacturasEmitidas) bajaLRFacturasEmitidas);
    }

    /// <summary>
    /// The argument must be an LRConsultaEmitidasType or the cast throws.
    /// </summary>
    public object ConsultaLRFacturasEmitidas(object consultaLRFacturasEmitidas)
    {
      return base.ConsultaLRFacturasEmitidas((LRConsultaEmitidasType) consultaLRFacturasEmitidas);
    }

    /// <summary>
    /// Keeps the new writer in _writer so Xml can read it after the call.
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
