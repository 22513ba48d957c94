using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_pagosrecibidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRPagosRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRPagosRecibidasType SuministroLRPagosRecibidas([XmlElement("SuministroLRPagosRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRPagosRecibidas suministroLRPagosRecibidas)
        {
            object[] results = this.Invoke("SuministroLRPagosRecibidas", new object[] { suministroLRPagosRecibidas });
            return ((RespuestaLRPagosRecibidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaPagos", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaPagosType ConsultaLRPagosRecibidas([XmlElement("ConsultaPagos", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] ConsultaPagosType consultaPagosType)
        {
            object[] results = this.Invoke("ConsultaLRPagosRecibidas", new object[] { consultaPagosType });
            return ((RespuestaConsultaPagosType)(results[0]));
        }
    }
}
