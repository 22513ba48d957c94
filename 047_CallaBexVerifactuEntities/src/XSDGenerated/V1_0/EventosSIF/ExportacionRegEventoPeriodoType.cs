#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class ExportacionRegEventoPeriodoType {
        
        private System.DateTime fechaHoraHusoInicioPeriodoExportField;
        
        private System.DateTime fechaHoraHusoFinPeriodoExportField;
        
        private RegEventoType registroEventoInicialPeriodoField;
        
        private RegEventoType registroEventoFinalPeriodoField;
        
        private string numeroDeRegEventoExportadosField;
        
        private SiNoType regEventoExportadosDejanDeConservarseField;
        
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
        
        public RegEventoType RegistroEventoInicialPeriodo {
            get {
                return this.registroEventoInicialPeriodoField;
            }
            set {
                this.registroEventoInicialPeriodoField = value;
            }
        }
        
        public RegEventoType RegistroEventoFinalPeriodo {
            get {
                return this.registroEventoFinalPeriodoField;
            }
            set {
                this.registroEventoFinalPeriodoField = value;
            }
        }
        
        public string NumeroDeRegEventoExportados {
            get {
                return this.numeroDeRegEventoExportadosField;
            }
            set {
                this.numeroDeRegEventoExportadosField = value;
            }
        }
        
        public SiNoType RegEventoExportadosDejanDeConservarse {
            get {
                return this.regEventoExportadosDejanDeConservarseField;
            }
            set {
                this.regEventoExportadosDejanDeConservarseField = value;
            }
        }
    }
}
