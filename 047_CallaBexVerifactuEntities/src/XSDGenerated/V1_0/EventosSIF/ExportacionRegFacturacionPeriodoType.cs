#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class ExportacionRegFacturacionPeriodoType {
        
        private System.DateTime fechaHoraHusoInicioPeriodoExportField;
        
        private System.DateTime fechaHoraHusoFinPeriodoExportField;
        
        private IDFacturaExpedidaHuellaType registroFacturacionInicialPeriodoField;
        
        private IDFacturaExpedidaHuellaType registroFacturacionFinalPeriodoField;
        
        private string numeroDeRegistrosFacturacionAltaExportadosField;
        
        private string sumaCuotaTotalAltaField;
        
        private string sumaImporteTotalAltaField;
        
        private string numeroDeRegistrosFacturacionAnulacionExportadosField;
        
        private SiNoType registrosFacturacionExportadosDejanDeConservarseField;
        
        public System.DateTime FechaHoraHusoInicioPeriodoExport {
            get {
                return this.fechaHoraHusoInicioPeriodoExportField;
            }
            set {
                this.fechaHoraHusoInicioPeriodoExportField = value;
            }
        }
        
        public System.DateTime FechaHoraHusoFinPeriodoExport {
            get {
                return this.fechaHoraHusoFinPeriodoExportField;
            }
            set {
                this.fechaHoraHusoFinPeriodoExportField = value;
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
        
        public string NumeroDeRegistrosFacturacionAltaExportados {
            get {
                return this.numeroDeRegistrosFacturacionAltaExportadosField;
            }
            set {
                this.numeroDeRegistrosFacturacionAltaExportadosField = value;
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
        
        public string NumeroDeRegistrosFacturacionAnulacionExportados {
            get {
                return this.numeroDeRegistrosFacturacionAnulacionExportadosField;
            }
            set {
                this.numeroDeRegistrosFacturacionAnulacionExportadosField = value;
            }
        }
        
        public SiNoType RegistrosFacturacionExportadosDejanDeConservarse {
            get {
                return this.registrosFacturacionExportadosDejanDeConservarseField;
            }
            set {
                this.registrosFacturacionExportadosDejanDeConservarseField = value;
            }
        }
    }
}
