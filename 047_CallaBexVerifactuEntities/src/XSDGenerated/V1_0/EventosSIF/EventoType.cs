namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/" +
        "es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class EventoType {
        
        private SistemaInformaticoType sistemaInformaticoField;
        
        private PersonaFisicaJuridicaESType obligadoEmisionField;
        
        private TercerosODestinatarioType emitidaPorTerceroODestinatarioField;
        
        private bool emitidaPorTerceroODestinatarioFieldSpecified;
        
        private PersonaFisicaJuridicaType terceroODestinatarioField;
        
        private System.DateTime fechaHoraHusoGenEventoField;
        
        private TipoEventoType tipoEventoField;
        
        private DatosPropiosEventoType datosPropiosEventoField;
        
        private string otrosDatosEventoField;
        
        private EncadenamientoType encadenamientoField;
        
        private TipoHuellaType tipoHuellaField;
        
        private string huellaEventoField;
        
        private SignatureType signatureField;

        /// <remarks/>
        public SistemaInformaticoType SistemaInformatico {
            get {
                return this.sistemaInformaticoField;
            }
            set {
                this.sistemaInformaticoField = value;
            }
        }

        /// <remarks/>
        public PersonaFisicaJuridicaESType ObligadoEmision {
            get {
                return this.obligadoEmisionField;
            }
            set {
                this.obligadoEmisionField = value;
            }
        }

        /// <remarks/>
        public TercerosODestinatarioType EmitidaPorTerceroODestinatario {
            get {
                return this.emitidaPorTerceroODestinatarioField;
            }
            set {
                this.emitidaPorTerceroODestinatarioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmitidaPorTerceroODestinatarioSpecified {
            get {
                return this.emitidaPorTerceroODestinatarioFieldSpecified;
            }
            set {
                this.emitidaPorTerceroODestinatarioFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PersonaFisicaJuridicaType TerceroODestinatario {
            get {
                return this.terceroODestinatarioField;
            }
            set {
                this.terceroODestinatarioField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaHoraHusoGenEvento {
            get {
                return this.fechaHoraHusoGenEventoField;
            }
            set {
                this.fechaHoraHusoGenEventoField = value;
            }
        }

        /// <remarks/>
        public TipoEventoType TipoEvento {
            get {
                return this.tipoEventoField;
            }
            set {
                this.tipoEventoField = value;
            }
        }

        /// <remarks/>
        public DatosPropiosEventoType DatosPropiosEvento {
            get {
                return this.datosPropiosEventoField;
            }
            set {
                this.datosPropiosEventoField = value;
            }
        }

        /// <remarks/>
        public string OtrosDatosEvento {
            get {
                return this.otrosDatosEventoField;
            }
            set {
                this.otrosDatosEventoField = value;
            }
        }

        /// <remarks/>
        public EncadenamientoType Encadenamiento {
            get {
                return this.encadenamientoField;
            }
            set {
                this.encadenamientoField = value;
            }
        }

        /// <remarks/>
        public TipoHuellaType TipoHuella {
            get {
                return this.tipoHuellaField;
            }
            set {
                this.tipoHuellaField = value;
            }
        }

        /// <remarks/>
        public string HuellaEvento {
            get {
                return this.huellaEventoField;
            }
            set {
                this.huellaEventoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
    }
}
