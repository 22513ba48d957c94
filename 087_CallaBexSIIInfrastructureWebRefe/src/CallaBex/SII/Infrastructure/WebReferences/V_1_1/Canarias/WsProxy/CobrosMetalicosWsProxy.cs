// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/WsProxy/CobrosMetalicosWsProxy.cs, with this web reference's namespaces.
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
  /// Wraps the cash-collections operations of the optrascendtribu siiService client.
  /// </summary>
  public class CobrosMetalicosWsProxy : siiService, ICobrosMetalicosWsProxy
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
    public CobrosMetalicosWsProxy()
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
    /// Same key as AgenciasViajesWsProxy, so both use one configured endpoint.
    /// </summary>
    public string NameEndpointKey => "EndpointSuministroOpTrascendTribu";

    #endregion

    /// <summary>
    /// Throws InvalidCastException unless the argument is a SuministroLRCobrosMetalico.
    /// </summary>
    public object SuministroLRCobrosMetalico(object suministroLRCobrosMetalico)
    {
      return base.SuministroLRCobrosMetalico((SuministroLRCobrosMetalico)suministroLRCobrosMetalico);
    }

    /// <summary>
    /// The argument must be a BajaLRCobrosMetalico or the cast throws.
    /// </summary>
    public object AnulacionLRCobrosMetalico(object bajaLRCobrosMetalico)
    {
      return base.AnulacionLRCobrosMetalico((BajaLRCobrosMetalico) bajaLRCobrosMetalico);
    }

    /// <summary>
    /// The argument must be an LRConsultaCobrosMetalicoType or the cast throws.
    /// </summary>
    public object ConsultaLRCobrosMetalico(object consultaLRCobrosMetalico)
    {
      return base.ConsultaLRCobrosMetalico((LRConsultaCobrosMetalicoType) consultaLRCobrosMetalico);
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
