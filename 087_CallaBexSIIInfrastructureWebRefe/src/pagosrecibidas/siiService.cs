// The SOAP client of this web reference, written from its proxy (PagosRecibidasWsProxy) and the
// issued-collections client beside it: the operations the proxy calls; the address comes from
// the settings unless the repository sets one.
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas
{
    [GeneratedCode("System.Web.Services", "4.7.2612.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "siiBinding", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class siiService : SoapHttpClientProtocol
    {
        public siiService()
        {
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_pagosrecibidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRPagosRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaSuministro.xsd")]
        public RespuestaLRPagosRecibidasType SuministroLRPagosRecibidas([XmlElement("SuministroLRPagosRecibidas", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/SuministroLR.xsd")] SuministroLRPagosRecibidas suministroLRPagosRecibidas)
        {
            object[] results = this.Invoke("SuministroLRPagosRecibidas", new object[] { suministroLRPagosRecibidas });
            return ((RespuestaLRPagosRecibidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaPagos", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaPagosType ConsultaLRPagosRecibidas([XmlElement("ConsultaPagos", Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/ConsultaLR.xsd")] ConsultaPagosType consultaPagosType)
        {
            object[] results = this.Invoke("ConsultaLRPagosRecibidas", new object[] { consultaPagosType });
            return ((RespuestaConsultaPagosType)(results[0]));
        }
    }
}
