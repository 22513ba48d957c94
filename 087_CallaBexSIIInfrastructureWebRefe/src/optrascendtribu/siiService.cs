// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/eus/gipuzkoa/egoitza/optrascendtribu/siiService.cs, with this web reference's namespaces; each message parameter names its element.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_optrascendtribu_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRCobrosMetalico", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRIMetalicoType SuministroLRCobrosMetalico([XmlElement("SuministroLRCobrosMetalico", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] SuministroLRCobrosMetalico suministroLRCobrosMetalico)
        {
            object[] results = this.Invoke("SuministroLRCobrosMetalico", new object[] { suministroLRCobrosMetalico });
            return ((RespuestaLRIMetalicoType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaCobrosMetalico", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRBajaIMetalicoType AnulacionLRCobrosMetalico([XmlElement("BajaLRCobrosMetalico", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] BajaLRCobrosMetalico bajaLRCobrosMetalico)
        {
            object[] results = this.Invoke("AnulacionLRCobrosMetalico", new object[] { bajaLRCobrosMetalico });
            return ((RespuestaLRBajaIMetalicoType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRCobrosMetalico", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRCobrosMetalicoType ConsultaLRCobrosMetalico([XmlElement("ConsultaLRCobrosMetalico", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")] LRConsultaCobrosMetalicoType lRConsultaCobrosMetalicoType)
        {
            object[] results = this.Invoke("ConsultaLRCobrosMetalico", new object[] { lRConsultaCobrosMetalicoType });
            return ((RespuestaConsultaLRCobrosMetalicoType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRAgenciasViajes", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRAgenciasViajesType SuministroLRAgenciasViajes([XmlElement("SuministroLRAgenciasViajes", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] SuministroLRAgenciasViajes suministroLRAgenciasViajes)
        {
            object[] results = this.Invoke("SuministroLRAgenciasViajes", new object[] { suministroLRAgenciasViajes });
            return ((RespuestaLRAgenciasViajesType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaAgenciasViajes", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRBajaAgenciasViajesType AnulacionLRAgenciasViajes([XmlElement("BajaLRAgenciasViajes", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] BajaLRAgenciasViajes bajaLRAgenciasViajes)
        {
            object[] results = this.Invoke("AnulacionLRAgenciasViajes", new object[] { bajaLRAgenciasViajes });
            return ((RespuestaLRBajaAgenciasViajesType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRAgenciasViajes", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRAgenciasViajesType ConsultaLRAgenciasViajes([XmlElement("ConsultaLRAgenciasViajes", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")] LRConsultaAgenciasViajesType lRConsultaAgenciasViajesType)
        {
            object[] results = this.Invoke("ConsultaLRAgenciasViajes", new object[] { lRConsultaAgenciasViajesType });
            return ((RespuestaConsultaLRAgenciasViajesType)(results[0]));
        }
    }
}
