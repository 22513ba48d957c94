using CallaBex.SII.Interfaces.Enum;
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat" +
        "/ssii/igic/ws/ConsultaLR.xsd")]
    public partial class LRFiltroEmitidasType : RegistroSii {
        
        private IDFacturaConsulta2Type iDFacturaField;
        
        private ContraparteConsultaType contraparteField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private RangoFechaPresentacionType fechaCuadreField;
        
        private FacturaModificadaType facturaModificadaField;
        
        private bool facturaModificadaFieldSpecified;
        
        private EstadoCuadreType estadoCuadreField;
        
        private bool estadoCuadreFieldSpecified;
        
        private IDFacturaExpedidaBCType clavePaginacionField;
        
        /// <remarks/>
        public IDFacturaConsulta2Type IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        /// <remarks/>
        public ContraparteConsultaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        /// <remarks/>
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        /// <remarks/>
        public RangoFechaPresentacionType FechaCuadre {
            get {
                return this.fechaCuadreField;
            }
            set {
                this.fechaCuadreField = value;
            }
        }
        
        /// <remarks/>
        public FacturaModificadaType FacturaModificada {
            get {
                return this.facturaModificadaField;
            }
            set {
                this.facturaModificadaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaModificadaSpecified {
            get {
                return this.facturaModificadaFieldSpecified;
            }
            set {
                this.facturaModificadaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public EstadoCuadreType EstadoCuadre {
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
        public IDFacturaExpedidaBCType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}
