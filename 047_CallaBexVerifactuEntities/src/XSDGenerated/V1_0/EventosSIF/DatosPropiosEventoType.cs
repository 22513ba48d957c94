#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class DatosPropiosEventoType {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("DeteccionAnomaliasRegEvento", typeof(DeteccionAnomaliasRegEventoType))]
        [System.Xml.Serialization.XmlElementAttribute("DeteccionAnomaliasRegFacturacion", typeof(DeteccionAnomaliasRegFacturacionType))]
        [System.Xml.Serialization.XmlElementAttribute("ExportacionRegEventoPeriodo", typeof(ExportacionRegEventoPeriodoType))]
        [System.Xml.Serialization.XmlElementAttribute("ExportacionRegFacturacionPeriodo", typeof(ExportacionRegFacturacionPeriodoType))]
        [System.Xml.Serialization.XmlElementAttribute("LanzamientoProcesoDeteccionAnomaliasRegEvento", typeof(LanzamientoProcesoDeteccionAnomaliasRegEventoType))]
        [System.Xml.Serialization.XmlElementAttribute("LanzamientoProcesoDeteccionAnomaliasRegFacturacion", typeof(LanzamientoProcesoDeteccionAnomaliasRegFacturacionType))]
        [System.Xml.Serialization.XmlElementAttribute("ResumenEventos", typeof(ResumenEventosType))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
