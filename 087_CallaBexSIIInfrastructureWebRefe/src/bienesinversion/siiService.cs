// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/bienesinversion/siiService.cs, with this web reference's namespaces; each message parameter names its element.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion
{
    // The SOAP client of this web reference, in the form the web-reference generator gives it, with
    // the operations the proxies call; the address comes from the settings unless the repository
    // sets one.
    [GeneratedCode("System.Web.Services", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "siiBinding", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class siiService : SoapHttpClientProtocol
    {
        public siiService()
        {
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_bienesinversion_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBienesInversion", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRBienesInversionType SuministroLRBienesInversion([XmlElement("SuministroLRBienesInversion", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] SuministroLRBienesInversion suministroLRBienesInversion)
        {
            object[] results = this.Invoke("SuministroLRBienesInversion", new object[] { suministroLRBienesInversion });
            return ((RespuestaLRBienesInversionType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaBienesInversion", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRBajaBienesInversionType AnulacionLRBienesInversion([XmlElement("BajaLRBienesInversion", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] BajaLRBienesInversion bajaLRBienesInversion)
        {
            object[] results = this.Invoke("AnulacionLRBienesInversion", new object[] { bajaLRBienesInversion });
            return ((RespuestaLRBajaBienesInversionType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRBienesInversion", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRBienesInversionType ConsultaLRBienesInversion([XmlElement("ConsultaLRBienesInversion", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")] LRConsultaBienesInversionType lRConsultaBienesInversionType)
        {
            object[] results = this.Invoke("ConsultaLRBienesInversion", new object[] { lRConsultaBienesInversionType });
            return ((RespuestaConsultaLRBienesInversionType)(results[0]));
        }
    }
}
