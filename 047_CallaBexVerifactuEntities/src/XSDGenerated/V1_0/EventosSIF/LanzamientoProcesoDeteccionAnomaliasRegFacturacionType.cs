#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class LanzamientoProcesoDeteccionAnomaliasRegFacturacionType {
        
        private SiNoType realizadoProcesoSobreIntegridadHuellasRegFacturacionField;
        
        private string numeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellasField;
        
        private SiNoType realizadoProcesoSobreIntegridadFirmasRegFacturacionField;
        
        private string numeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmasField;
        
        private SiNoType realizadoProcesoSobreTrazabilidadCadenaRegFacturacionField;
        
        private string numeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadenaField;
        
        private SiNoType realizadoProcesoSobreTrazabilidadFechasRegFacturacionField;
        
        private string numeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechasField;
        
        public SiNoType RealizadoProcesoSobreIntegridadHuellasRegFacturacion {
            get {
                return this.realizadoProcesoSobreIntegridadHuellasRegFacturacionField;
            }
            set {
                this.realizadoProcesoSobreIntegridadHuellasRegFacturacionField = value;
            }
        }
        
        public string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas {
            get {
                return this.numeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellasField;
            }
            set {
                this.numeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellasField = value;
            }
        }
        
        public SiNoType RealizadoProcesoSobreIntegridadFirmasRegFacturacion {
            get {
                return this.realizadoProcesoSobreIntegridadFirmasRegFacturacionField;
            }
            set {
                this.realizadoProcesoSobreIntegridadFirmasRegFacturacionField = value;
            }
        }
        
        public string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas {
            get {
                return this.numeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmasField;
            }
            set {
                this.numeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmasField = value;
            }
        }
        
        public SiNoType RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion {
            get {
                return this.realizadoProcesoSobreTrazabilidadCadenaRegFacturacionField;
            }
            set {
                this.realizadoProcesoSobreTrazabilidadCadenaRegFacturacionField = value;
            }
        }
        
        public string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena {
            get {
                return this.numeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadenaField;
            }
            set {
                this.numeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadenaField = value;
            }
        }
        
        public SiNoType RealizadoProcesoSobreTrazabilidadFechasRegFacturacion {
            get {
                return this.realizadoProcesoSobreTrazabilidadFechasRegFacturacionField;
            }
            set {
                this.realizadoProcesoSobreTrazabilidadFechasRegFacturacionField = value;
            }
        }
        
        public string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas {
            get {
                return this.numeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechasField;
            }
            set {
                this.numeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechasField = value;
            }
        }
    }
}
