#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class LanzamientoProcesoDeteccionAnomaliasRegEventoType {
        
        private SiNoType realizadoProcesoSobreIntegridadHuellasRegEventoField;
        
        private string numeroDeRegistrosEventoProcesadosSobreIntegridadHuellasField;
        
        private SiNoType realizadoProcesoSobreIntegridadFirmasRegEventoField;
        
        private string numeroDeRegistrosEventoProcesadosSobreIntegridadFirmasField;
        
        private SiNoType realizadoProcesoSobreTrazabilidadCadenaRegEventoField;
        
        private string numeroDeRegistrosEventoProcesadosSobreTrazabilidadCadenaField;
        
        private SiNoType realizadoProcesoSobreTrazabilidadFechasRegEventoField;
        
        private string numeroDeRegistrosEventoProcesadosSobreTrazabilidadFechasField;
        
        public SiNoType RealizadoProcesoSobreIntegridadHuellasRegEvento {
            get {
                return this.realizadoProcesoSobreIntegridadHuellasRegEventoField;
            }
            set {
                this.realizadoProcesoSobreIntegridadHuellasRegEventoField = value;
            }
        }
        
        public string NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas {
            get {
                return this.numeroDeRegistrosEventoProcesadosSobreIntegridadHuellasField;
            }
            set {
                this.numeroDeRegistrosEventoProcesadosSobreIntegridadHuellasField = value;
            }
        }
        
        public SiNoType RealizadoProcesoSobreIntegridadFirmasRegEvento {
            get {
                return this.realizadoProcesoSobreIntegridadFirmasRegEventoField;
            }
            set {
                this.realizadoProcesoSobreIntegridadFirmasRegEventoField = value;
            }
        }
        
        public string NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas {
            get {
                return this.numeroDeRegistrosEventoProcesadosSobreIntegridadFirmasField;
            }
            set {
                this.numeroDeRegistrosEventoProcesadosSobreIntegridadFirmasField = value;
            }
        }
        
        public SiNoType RealizadoProcesoSobreTrazabilidadCadenaRegEvento {
            get {
                return this.realizadoProcesoSobreTrazabilidadCadenaRegEventoField;
            }
            set {
                this.realizadoProcesoSobreTrazabilidadCadenaRegEventoField = value;
            }
        }
        
        public string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena {
            get {
                return this.numeroDeRegistrosEventoProcesadosSobreTrazabilidadCadenaField;
            }
            set {
                this.numeroDeRegistrosEventoProcesadosSobreTrazabilidadCadenaField = value;
            }
        }
        
        public SiNoType RealizadoProcesoSobreTrazabilidadFechasRegEvento {
            get {
                return this.realizadoProcesoSobreTrazabilidadFechasRegEventoField;
            }
            set {
                this.realizadoProcesoSobreTrazabilidadFechasRegEventoField = value;
            }
        }
        
        public string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas {
            get {
                return this.numeroDeRegistrosEventoProcesadosSobreTrazabilidadFechasField;
            }
            set {
                this.numeroDeRegistrosEventoProcesadosSobreTrazabilidadFechasField = value;
            }
        }
    }
}
