using CallaBex.SII.Interfaces.Enum;
using RegPrevioGGEEoREDEMEType = CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType;
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/apli" +
        "caciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public partial class FacturaRespuestaExpedidaType : FacturaRespuestaEType {
        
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/apli" +
        "caciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaEmitidasType {
        
        private IDFacturaExpedidaType iDFacturaField;
        
        private FacturaRespuestaExpedidaType datosFacturaEmitidaField;
        
        private DatosPresentacion2Type datosPresentacionField;
        
        private EstadoFacturaType estadoFacturaField;
        
        private DatosDescuadreContraparteType datosDescuadreContraparteField;
        
        /// <remarks/>
        public IDFacturaExpedidaType IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        /// <remarks/>
        public FacturaRespuestaExpedidaType DatosFacturaEmitida {
            get {
                return this.datosFacturaEmitidaField;
            }
            set {
                this.datosFacturaEmitidaField = value;
            }
        }
        
        /// <remarks/>
        public DatosPresentacion2Type DatosPresentacion {
            get {
                return this.datosPresentacionField;
            }
            set {
                this.datosPresentacionField = value;
            }
        }
        
        /// <remarks/>
        public EstadoFacturaType EstadoFactura {
            get {
                return this.estadoFacturaField;
            }
            set {
                this.estadoFacturaField = value;
            }
        }
        
        /// <remarks/>
        public DatosDescuadreContraparteType DatosDescuadreContraparte {
            get {
                return this.datosDescuadreContraparteField;
            }
            set {
                this.datosDescuadreContraparteField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/apli" +
        "caciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaType {
        
        private IDFacturaExpedidaTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string numSerieFacturaEmisorResumenFinField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        /// <remarks/>
        public IDFacturaExpedidaTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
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
        public string NumSerieFacturaEmisorResumenFin {
            get {
                return this.numSerieFacturaEmisorResumenFinField;
            }
            set {
                this.numSerieFacturaEmisorResumenFinField = value;
            }
        }
        
        /// <remarks/>
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/apli" +
        "caciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class ClavePaginacionBienType {
        
        private ClavePaginacionBienTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        private string identificacionBienField;
        
        /// <remarks/>
        public ClavePaginacionBienTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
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
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
        
        /// <remarks/>
        public string IdentificacionBien {
            get {
                return this.identificacionBienField;
            }
            set {
                this.identificacionBienField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FacturaRecibidaType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/apli" +
        "caciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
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
