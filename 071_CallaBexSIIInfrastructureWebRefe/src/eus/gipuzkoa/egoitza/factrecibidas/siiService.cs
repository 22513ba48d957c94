using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.factrecibidas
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_factrecibidas_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRFRecibidasType SuministroLRFacturasRecibidas([XmlElement("SuministroLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRFacturasRecibidas suministroLRFacturasRecibidas)
        {
            object[] results = this.Invoke("SuministroLRFacturasRecibidas", new object[] { suministroLRFacturasRecibidas });
            return ((RespuestaLRFRecibidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaFRecibidasType AnulacionLRFacturasRecibidas([XmlElement("BajaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLRFacturasRecibidas bajaLRFacturasRecibidas)
        {
            object[] results = this.Invoke("AnulacionLRFacturasRecibidas", new object[] { bajaLRFacturasRecibidas });
            return ((RespuestaLRBajaFRecibidasType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRFacturasRecibidasType ConsultaLRFacturasRecibidas([XmlElement("ConsultaLRFacturasRecibidas", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaRecibidasType lRConsultaRecibidasType)
        {
            object[] results = this.Invoke("ConsultaLRFacturasRecibidas", new object[] { lRConsultaRecibidasType });
            return ((RespuestaConsultaLRFacturasRecibidasType)(results[0]));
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
