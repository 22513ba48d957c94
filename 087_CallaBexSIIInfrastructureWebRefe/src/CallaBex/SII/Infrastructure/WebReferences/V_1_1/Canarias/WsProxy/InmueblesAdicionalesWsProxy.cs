// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/WsProxy/InmueblesAdicionalesWsProxy.cs, with this web reference's namespaces.
using System.Web.Services.Protocols;
using System.Xml;
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;
using CallaBex.SII.Interfaces.V_1_1.WsProxy;
using CallaBex.SII.Interfaces.WsProxy;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
  /// <summary>
  /// Wraps the additional-property siiService client. It offers submission and query only, and
  /// implements the V_1_1 interface.
  /// </summary>
  public class InmueblesAdicionalesWsProxy : siiService, IInmueblesAdicionalesWsProxy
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
    public InmueblesAdicionalesWsProxy()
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
    public string NameEndpointKey => "EndpointInmueblesAdicionales";

    #endregion

    /// <summary>
    /// Throws InvalidCastException unless the argument is a SuministroLRInmueblesAdicionales.
    /// </summary>
    public object SuministroLRInmueblesAdicionales(object suministroLRInmueblesAdicionales)
    {
      return base.SuministroLRInmueblesAdicionales((SuministroLRInmueblesAdicionales) suministroLRInmueblesAdicionales);
    }

    /// <summary>
    /// The argument must be a ConsultaInmueblesAdicionalesType or the cast throws.
    /// </summary>
    public object ConsultaLRInmueblesAdicionales(object consultaInmueblesAdicionales)
    {
      return base.ConsultaLRInmueblesAdicionales((ConsultaInmueblesAdicionalesType) consultaInmueblesAdicionales);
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
