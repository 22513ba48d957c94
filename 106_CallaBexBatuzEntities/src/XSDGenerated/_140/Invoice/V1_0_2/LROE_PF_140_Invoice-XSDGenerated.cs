namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_2 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_1_Ingresos_ConfacturaConSG_AltaPeticion_V1_0_2.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_1_Ingresos_ConfacturaConSG_AltaPeticion_V1_0_2.xsd", IsNullable=false)]
    public partial class LROEPF140IngresosConFacturaConSGAltaPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private IngresoConSGCodificadoType[] ingresosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IngresoConSGCodificado", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public IngresoConSGCodificadoType[] Ingresos {
            get {
                return this.ingresosField;
            }
            set {
                this.ingresosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_2_Gastos_Sinfactura_AltaModifPeticion_V1_0_2.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_2_Gastos_Sinfactura_AltaModifPeticion_V1_0_2.xsd", IsNullable=false)]
    public partial class LROEPF140GastosSinFacturaAltaModifPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private GastoSinFacturaType[] gastosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("GastoSinFactura", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GastoSinFacturaType[] Gastos {
            get {
                return this.gastosField;
            }
            set {
                this.gastosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_3_Ingresos_Sinfactura_AltaModifPeticion_V1_0_2.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_3_Ingresos_Sinfactura_AltaModifPeticion_V1_0_2.xsd", IsNullable=false)]
    public partial class LROEPF140IngresosSinFacturaAltaModifPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private IngresoSinFacturaType[] ingresosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IngresoSinFactura", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public IngresoSinFacturaType[] Ingresos {
            get {
                return this.ingresosField;
            }
            set {
                this.ingresosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum BienAfectoIRPFYOIVAEnum {
        
        /// <remarks/>
        SiProporcionioenteRevisable,
        
        /// <remarks/>
        No,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum OperacionRecargoEquivalenciaORegimenSimplificadoEnum {
        
        /// <remarks/>
        Si,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class GastoConFacturaType {
        
        private DocumentoPersonaType emisorFacturaRecibidaField;
        
        private CabeceraFacturaGastosRecibidasType cabeceraFacturaField;
        
        private DatosFacturaGastoType datosFacturaField;
        
        private DetalleRentaIVAGastoType[] rentaIVAField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoPersonaType EmisorFacturaRecibida {
            get {
                return this.emisorFacturaRecibidaField;
            }
            set {
                this.emisorFacturaRecibidaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CabeceraFacturaGastosRecibidasType CabeceraFactura {
            get {
                return this.cabeceraFacturaField;
            }
            set {
                this.cabeceraFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatosFacturaGastoType DatosFactura {
            get {
                return this.datosFacturaField;
            }
            set {
                this.datosFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleRentaIVAGasto", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DetalleRentaIVAGastoType[] RentaIVA {
            get {
                return this.rentaIVAField;
            }
            set {
                this.rentaIVAField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class Cabecera140Type {
        
        private Modelo140Enum modeloField;
        
        private CapituloModelo140Enum capituloField;
        
        private SubcapituloModelo140Enum subcapituloField;
        
        private bool subcapituloSpecifiedField;
        
        private OperacionEnum operacionField;
        
        private IDVersionEnum versionField;
        
        private int ejercicioField;
        
        private NIFPersonaType obligadoTributarioField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Modelo140Enum Modelo {
            get {
                return this.modeloField;
            }
            set {
                this.modeloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CapituloModelo140Enum Capitulo {
            get {
                return this.capituloField;
            }
            set {
                this.capituloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SubcapituloModelo140Enum Subcapitulo {
            get {
                return this.subcapituloField;
            }
            set {
                this.subcapituloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubcapituloSpecified {
            get {
                return this.subcapituloSpecifiedField;
            }
            set {
                this.subcapituloSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionEnum Operacion {
            get {
                return this.operacionField;
            }
            set {
                this.operacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDVersionEnum Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Ejercicio {
            get {
                return this.ejercicioField;
            }
            set {
                this.ejercicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NIFPersonaType ObligadoTributario {
            get {
                return this.obligadoTributarioField;
            }
            set {
                this.obligadoTributarioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IngresoConSGCodificadoType {
        
        private string ticketBaiField;
        
        private DetalleRentaIngresosType[] rentaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TicketBai {
            get {
                return this.ticketBaiField;
            }
            set {
                this.ticketBaiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleRentaIngresos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DetalleRentaIngresosType[] Renta {
            get {
                return this.rentaField;
            }
            set {
                this.rentaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class GastoSinFacturaType {
        
        private DocumentoPersonaType contraparteDeclaradaProveedoraField;
        
        private string fechaOperacionField;
        
        private RentaGastosLineaType rentaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoPersonaType ContraparteDeclaradaProveedora {
            get {
                return this.contraparteDeclaradaProveedoraField;
            }
            set {
                this.contraparteDeclaradaProveedoraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RentaGastosLineaType Renta {
            get {
                return this.rentaField;
            }
            set {
                this.rentaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IngresoSinFacturaType {
        
        private TipoIngresoEnum tipoIngresoField;
        
        private string descripcionIngresoField;
        
        private DocumentoPersonaType pagadorField;
        
        private string fechaOperacionField;
        
        private DetalleRentaIngresosSinFacturaType rentaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoIngresoEnum TipoIngreso {
            get {
                return this.tipoIngresoField;
            }
            set {
                this.tipoIngresoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripcionIngreso {
            get {
                return this.descripcionIngresoField;
            }
            set {
                this.descripcionIngresoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoPersonaType Pagador {
            get {
                return this.pagadorField;
            }
            set {
                this.pagadorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DetalleRentaIngresosSinFacturaType Renta {
            get {
                return this.rentaField;
            }
            set {
                this.rentaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DocumentoPersonaType {
        
        private object itemField;
        
        private string apellidosNombreRazonSocialField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApellidosNombreRazonSocial {
            get {
                return this.apellidosNombreRazonSocialField;
            }
            set {
                this.apellidosNombreRazonSocialField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class CabeceraFacturaGastosRecibidasType {
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string numFacturaFinField;
        
        private string fechaExpedicionFacturaField;
        
        private string fechaOperacionField;
        
        private string fechaRecepcionField;
        
        private ClaveTipoFacturaGastosEnum tipoFacturaField;
        
        private FacturaRectificativaImporteType facturaRectificativaField;
        
        private IDFacturaType[] facturasRectificadasSustituidasField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerieFactura {
            get {
                return this.serieFacturaField;
            }
            set {
                this.serieFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFactura {
            get {
                return this.numFacturaField;
            }
            set {
                this.numFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFacturaFin {
            get {
                return this.numFacturaFinField;
            }
            set {
                this.numFacturaFinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaRecepcion {
            get {
                return this.fechaRecepcionField;
            }
            set {
                this.fechaRecepcionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClaveTipoFacturaGastosEnum TipoFactura {
            get {
                return this.tipoFacturaField;
            }
            set {
                this.tipoFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FacturaRectificativaImporteType FacturaRectificativa {
            get {
                return this.facturaRectificativaField;
            }
            set {
                this.facturaRectificativaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFactura", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public IDFacturaType[] FacturasRectificadasSustituidas {
            get {
                return this.facturasRectificadasSustituidasField;
            }
            set {
                this.facturasRectificadasSustituidasField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DatosFacturaGastoType {
        
        private string descripcionOperacionField;
        
        private IDClaveGastoType[] clavesField;
        
        private string importeTotalFacturaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripcionOperacion {
            get {
                return this.descripcionOperacionField;
            }
            set {
                this.descripcionOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IDClaveGasto", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public IDClaveGastoType[] Claves {
            get {
                return this.clavesField;
            }
            set {
                this.clavesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteTotalFactura {
            get {
                return this.importeTotalFacturaField;
            }
            set {
                this.importeTotalFacturaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum Modelo140Enum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("140")]
        Item140,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum CapituloModelo140Enum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum SubcapituloModelo140Enum {
        
        /// <remarks/>
        Cap1tem3,
        
        /// <remarks/>
        CRITERIO_CAJA_COBROS_PAGOS_COBROS,
        
        /// <remarks/>
        Sc20,
        
        /// <remarks/>
        Sc30,
        
        /// <remarks/>
        Sc40,
        
        /// <remarks/>
        RecibidasConFactura,
        
        /// <remarks/>
        ARRENDAMIENTO_LOCALES_NEGOCIO,
        
        /// <remarks/>
        IngresosSinFactura,
        
        /// <remarks/>
        BienesConRegistro,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        
        /// <remarks/>
        GastosSinFactura,
        
        /// <remarks/>
        NROperacionesSuperiores6000Euros,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum OperacionEnum {
        
        /// <remarks/>
        Venta,
        
        /// <remarks/>
        Correccion,
        
        /// <remarks/>
        Borrar,
        
        /// <remarks/>
        Compra,
        
        /// <remarks/>
        CorreccionCompra,
        
        /// <remarks/>
        BorrarCompra,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum IDVersionEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1.0")]
        Item10,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class NIFPersonaType {
        
        private string nIFField;
        
        private string apellidosNombreRazonSocialField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NIF {
            get {
                return this.nIFField;
            }
            set {
                this.nIFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApellidosNombreRazonSocial {
            get {
                return this.apellidosNombreRazonSocialField;
            }
            set {
                this.apellidosNombreRazonSocialField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DetalleRentaIngresosType {
        
        private string epigrafeField;
        
        private SiNoEnum ingresoAComputarIRPFDiferenteBaseImpoIVAField;
        
        private bool ingresoAComputarIRPFDiferenteBaseImpoIVASpecifiedField;
        
        private string importeIngresoIRPFField;
        
        private SiNoEnum criterioCobrosYPagosField;
        
        private bool criterioCobrosYPagosSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum IngresoAComputarIRPFDiferenteBaseImpoIVA {
            get {
                return this.ingresoAComputarIRPFDiferenteBaseImpoIVAField;
            }
            set {
                this.ingresoAComputarIRPFDiferenteBaseImpoIVAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IngresoAComputarIRPFDiferenteBaseImpoIVASpecified {
            get {
                return this.ingresoAComputarIRPFDiferenteBaseImpoIVASpecifiedField;
            }
            set {
                this.ingresoAComputarIRPFDiferenteBaseImpoIVASpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteIngresoIRPF {
            get {
                return this.importeIngresoIRPFField;
            }
            set {
                this.importeIngresoIRPFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum CriterioCobrosYPagos {
            get {
                return this.criterioCobrosYPagosField;
            }
            set {
                this.criterioCobrosYPagosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CriterioCobrosYPagosSpecified {
            get {
                return this.criterioCobrosYPagosSpecifiedField;
            }
            set {
                this.criterioCobrosYPagosSpecifiedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class RentaGastosLineaType {
        
        private string epigrafeField;
        
        private ConceptoEnum conceptoField;
        
        private int lineaField;
        
        private string referenciaBienField;
        
        private string importeGastoIRPFField;
        
        private SiNoEnum criterioCobrosYPagosField;
        
        private bool criterioCobrosYPagosSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConceptoEnum Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Linea {
            get {
                return this.lineaField;
            }
            set {
                this.lineaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenciaBien {
            get {
                return this.referenciaBienField;
            }
            set {
                this.referenciaBienField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteGastoIRPF {
            get {
                return this.importeGastoIRPFField;
            }
            set {
                this.importeGastoIRPFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum CriterioCobrosYPagos {
            get {
                return this.criterioCobrosYPagosField;
            }
            set {
                this.criterioCobrosYPagosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CriterioCobrosYPagosSpecified {
            get {
                return this.criterioCobrosYPagosSpecifiedField;
            }
            set {
                this.criterioCobrosYPagosSpecifiedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum TipoIngresoEnum {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DetalleRentaIngresosSinFacturaType {
        
        private string epigrafeField;
        
        private int lineaField;
        
        private string importeIngresoIRPFField;
        
        private SiNoEnum criterioCobrosYPagosField;
        
        private bool criterioCobrosYPagosSpecifiedField;
        
        private string retencionSoportadaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Linea {
            get {
                return this.lineaField;
            }
            set {
                this.lineaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteIngresoIRPF {
            get {
                return this.importeIngresoIRPFField;
            }
            set {
                this.importeIngresoIRPFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum CriterioCobrosYPagos {
            get {
                return this.criterioCobrosYPagosField;
            }
            set {
                this.criterioCobrosYPagosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CriterioCobrosYPagosSpecified {
            get {
                return this.criterioCobrosYPagosSpecifiedField;
            }
            set {
                this.criterioCobrosYPagosSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RetencionSoportada {
            get {
                return this.retencionSoportadaField;
            }
            set {
                this.retencionSoportadaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDOtroType {
        
        private CountryType codigoPaisField;
        
        private bool codigoPaisSpecifiedField;
        
        private TipoDocumentoIdentificativoEnum iDTypeField;
        
        private string iDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryType CodigoPais {
            get {
                return this.codigoPaisField;
            }
            set {
                this.codigoPaisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoPaisSpecified {
            get {
                return this.codigoPaisSpecifiedField;
            }
            set {
                this.codigoPaisSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoDocumentoIdentificativoEnum IDType {
            get {
                return this.iDTypeField;
            }
            set {
                this.iDTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum ClaveTipoFacturaGastosEnum {
        
        /// <remarks/>
        OperacionEnRecargoDeEquivalencia,
        
        /// <remarks/>
        FacturaRectificativaArt7_2y7_3,
        
        /// <remarks/>
        FacturaRectificativaPorSustitucion,
        
        /// <remarks/>
        FacturaRectificativaPorDiferencias,
        
        /// <remarks/>
        OperacionDelRegimenesimplificado,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class FacturaRectificativaImporteType {
        
        private ClaveCodigoFacturaRectificativaEnum codigoField;
        
        private ClaveTipoRectificativaEnum tipoField;
        
        private ImporteRectificacionSustitutivaType importeRectificacionSustitutivaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClaveCodigoFacturaRectificativaEnum Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClaveTipoRectificativaEnum Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ImporteRectificacionSustitutivaType ImporteRectificacionSustitutiva {
            get {
                return this.importeRectificacionSustitutivaField;
            }
            set {
                this.importeRectificacionSustitutivaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDFacturaType {
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerieFactura {
            get {
                return this.serieFacturaField;
            }
            set {
                this.serieFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFactura {
            get {
                return this.numFacturaField;
            }
            set {
                this.numFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDClaveGastoType {
        
        private OperacionTrascendenciaTributariaGastoEnum claveRegimenIvaOpTrascendenciaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionTrascendenciaTributariaGastoEnum ClaveRegimenIvaOpTrascendencia {
            get {
                return this.claveRegimenIvaOpTrascendenciaField;
            }
            set {
                this.claveRegimenIvaOpTrascendenciaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum SiNoEnum {
        
        /// <remarks/>
        NO,
        
        /// <remarks/>
        SI,
        
        /// <remarks/>
        S,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <remarks/>
        Si,
        
        /// <remarks/>
        No,
        
        /// <remarks/>
        Yes,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum ConceptoEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("600")]
        Item600,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("601")]
        Item601,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("602")]
        Item602,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("606")]
        Item606,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("607")]
        Item607,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("608")]
        Item608,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("609")]
        Item609,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("620")]
        Item620,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("621")]
        Item621,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("622")]
        Item622,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("623")]
        Item623,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("624")]
        Item624,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("625")]
        Item625,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("626")]
        Item626,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("627")]
        Item627,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("628")]
        Item628,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("629")]
        Item629,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("631")]
        Item631,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("634")]
        Item634,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("639")]
        Item639,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("640")]
        Item640,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("641")]
        Item641,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("64201")]
        Item64201,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("64202")]
        Item64202,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("643")]
        Item643,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("644")]
        Item644,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("649")]
        Item649,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("65")]
        Item65,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("66")]
        Item66,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("67")]
        Item67,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("680")]
        Item680,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("681")]
        Item681,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("682")]
        Item682,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("69")]
        Item69,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum CountryType {
        
        /// <remarks/>
        ES,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum TipoDocumentoIdentificativoEnum {
        
        /// <remarks/>
        NIF,
        
        /// <remarks/>
        NIFa16,
        
        /// <remarks/>
        Pasaporte,
        
        /// <remarks/>
        DocumentoOficialPais,
        
        /// <remarks/>
        DocumentoCertificadoPaisResidencia,
        
        /// <remarks/>
        NifConPrefijoPais,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum ClaveCodigoFacturaRectificativaEnum {
        
        /// <remarks/>
        R4,
        
        /// <remarks/>
        R1,
        
        /// <remarks/>
        R2,
        
        /// <remarks/>
        R3,
        
        /// <remarks/>
        R5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum ClaveTipoRectificativaEnum {
        
        /// <remarks/>
        Incremental,
        
        /// <remarks/>
        Sustitutiva,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class ImporteRectificacionSustitutivaType {
        
        private string baseRectificadaField;
        
        private string cuotaRectificadaField;
        
        private string cuotaRecargoRectificadaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BaseRectificada {
            get {
                return this.baseRectificadaField;
            }
            set {
                this.baseRectificadaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaRectificada {
            get {
                return this.cuotaRectificadaField;
            }
            set {
                this.cuotaRectificadaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaRecargoRectificada {
            get {
                return this.cuotaRecargoRectificadaField;
            }
            set {
                this.cuotaRecargoRectificadaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum OperacionTrascendenciaTributariaGastoEnum {
        
        /// <remarks/>
        RegimenGeneral,
        
        /// <remarks/>
        AdquisicionesIntracomunitarias,
        
        /// <remarks/>
        CriterioCaja,
        
        /// <remarks/>
        CompensacionesREAGP,
        
        /// <remarks/>
        BienesUsados,
        
        /// <remarks/>
        IPSI_IGIC,
        
        /// <remarks/>
        ArrendamientoLocal,
        
        /// <remarks/>
        ImportacionSinDUA,
        
        /// <remarks/>
        RectificacionConCuotaTributaria,
        
        /// <remarks/>
        RectificacionConDiferencias,
        
        /// <remarks/>
        DevoluciónCompensaciónREAGYP,
    }
}
