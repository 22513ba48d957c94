#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class IDFacturaExpedidaHuellaType {
        
        private string iDEmisorFacturaField;
        
        private string numSerieFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        private string huellaField;
        
        public string IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
            }
        }
        
        public string NumSerieFactura {
            get {
                return this.numSerieFacturaField;
            }
            set {
                this.numSerieFacturaField = value;
            }
        }
        
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
        
        public string Huella {
            get {
                return this.huellaField;
            }
            set {
                this.huellaField = value;
            }
        }
    }
}
