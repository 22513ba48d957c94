#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class ResumenEventosType {
        
        private TipoEventoAgrType[] tipoEventoField;
        
        private IDFacturaExpedidaHuellaType registroFacturacionInicialPeriodoField;
        
        private IDFacturaExpedidaHuellaType registroFacturacionFinalPeriodoField;
        
        private string numeroDeRegistrosFacturacionAltaGeneradosField;
        
        private string sumaCuotaTotalAltaField;
        
        private string sumaImporteTotalAltaField;
        
        private string numeroDeRegistrosFacturacionAnulacionGeneradosField;
        
        [System.Xml.Serialization.XmlElementAttribute("TipoEvento")]
        public TipoEventoAgrType[] TipoEvento {
            get {
                return this.tipoEventoField;
            }
            set {
                this.tipoEventoField = value;
            }
        }
        
        public IDFacturaExpedidaHuellaType RegistroFacturacionInicialPeriodo {
            get {
                return this.registroFacturacionInicialPeriodoField;
            }
            set {
                this.registroFacturacionInicialPeriodoField = value;
            }
        }
        
        public IDFacturaExpedidaHuellaType RegistroFacturacionFinalPeriodo {
            get {
                return this.registroFacturacionFinalPeriodoField;
            }
            set {
                this.registroFacturacionFinalPeriodoField = value;
            }
        }
        
        public string NumeroDeRegistrosFacturacionAltaGenerados {
            get {
                return this.numeroDeRegistrosFacturacionAltaGeneradosField;
            }
            set {
                this.numeroDeRegistrosFacturacionAltaGeneradosField = value;
            }
        }
        
        public string SumaCuotaTotalAlta {
            get {
                return this.sumaCuotaTotalAltaField;
            }
            set {
                this.sumaCuotaTotalAltaField = value;
            }
        }
        
        public string SumaImporteTotalAlta {
            get {
                return this.sumaImporteTotalAltaField;
            }
            set {
                this.sumaImporteTotalAltaField = value;
            }
        }
        
        public string NumeroDeRegistrosFacturacionAnulacionGenerados {
            get {
                return this.numeroDeRegistrosFacturacionAnulacionGeneradosField;
            }
            set {
                this.numeroDeRegistrosFacturacionAnulacionGeneradosField = value;
            }
        }
    }
}
