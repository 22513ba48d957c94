namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ss" +
        "ii/igic/ws/ConsultaLR.xsd")]
    public class LRFiltroFactInformadasProveedorType : RegistroSiiImputacion {
        
        private PersonaFisicaJuridicaUnicaESType proveedorField;
        
        private string numSerieFacturaEmisorField;
        
        private EstadoCuadreImputacionType estadoCuadreField;
        
        private bool estadoCuadreFieldSpecified;
        
        private RangoFechaType fechaExpedicionField;
        
        private RangoFechaType fechaOperacionField;
        
        private ClavePaginacionProveedorType clavePaginacionField;

        /// <remarks/>
        public PersonaFisicaJuridicaUnicaESType Proveedor {
            get {
                return this.proveedorField;
            }
            set {
                this.proveedorField = value;
            }
        }
        
        /// <remarks/>
        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
            }
        }
        
        /// <remarks/>
        public EstadoCuadreImputacionType EstadoCuadre {
            get {
                return this.estadoCuadreField;
            }
            set {
                this.estadoCuadreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstadoCuadreSpecified {
            get {
                return this.estadoCuadreFieldSpecified;
            }
            set {
                this.estadoCuadreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public RangoFechaType FechaExpedicion {
            get {
                return this.fechaExpedicionField;
            }
            set {
                this.fechaExpedicionField = value;
            }
        }
        
        /// <remarks/>
        public RangoFechaType FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        public ClavePaginacionProveedorType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}
