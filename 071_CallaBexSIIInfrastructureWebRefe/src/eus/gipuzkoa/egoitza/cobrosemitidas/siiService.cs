using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_cobrosemitidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRCobrosEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRCobrosEmitidasType SuministroLRCobrosEmitidas([XmlElement("SuministroLRCobrosEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRCobrosEmitidas suministroLRCobrosEmitidas)
        {
            object[] results = this.Invoke("SuministroLRCobrosEmitidas", new object[] { suministroLRCobrosEmitidas });
            return ((RespuestaLRCobrosEmitidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaCobros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaCobrosType ConsultaLRCobrosEmitidas([XmlElement("ConsultaCobros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] ConsultaCobrosType consultaCobrosType)
        {
            object[] results = this.Invoke("ConsultaLRCobrosEmitidas", new object[] { consultaCobrosType });
            return ((RespuestaConsultaCobrosType)(results[0]));
        }
    }
}
