using CallaBex.SII.Interfaces.Enum;
using RegPrevioGGEEoREDEMEType = CallaBex.SII.Interfaces.Enum.RegPrevioGGEEoREDEMEoCompetenciaType;
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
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
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleInmueble", IsNullable=false)]
        public DatosInmuebleType[] DatosInmueble {
            get {
                return this.datosInmuebleField;
            }
            set {
                this.datosInmuebleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleArticulo25", IsNullable=false)]
        public DetalleArticulo25Type[] DatosArticulo25 {
            get {
                return this.datosArticulo25Field;
            }
            set {
                this.datosArticulo25Field = value;
            }
        }
        
        public string ImporteTransmisionInmueblesSujetoAIGIC {
            get {
                return this.importeTransmisionInmueblesSujetoAIGICField;
            }
            set {
                this.importeTransmisionInmueblesSujetoAIGICField = value;
            }
        }
        
        public EmitidaPorTercerosType EmitidaPorTercerosODestinatario {
            get {
                return this.emitidaPorTercerosODestinatarioField;
            }
            set {
                this.emitidaPorTercerosODestinatarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmitidaPorTercerosODestinatarioSpecified {
            get {
                return this.emitidaPorTercerosODestinatarioFieldSpecified;
            }
            set {
                this.emitidaPorTercerosODestinatarioFieldSpecified = value;
            }
        }
        
        public EmitidaPorTercerosType FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas {
            get {
                return this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField;
            }
            set {
                this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified {
            get {
                return this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified;
            }
            set {
                this.facturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasFieldSpecified = value;
            }
        }
        
        public VariosDestinatariosType VariosDestinatarios {
            get {
                return this.variosDestinatariosField;
            }
            set {
                this.variosDestinatariosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariosDestinatariosSpecified {
            get {
                return this.variosDestinatariosFieldSpecified;
            }
            set {
                this.variosDestinatariosFieldSpecified = value;
            }
        }
        
        public CuponType Cupon {
            get {
                return this.cuponField;
            }
            set {
                this.cuponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CuponSpecified {
            get {
                return this.cuponFieldSpecified;
            }
            set {
                this.cuponFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FacturaSinIdentifDestinatarioAritculo6.1.d")]
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioAritculo61d {
            get {
                return this.facturaSinIdentifDestinatarioAritculo61dField;
            }
            set {
                this.facturaSinIdentifDestinatarioAritculo61dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSinIdentifDestinatarioAritculo61dSpecified {
            get {
                return this.facturaSinIdentifDestinatarioAritculo61dFieldSpecified;
            }
            set {
                this.facturaSinIdentifDestinatarioAritculo61dFieldSpecified = value;
            }
        }
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public FacturaRespuestaExpedidaTypeTipoDesglose TipoDesglose {
            get {
                return this.tipoDesgloseField;
            }
            set {
                this.tipoDesgloseField = value;
            }
        }
        
        public FacturaARType Cobros {
            get {
                return this.cobrosField;
            }
            set {
                this.cobrosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaEmitidasType {
        
        private IDFacturaExpedidaType iDFacturaField;
        
        private FacturaRespuestaExpedidaType datosFacturaEmitidaField;
        
        private DatosPresentacion2Type datosPresentacionField;
        
        private EstadoFacturaType estadoFacturaField;
        
        private DatosDescuadreContraparteType datosDescuadreContraparteField;
        
        public IDFacturaExpedidaType IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public FacturaRespuestaExpedidaType DatosFacturaEmitida {
            get {
                return this.datosFacturaEmitidaField;
            }
            set {
                this.datosFacturaEmitidaField = value;
            }
        }
        
        public DatosPresentacion2Type DatosPresentacion {
            get {
                return this.datosPresentacionField;
            }
            set {
                this.datosPresentacionField = value;
            }
        }
        
        public EstadoFacturaType EstadoFactura {
            get {
                return this.estadoFacturaField;
            }
            set {
                this.estadoFacturaField = value;
            }
        }
        
        public DatosDescuadreContraparteType DatosDescuadreContraparte {
            get {
                return this.datosDescuadreContraparteField;
            }
            set {
                this.datosDescuadreContraparteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class IDFacturaExpedidaType {
        
        private IDFacturaExpedidaTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string numSerieFacturaEmisorResumenFinField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        public IDFacturaExpedidaTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
            }
        }
        
        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
            }
        }
        
        public string NumSerieFacturaEmisorResumenFin {
            get {
                return this.numSerieFacturaEmisorResumenFinField;
            }
            set {
                this.numSerieFacturaEmisorResumenFinField = value;
            }
        }
        
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class ClavePaginacionBienType {
        
        private ClavePaginacionBienTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        private string identificacionBienField;
        
        public ClavePaginacionBienTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
            }
        }
        
        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
            }
        }
        
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
        
        public string IdentificacionBien {
            get {
                return this.identificacionBienField;
            }
            set {
                this.identificacionBienField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FacturaRecibidaType))]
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
        
        public ClaveTipoFacturaType TipoFactura {
            get {
                return this.tipoFacturaField;
            }
            set {
                this.tipoFacturaField = value;
            }
        }
        
        public ClaveTipoRectificativaType TipoRectificativa {
            get {
                return this.tipoRectificativaField;
            }
            set {
                this.tipoRectificativaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoRectificativaSpecified {
            get {
                return this.tipoRectificativaFieldSpecified;
            }
            set {
                this.tipoRectificativaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaAgrupada", IsNullable=false)]
        public IDFacturaARType[] FacturasAgrupadas {
            get {
                return this.facturasAgrupadasField;
            }
            set {
                this.facturasAgrupadasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaRectificada", IsNullable=false)]
        public IDFacturaARType[] FacturasRectificadas {
            get {
                return this.facturasRectificadasField;
            }
            set {
                this.facturasRectificadasField = value;
            }
        }
        
        public DesgloseRectificacionRecibType ImporteRectificacion {
            get {
                return this.importeRectificacionField;
            }
            set {
                this.importeRectificacionField = value;
            }
        }
        
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendencia {
            get {
                return this.claveRegimenEspecialOTrascendenciaField;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaField = value;
            }
        }
        
        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional1 {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional1Field;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional1Specified {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional1FieldSpecified = value;
            }
        }
        
        public IdOperacionesTrascendenciaTributariaType ClaveRegimenEspecialOTrascendenciaAdicional2 {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional2Field;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClaveRegimenEspecialOTrascendenciaAdicional2Specified {
            get {
                return this.claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified;
            }
            set {
                this.claveRegimenEspecialOTrascendenciaAdicional2FieldSpecified = value;
            }
        }
        
        public string NumRegistroAutorizacionFacturacion {
            get {
                return this.numRegistroAutorizacionFacturacionField;
            }
            set {
                this.numRegistroAutorizacionFacturacionField = value;
            }
        }
        
        public string ImporteTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }
        
        public string BaseImponibleACoste {
            get {
                return this.baseImponibleACosteField;
            }
            set {
                this.baseImponibleACosteField = value;
            }
        }
        
        public string DescripcionOperacion {
            get {
                return this.descripcionOperacionField;
            }
            set {
                this.descripcionOperacionField = value;
            }
        }
        
        public string RefExterna {
            get {
                return this.refExternaField;
            }
            set {
                this.refExternaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FacturaSimplificadaArticulos7.2_7.3")]
        public SimplificadaCualificadaType FacturaSimplificadaArticulos72_73 {
            get {
                return this.facturaSimplificadaArticulos72_73Field;
            }
            set {
                this.facturaSimplificadaArticulos72_73Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSimplificadaArticulos72_73Specified {
            get {
                return this.facturaSimplificadaArticulos72_73FieldSpecified;
            }
            set {
                this.facturaSimplificadaArticulos72_73FieldSpecified = value;
            }
        }
        
        public PersonaFisicaJuridicaUnicaESType EntidadSucedida {
            get {
                return this.entidadSucedidaField;
            }
            set {
                this.entidadSucedidaField = value;
            }
        }
        
        public RegPrevioGGEEoREDEMEType RegPrevioGGEEoREDEME {
            get {
                return this.regPrevioGGEEoREDEMEField;
            }
            set {
                this.regPrevioGGEEoREDEMEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegPrevioGGEEoREDEMESpecified {
            get {
                return this.regPrevioGGEEoREDEMEFieldSpecified;
            }
            set {
                this.regPrevioGGEEoREDEMEFieldSpecified = value;
            }
        }

        public MacrodatoType Macrodato {
            get {
                return this.macrodatoField;
            }
            set {
                this.macrodatoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MacrodatoSpecified {
            get {
                return this.macrodatoFieldSpecified;
            }
            set {
                this.macrodatoFieldSpecified = value;
            }
        }
        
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
