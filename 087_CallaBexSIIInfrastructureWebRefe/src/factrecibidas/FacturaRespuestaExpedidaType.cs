using CallaBex.SII.Interfaces.Enum;
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class FacturaRespuestaExpedidaType : FacturaRespuestaEType {
        
        private DatosInmuebleType[] datosInmuebleField;
        
        private DetalleArticulo25Type[] datosArticulo25Field;
        
        private string importeTransmisionInmueblesSujetoAIGICField;
        
        private EmitidaPorTercerosType emitidaPorTercerosODestinatarioField;
        
        private bool emitidaPorTercerosODestinatarioFieldSpecified;
        
        private EmitidaPorTercerosType facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField;
        
        private bool facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified;
        
        private VariosDestinatariosType variosDestinatariosField;
        
        private bool variosDestinatariosFieldSpecified;
        
        private CuponType cuponField;
        
        private bool cuponFieldSpecified;
        
        private CompletaSinDestinatarioType facturaSinIdentifDestinatarioAritculo61dField;
        
        private bool facturaSinIdentifDestinatarioAritculo61dFieldSpecified;
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private FacturaRespuestaExpedidaTypeTipoDesglose tipoDesgloseField;
        
        private FacturaARType cobrosField;
        

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleInmueble", IsNullable=false)]
        public DatosInmuebleType[] DatosInmueble {
            get {
                return this.datosInmuebleField;
            }
            set {
                this.datosInmuebleField = value;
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
        
        /// <remarks/>
        public string ImporteTransmisionInmueblesSujetoAIGIC {
            get {
                return this.importeTransmisionInmueblesSujetoAIGICField;
            }
            set {
                this.importeTransmisionInmueblesSujetoAIGICField = value;
            }
        }
        
        /// <remarks/>
        public EmitidaPorTercerosType EmitidaPorTercerosODestinatario {
            get {
                return this.emitidaPorTercerosODestinatarioField;
            }
            set {
                this.emitidaPorTercerosODestinatarioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmitidaPorTercerosODestinatarioSpecified {
            get {
                return this.emitidaPorTercerosODestinatarioFieldSpecified;
            }
            set {
                this.emitidaPorTercerosODestinatarioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas {
            get {
                return this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField;
            }
            set {
                this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified {
            get {
                return this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified;
            }
            set {
                this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public VariosDestinatariosType VariosDestinatarios {
            get {
                return this.variosDestinatariosField;
            }
            set {
                this.variosDestinatariosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariosDestinatariosSpecified {
            get {
                return this.variosDestinatariosFieldSpecified;
            }
            set {
                this.variosDestinatariosFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public CuponType Cupon {
            get {
                return this.cuponField;
            }
            set {
                this.cuponField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CuponSpecified {
            get {
                return this.cuponFieldSpecified;
            }
            set {
                this.cuponFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FacturaSinIdentifDestinatarioAritculo6.1.d")]
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d {
            get {
                return this.facturaSinIdentifDestinatarioAritculo61dField;
            }
            set {
                this.facturaSinIdentifDestinatarioAritculo61dField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSinIdentifDestinatarioAritculo61dSpecified {
            get {
                return this.facturaSinIdentifDestinatarioAritculo61dFieldSpecified;
            }
            set {
                this.facturaSinIdentifDestinatarioAritculo61dFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        /// <remarks/>
        public FacturaRespuestaExpedidaTypeTipoDesglose TipoDesglose {
            get {
                return this.tipoDesgloseField;
            }
            set {
                this.tipoDesgloseField = value;
            }
        }
        
        /// <remarks/>
        public FacturaARType Cobros {
            get {
                return this.cobrosField;
            }
            set {
                this.cobrosField = value;
            }
        }
    }
}
