using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias
{
    // The SOAP client of this web reference, in the form the web-reference generator gives it, with
    // the operations the proxies call; the address comes from the settings unless the repository
    // sets one.
    [GeneratedCode("System.Web.Services", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "siiBinding", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroInformacion.xsd")]
    public partial class siiService : SoapHttpClientProtocol
    {
        public siiService()
        {
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_opintracomunitarias_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRDetOperacionIntracomunitaria", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLROComunitariasType SuministroLRDetOperacionIntracomunitaria([XmlElement("SuministroLRDetOperacionIntracomunitaria", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRDetOperacionIntracomunitaria suministroLRDetOperacionIntracomunitaria)
        {
            object[] results = this.Invoke("SuministroLRDetOperacionIntracomunitaria", new object[] { suministroLRDetOperacionIntracomunitaria });
            return ((RespuestaLROComunitariasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaDetOperacionIntracomunitaria", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaOComunitariasType AnulacionLRDetOperacionIntracomunitaria([XmlElement("BajaLRDetOperacionIntracomunitaria", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLRDetOperacionIntracomunitaria bajaLRDetOperacionIntracomunitaria)
        {
            object[] results = this.Invoke("AnulacionLRDetOperacionIntracomunitaria", new object[] { bajaLRDetOperacionIntracomunitaria });
            return ((RespuestaLRBajaOComunitariasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRDetOperIntracomunitarias", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRDetOperIntracomunitariasType ConsultaLRDetOperacionIntracomunitaria([XmlElement("ConsultaLRDetOperIntracomunitarias", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaDetOperIntracomunitariasType lRConsultaDetOperIntracomunitariasType)
        {
            object[] results = this.Invoke("ConsultaLRDetOperacionIntracomunitaria", new object[] { lRConsultaDetOperIntracomunitariasType });
            return ((RespuestaConsultaLRDetOperIntracomunitariasType)(results[0]));
        }
    }
}
