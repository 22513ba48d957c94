namespace CallaBex.Verifactu.Entities.XSDGenerated.V0 {
    using System.Xml.Serialization;


    /// <summary>
    /// Registro a informar/informado referente a una factura.
    ///Incluye: facturas expedidas en territorio nacional, facturas emitidas por terceros, facturas recibidas, bienes de inversión, facturas de vendedores no establecidos en territorio de aplicación del impuesto, NIF-IVA, y Entregas de bienes relacionadas con adquisiciones intracomunitarias.
    ///La nota de la hoja "CaracteresAceptados" sobre los caracteres admitidos aplica sobre todos los campos de tipo texto del registro de facturación.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaci" +
        "ones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public class RegistroFacturacionType : RegistroSf {
        
        private IDFacturaExpedidaType iDFacturaField;
        
        private ClaveTipoFacturaType tipoFacturaField;
        
        private ClaveTipoRectificativaType tipoRectificativaField;

        private bool tipoRectificativaFieldSpecified;
        
        private IDFacturaARType[] facturasRectificadasField;
        
        private IDFacturaARType[] facturasSustituidasField;
        
        private DesgloseRectificacionType importeRectificacionField;
        
        private string fechaOperacionField;
        
        private string numRegistroAcuerdoFacturacionField;
        
        private string numRegistroAcuerdoSistemaInformaticoField;
        
        private string descripcionOperacionField;
        
        private string refExternaField;
        
        private SimplificadaCualificadaType facturaSimplificadaArticulos72_73Field;

        private bool facturaSimplificadaArticulos72_73FieldSpecified;
        
        private CompletaSinDestinatarioType facturaSinIdentifDestinatarioArticulo61dField;

        private bool facturaSinIdentifDestinatarioArticulo61dFieldSpecified;
        
        private MacrodatoType macrodatoField;

        private bool macrodatoFieldSpecified;
        
        private TercerosODestinatarioType emitidaPorTercerosODestinatarioField;

        private bool emitidaPorTercerosODestinatarioFieldSpecified;
        
        private PersonaFisicaJuridicaType terceroField;
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private DetalleType[] desgloseField;
        
        private string importeTotalField;
        
        private PersonaFisicaJuridicaUnicaESType entidadSucedidaField;
        
        private EncadenamientoFacturaAnteriorType encadenamientoFacturaAnteriorField;
        
        private SistemaInformaticoType sistemaInformaticoField;
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturasSustituida", IsNullable=false)]
        public IDFacturaARType[] FacturasSustituidas {
            get {
                return this.facturasSustituidasField;
            }
            set {
                this.facturasSustituidasField = value;
            }
        }
        
        /// <remarks/>
        public DesgloseRectificacionType ImporteRectificacion {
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
        public string NumRegistroAcuerdoFacturacion {
            get {
                return this.numRegistroAcuerdoFacturacionField;
            }
            set {
                this.numRegistroAcuerdoFacturacionField = value;
            }
        }
        
        /// <remarks/>
        public string NumRegistroAcuerdoSistemaInformatico {
            get {
                return this.numRegistroAcuerdoSistemaInformaticoField;
            }
            set {
                this.numRegistroAcuerdoSistemaInformaticoField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("FacturaSinIdentifDestinatarioArticulo6.1.d")]
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioArticulo61d {
            get {
                return this.facturaSinIdentifDestinatarioArticulo61dField;
            }
            set {
                this.facturaSinIdentifDestinatarioArticulo61dField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSinIdentifDestinatarioArticulo61dSpecified {
            get {
                return this.facturaSinIdentifDestinatarioArticulo61dFieldSpecified;
            }
            set {
                this.facturaSinIdentifDestinatarioArticulo61dFieldSpecified = value;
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
        public TercerosODestinatarioType EmitidaPorTercerosODestinatario {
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
        public PersonaFisicaJuridicaType Tercero {
            get {
                return this.terceroField;
            }
            set {
                this.terceroField = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleDesglose", IsNullable=false)]
        public DetalleType[] Desglose {
            get {
                return this.desgloseField;
            }
            set {
                this.desgloseField = value;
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
        public PersonaFisicaJuridicaUnicaESType EntidadSucedida {
            get {
                return this.entidadSucedidaField;
            }
            set {
                this.entidadSucedidaField = value;
            }
        }
        
        /// <remarks/>
        public EncadenamientoFacturaAnteriorType EncadenamientoFacturaAnterior {
            get {
                return this.encadenamientoFacturaAnteriorField;
            }
            set {
                this.encadenamientoFacturaAnteriorField = value;
            }
        }
        
        /// <remarks/>
        public SistemaInformaticoType SistemaInformatico {
            get {
                return this.sistemaInformaticoField;
            }
            set {
                this.sistemaInformaticoField = value;
            }
        }
    }

    /// <summary>
    /// Sistema informático que genera las facturas y mantiene los registros de facturación (o que emite los registros de facturación).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaci" +
        "ones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public class SistemaInformaticoType {
        
        private string nombreRazonField;
        
        private object itemField;
        
        private string idSistemaInformaticoField;
        
        private string versionField;
        
        private string numeroInstalacionField;
        
        private TipoUsoSistemaType tipoUsoSistemaField;
        
        /// <remarks/>
        public string NombreRazon {
            get {
                return this.nombreRazonField;
            }
            set {
                this.nombreRazonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public string IdSistemaInformatico {
            get {
                return this.idSistemaInformaticoField;
            }
            set {
                this.idSistemaInformaticoField = value;
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string NumeroInstalacion {
            get {
                return this.numeroInstalacionField;
            }
            set {
                this.numeroInstalacionField = value;
            }
        }
        
        /// <remarks/>
        public TipoUsoSistemaType TipoUsoSistema {
            get {
                return this.tipoUsoSistemaField;
            }
            set {
                this.tipoUsoSistemaField = value;
            }
        }
    }

    /// <summary>
    /// Datos que acrediten la integridad de la cadena de los registros de facturación. Se crea obteniendo la huella o huella de un hash del registro de facturación anterior (excepto en los campos en los que se indique que no debe participar).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaci" +
        "ones/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public class DatosControlType {
        
        private string huellaField;
        
        private TipoHashType tipoHashField;
        
        private string fechaGenRegistroField;
        
        private string horaGenRegistroField;
        
        private HusoHorarioGenRegistroType husoHorarioGenRegistroField;
        
        private IncidenciaType incidenciaField;

        private bool incidenciaFieldSpecified;
        
        /// <remarks/>
        public string Huella {
            get {
                return this.huellaField;
            }
            set {
                this.huellaField = value;
            }
        }
        
        /// <remarks/>
        public TipoHashType TipoHash {
            get {
                return this.tipoHashField;
            }
            set {
                this.tipoHashField = value;
            }
        }
        
        /// <remarks/>
        public string FechaGenRegistro {
            get {
                return this.fechaGenRegistroField;
            }
            set {
                this.fechaGenRegistroField = value;
            }
        }
        
        /// <remarks/>
        public string HoraGenRegistro {
            get {
                return this.horaGenRegistroField;
            }
            set {
                this.horaGenRegistroField = value;
            }
        }
        
        /// <remarks/>
        public HusoHorarioGenRegistroType HusoHorarioGenRegistro {
            get {
                return this.husoHorarioGenRegistroField;
            }
            set {
                this.husoHorarioGenRegistroField = value;
            }
        }
        
        /// <remarks/>
        public IncidenciaType Incidencia {
            get {
                return this.incidenciaField;
            }
            set {
                this.incidenciaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncidenciaSpecified {
            get {
                return this.incidenciaFieldSpecified;
            }
            set {
                this.incidenciaFieldSpecified = value;
            }
        }
    }
}
