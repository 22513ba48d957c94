using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factemitidas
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_factemitidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRFEmitidasType SuministroLRFacturasEmitidas([XmlElement("SuministroLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRFacturasEmitidas suministroLRFacturasEmitidas)
        {
            object[] results = this.Invoke("SuministroLRFacturasEmitidas", new object[] { suministroLRFacturasEmitidas });
            return ((RespuestaLRFEmitidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaFEmitidasType AnulacionLRFacturasEmitidas([XmlElement("BajaLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLRFacturasEmitidas bajaLRFacturasEmitidas)
        {
            object[] results = this.Invoke("AnulacionLRFacturasEmitidas", new object[] { bajaLRFacturasEmitidas });
            return ((RespuestaLRBajaFEmitidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRFacturasEmitidasType ConsultaLRFacturasEmitidas([XmlElement("ConsultaLRFacturasEmitidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaEmitidasType lRConsultaEmitidasType)
        {
            object[] results = this.Invoke("ConsultaLRFacturasEmitidas", new object[] { lRConsultaEmitidasType });
            return ((RespuestaConsultaLRFacturasEmitidasType)(results[0]));
        }

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return MessageWriter(base.GetWriterForMessage(message, bufferSize));
        }

        /// <summary>
        /// The writer a request goes through, before any copy of it is kept; a proxy that sends
        /// these messages for another tax agency puts that agency's namespaces on it.
        /// </summary>
        protected virtual XmlWriter MessageWriter(XmlWriter writer)
        {
            return writer;
        }
    }
}
