// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/factrecibidas/siiService.cs, with this web reference's namespaces; each message parameter names its element.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_factrecibidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRFacturasRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRFRecibidasType SuministroLRFacturasRecibidas([XmlElement("SuministroLRFacturasRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] SuministroLRFacturasRecibidas suministroLRFacturasRecibidas)
        {
            object[] results = this.Invoke("SuministroLRFacturasRecibidas", new object[] { suministroLRFacturasRecibidas });
            return ((RespuestaLRFRecibidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaFacturasRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRBajaFRecibidasType AnulacionLRFacturasRecibidas([XmlElement("BajaLRFacturasRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] BajaLRFacturasRecibidas bajaLRFacturasRecibidas)
        {
            object[] results = this.Invoke("AnulacionLRFacturasRecibidas", new object[] { bajaLRFacturasRecibidas });
            return ((RespuestaLRBajaFRecibidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRFacturasRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRFacturasRecibidasType ConsultaLRFacturasRecibidas([XmlElement("ConsultaLRRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")] LRConsultaRecibidasType lRConsultaRecibidasType)
        {
            object[] results = this.Invoke("ConsultaLRFacturasRecibidas", new object[] { lRConsultaRecibidasType });
            return ((RespuestaConsultaLRFacturasRecibidasType)(results[0]));
        }
    }
}
