// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/factemitidas/siiService.cs, with this web reference's namespaces; each message parameter names its element.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_factemitidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRFacturasEmitidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRFEmitidasType SuministroLRFacturasEmitidas([XmlElement("SuministroLRFacturasEmitidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] SuministroLRFacturasEmitidas suministroLRFacturasEmitidas)
        {
            object[] results = this.Invoke("SuministroLRFacturasEmitidas", new object[] { suministroLRFacturasEmitidas });
            return ((RespuestaLRFEmitidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaFacturasEmitidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRBajaFEmitidasType AnulacionLRFacturasEmitidas([XmlElement("BajaLRFacturasEmitidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] BajaLRFacturasEmitidas bajaLRFacturasEmitidas)
        {
            object[] results = this.Invoke("AnulacionLRFacturasEmitidas", new object[] { bajaLRFacturasEmitidas });
            return ((RespuestaLRBajaFEmitidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRFacturasEmitidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRFacturasEmitidasType ConsultaLRFacturasEmitidas([XmlElement("ConsultaLREmitidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")] LRConsultaEmitidasType lRConsultaEmitidasType)
        {
            object[] results = this.Invoke("ConsultaLRFacturasEmitidas", new object[] { lRConsultaEmitidasType });
            return ((RespuestaConsultaLRFacturasEmitidasType)(results[0]));
        }
    }
}
