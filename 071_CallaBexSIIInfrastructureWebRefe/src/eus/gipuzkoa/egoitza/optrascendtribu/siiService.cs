using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu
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
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_optrascendtribu_siiService;
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRCobrosMetalico", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRIMetalicoType SuministroLRCobrosMetalico([XmlElement("SuministroLRCobrosMetalico", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRCobrosMetalico suministroLRCobrosMetalico)
        {
            object[] results = this.Invoke("SuministroLRCobrosMetalico", new object[] { suministroLRCobrosMetalico });
            return ((RespuestaLRIMetalicoType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaCobrosMetalico", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaIMetalicoType AnulacionLRCobrosMetalico([XmlElement("BajaLRCobrosMetalico", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLRCobrosMetalico bajaLRCobrosMetalico)
        {
            object[] results = this.Invoke("AnulacionLRCobrosMetalico", new object[] { bajaLRCobrosMetalico });
            return ((RespuestaLRBajaIMetalicoType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRCobrosMetalico", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRCobrosMetalicoType ConsultaLRCobrosMetalico([XmlElement("ConsultaLRCobrosMetalico", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaCobrosMetalicoType lRConsultaCobrosMetalicoType)
        {
            object[] results = this.Invoke("ConsultaLRCobrosMetalico", new object[] { lRConsultaCobrosMetalicoType });
            return ((RespuestaConsultaLRCobrosMetalicoType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRAgenciasViajes", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRAgenciasViajesType SuministroLRAgenciasViajes([XmlElement("SuministroLRAgenciasViajes", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLRAgenciasViajes suministroLRAgenciasViajes)
        {
            object[] results = this.Invoke("SuministroLRAgenciasViajes", new object[] { suministroLRAgenciasViajes });
            return ((RespuestaLRAgenciasViajesType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaAgenciasViajes", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaAgenciasViajesType AnulacionLRAgenciasViajes([XmlElement("BajaLRAgenciasViajes", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLRAgenciasViajes bajaLRAgenciasViajes)
        {
            object[] results = this.Invoke("AnulacionLRAgenciasViajes", new object[] { bajaLRAgenciasViajes });
            return ((RespuestaLRBajaAgenciasViajesType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLRAgenciasViajes", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLRAgenciasViajesType ConsultaLRAgenciasViajes([XmlElement("ConsultaLRAgenciasViajes", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaAgenciasViajesType lRConsultaAgenciasViajesType)
        {
            object[] results = this.Invoke("ConsultaLRAgenciasViajes", new object[] { lRConsultaAgenciasViajesType });
            return ((RespuestaConsultaLRAgenciasViajesType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLROperacionesSeguros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLROperacionesSegurosType SuministroLROperacionesSeguros([XmlElement("SuministroLROperacionesSeguros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] SuministroLROperacionesSeguros suministroLROperacionesSeguros)
        {
            object[] results = this.Invoke("SuministroLROperacionesSeguros", new object[] { suministroLROperacionesSeguros });
            return ((RespuestaLROperacionesSegurosType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaLRBajaOperacionesSeguros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaSuministro.xsd")]
        public RespuestaLRBajaOperacionesSegurosType AnulacionLROperacionesSeguros([XmlElement("BajaLROperacionesSeguros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/SuministroLR.xsd")] BajaLROperacionesSeguros bajaLROperacionesSeguros)
        {
            object[] results = this.Invoke("AnulacionLROperacionesSeguros", new object[] { bajaLROperacionesSeguros });
            return ((RespuestaLRBajaOperacionesSegurosType)(results[0]));
        }

        [SoapDocumentMethod("", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("RespuestaConsultaLROperacionesSeguros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/RespuestaConsultaLR.xsd")]
        public RespuestaConsultaLROperacionesSegurosType ConsultaLROperacionesSeguros([XmlElement("ConsultaLROperacionesSeguros", Namespace = "https://egoitza.gipuzkoa.eus/ogasuna/sii/ficheros/ConsultaLR.xsd")] LRConsultaLROperacionesSegurosType lRConsultaLROperacionesSegurosType)
        {
            object[] results = this.Invoke("ConsultaLROperacionesSeguros", new object[] { lRConsultaLROperacionesSegurosType });
            return ((RespuestaConsultaLROperacionesSegurosType)(results[0]));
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
