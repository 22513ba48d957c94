using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_bienesinversion_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBienesInversion", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBienesInversionType SuministroLRBienesInversion([XmlElement("SuministroLRBienesInversion", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRBienesInversion suministroLRBienesInversion)
        {
            object[] results = this.Invoke("SuministroLRBienesInversion", new object[] { suministroLRBienesInversion });
            return ((RespuestaLRBienesInversionType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaBienesInversion", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaBienesInversionType AnulacionLRBienesInversion([XmlElement("BajaLRBienesInversion", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLRBienesInversion bajaLRBienesInversion)
        {
            object[] results = this.Invoke("AnulacionLRBienesInversion", new object[] { bajaLRBienesInversion });
            return ((RespuestaLRBajaBienesInversionType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRBienesInversion", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRBienesInversionType ConsultaLRBienesInversion([XmlElement("ConsultaLRBienesInversion", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaBienesInversionType lRConsultaBienesInversionType)
        {
            object[] results = this.Invoke("ConsultaLRBienesInversion", new object[] { lRConsultaBienesInversionType });
            return ((RespuestaConsultaLRBienesInversionType)(results[0]));
        }
    }
}
