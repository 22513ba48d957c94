// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/WsProxy/BienesInversionWsProxy.cs, with this web reference's namespaces.
using System.Web.Services.Protocols;
using System.Xml;
using CallaBex.SII.Domain.Services;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
using CallaBex.SII.Interfaces.WsProxy;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
  /// <summary>
  /// Wraps the investment-goods siiService client. Requests arrive as object and are cast to the
  /// generated types.
  /// </summary>
  public class BienesInversionWsProxy : siiService, IBienesInversionWsProxy
  {
    #region private fields

    /// <summary>
    /// Overwritten on each outgoing message, so it holds only the most recent writer.
    /// </summary>
    private XmlWriterHistoricFiles _writer;

    #endregion

    #region Constructors
    /// <summary>
    /// Constructor por defecto con todos los datos necesarios para la ejecución de los distintos métodos del servicio
    /// </summary>
    public BienesInversionWsProxy()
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
    public string NameEndpointKey => "EndpointSuministroBienesInversion";

    #endregion

    /// <summary>
    /// Throws InvalidCastException unless the argument is a SuministroLRBienesInversion.
    /// </summary>
    public object SuministroLRBienesInversion(object suministroLRBienesInversion)
    {
      return base.SuministroLRBienesInversion((SuministroLRBienesInversion) suministroLRBienesInversion);
    }

    /// <summary>
    /// The argument must be a BajaLRBienesInversion or the cast throws.
    /// </summary>
    public object AnulacionLRBienesInversion(object bajaLRBienesInversion)
    {
      return base.AnulacionLRBienesInversion((BajaLRBienesInversion) bajaLRBienesInversion);
    }

    /// <summary>
    /// The argument must be an LRConsultaBienesInversionType or the cast throws.
    /// </summary>
    public object ConsultaLRBienesInversion(object consultaLRBienesInversion)
    {
      return base.ConsultaLRBienesInversion((LRConsultaBienesInversionType) consultaLRBienesInversion);
    }

    /// <summary>
    /// Called per request. The wrapper copies the message to history files only when UseHistoric is
    /// true, using PathHistoric as read now.
    /// </summary>
    protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
    {
      _writer = new XmlWriterHistoricFiles(message.Url, base.GetWriterForMessage(message, bufferSize), UseHistoric,
        PathHistoric);
      return _writer;
    }
    /// <summary>
    /// Routes the IsiiService members to the certificates and proxy inherited from the generated
    /// client.
    /// </summary>
    X509CertificateCollection IsiiService.ClientCertificates => ClientCertificates;
    IWebProxy IsiiService.Proxy { get => Proxy; set => Proxy = value; }
  }
}
