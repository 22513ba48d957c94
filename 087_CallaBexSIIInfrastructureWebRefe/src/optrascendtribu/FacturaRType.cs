using CallaBex.SII.Interfaces.Enum;
using RegPrevioGGEEoREDEMEType = CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType;
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FacturaRecibidaType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat" +
        "/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class FacturaRType {
        
        private ClaveTipoFacturaType tipoFacturaField;
        
        private ClaveTipoRectificativaType tipoRectificativaField;
        
        private bool tipoRectificativaFieldSpecified;
        
        private IDFacturaARType[] facturasAgrupadasField;
        
        private IDFacturaARType[] facturasRectificadasField;
        
        private DesgloseRectificacionRecibType importeRectificacionField;
        
        private string fechaOperacionField;
        
        private IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaField;
        
        private IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaAdicional1Field;
        
        private bool claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified;
        
        private IdOperacionesTrascendenciaTributariaType claveRegimenEspecialOTrascendenciaAdicional2Field;
        
        private bool claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified;
        
        private string numRegistroAutorizacionFacturacionField;
        
        private string importeTotalField;
        
        private string baseImponibleACosteField;
        
        private string descripcionOperacionField;
        
        private string refExternaField;
        
        private SimplificadaCualificadaType facturaSimplificadaArticulos72_73Field;
        
        private bool facturaSimplificadaArticulos72_73FieldSpecified;
        
        private PersonaFisicaJuridicaUnicaESType entidadSucedidaField;
        
        private RegPrevioGGEEoREDEMEType regPrevioGGEEoREDEMEField;
        
        private bool regPrevioGGEEoREDEMEFieldSpecified;
        
        private MacrodatoType macrodatoField;
        
        private bool macrodatoFieldSpecified;
        
        private DetalleArticulo25Type[] datosArticulo25Field;
        
        /// <remarks/>
        public ClaveTipoFacturaType TipoFactura {
            get {
                return this.tipoFacturaField;
            }
            set {
                this.tipoFacturaField = value;
            }
        }
        
        /// <remarks/>
        public ClaveTipoRectificativaType TipoRectificativa {
            get {
                return this.tipoRectificativaField;
            }
            set {
                this.tipoRectificativaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoRectificativaSpecified {
            get {
                return this.tipoRectificativaFieldSpecified;
            }
            set {
                this.tipoRectificativaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaAgrupada", IsNullable=false)]
        public IDFacturaARType[] FacturasAgrupadas {
            get {
                return this.facturasAgrupadasField;
            }
            set {
                this.facturasAgrupadasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaRectificada", IsNullable=false)]
        public IDFacturaARType[] FacturasRectificadas {
            get {
                return this.facturasRectificadasField;
            }
            set {
                this.facturasRectificadasField = value;
            }
        }
        
        /// <remarks/>
        public DesgloseRectificacionRecibType ImporteRectificacion {
            get {
                return this.importeRectificacionField;
            }
            set {
                this.importeRectificacionField = value;
            }
        }
        
        /// <remarks/>
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia {
            get {
                return this.claveRegimenEspecialOTrascendenciaField;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaField = value;
            }
        }
        
        /// <remarks/>
        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional1Field;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional2Field;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string NumRegistroAutorizacionFacturacion {
            get {
                return this.numRegistroAutorizacionFacturacionField;
            }
            set {
                this.numRegistroAutorizacionFacturacionField = value;
            }
        }
        
        /// <remarks/>
        public string ImporteTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }
        
        /// <remarks/>
        public string BaseImponibleACoste {
            get {
                return this.baseImponibleACosteField;
            }
            set {
                this.baseImponibleACosteField = value;
            }
        }
        
        /// <remarks/>
        public string DescripcionOperacion {
            get {
                return this.descripcionOperacionField;
            }
            set {
                this.descripcionOperacionField = value;
            }
        }
        
        /// <remarks/>
        public string RefExterna {
            get {
                return this.refExternaField;
            }
            set {
                this.refExternaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FacturaSimplificadaArticulos7.2_7.3")]
        public SimplificadaCualificadaType FacturaSimplificadaArticulos72_73 {
            get {
                return this.facturaSimplificadaArticulos72_73Field;
            }
            set {
                this.facturaSimplificadaArticulos72_73Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSimplificadaArticulos72_73Specified {
            get {
                return this.facturaSimplificadaArticulos72_73FieldSpecified;
            }
            set {
                this.facturaSimplificadaArticulos72_73FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PersonaFisicaJuridicaUnicaESType EntidadSucedida {
            get {
                return this.entidadSucedidaField;
            }
            set {
                this.entidadSucedidaField = value;
            }
        }
        
        /// <remarks/>
        public RegPrevioGGEEoREDEMEType RegPrevioGGEEoREDEME {
            get {
                return this.regPrevioGGEEoREDEMEField;
            }
            set {
                this.regPrevioGGEEoREDEMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegPrevioGGEEoREDEMESpecified {
            get {
                return this.regPrevioGGEEoREDEMEFieldSpecified;
            }
            set {
                this.regPrevioGGEEoREDEMEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MacrodatoType Macrodato {
            get {
                return this.macrodatoField;
            }
            set {
                this.macrodatoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MacrodatoSpecified {
            get {
                return this.macrodatoFieldSpecified;
            }
            set {
                this.macrodatoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleArticulo25", IsNullable=false)]
        public DetalleArticulo25Type[] DatosArticulo25 {
            get {
                return this.datosArticulo25Field;
            }
            set {
                this.datosArticulo25Field = value;
            }
        }
    }
}
