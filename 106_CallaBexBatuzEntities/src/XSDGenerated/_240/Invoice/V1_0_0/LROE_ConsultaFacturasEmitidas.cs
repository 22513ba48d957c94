namespace CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_0 {

    #region DestinoFinalExpedRecepType

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DestinoFinalExpedRecepType {
        private string descripBienesField;

        private string cantidadField;

        private string fechaOpDeclaradaField;

        private DeclaradoIntracomunitarioType destinatarioFinalField;

        private string baseImponibleValorField;

        private string precioUnitarioField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripBienes {
            get {
                return this.descripBienesField;
            }
            set {
                this.descripBienesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOpDeclarada {
            get {
                return this.fechaOpDeclaradaField;
            }
            set {
                this.fechaOpDeclaradaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeclaradoIntracomunitarioType DestinatarioFinal {
            get {
                return this.destinatarioFinalField;
            }
            set {
                this.destinatarioFinalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BaseImponibleValor {
            get {
                return this.baseImponibleValorField;
            }
            set {
                this.baseImponibleValorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PrecioUnitario {
            get {
                return this.precioUnitarioField;
            }
            set {
                this.precioUnitarioField = value;
            }
        }
    }

    #endregion

    #region InfoExpedicionRecepcionType

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InfoExpedicionRecepcionType {
        private string valorBienesField;

        private CountryMiembroType emPartidaField;

        private bool emPartidaFieldSpecified;

        private CountryMiembroType emLlegadaField;

        private bool emLlegadaFieldSpecified;

        private string fechaExpedicionField;

        private string fechaLlegadaField;

        private string cantidadField;

        private string descripBienesField;

        private string fechaSustitucionField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ValorBienes {
            get {
                return this.valorBienesField;
            }
            set {
                this.valorBienesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryMiembroType EmPartida {
            get {
                return this.emPartidaField;
            }
            set {
                this.emPartidaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmPartidaSpecified {
            get {
                return this.emPartidaFieldSpecified;
            }
            set {
                this.emPartidaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryMiembroType EmLlegada {
            get {
                return this.emLlegadaField;
            }
            set {
                this.emLlegadaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmLlegadaSpecified {
            get {
                return this.emLlegadaFieldSpecified;
            }
            set {
                this.emLlegadaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicion {
            get {
                return this.fechaExpedicionField;
            }
            set {
                this.fechaExpedicionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaLlegada {
            get {
                return this.fechaLlegadaField;
            }
            set {
                this.fechaLlegadaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripBienes {
            get {
                return this.descripBienesField;
            }
            set {
                this.descripBienesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaSustitucion {
            get {
                return this.fechaSustitucionField;
            }
            set {
                this.fechaSustitucionField = value;
            }
        }
    }

    #endregion

    #region OperacionIntracomunitariaPJType

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OperacionIntracomunitariaPJType {
        private InfoExpedicionRecepcionType infoExpedicionRecepcionField;

        private IDRegistroExpInicialType idRegistroExpInicialField;

        private DestinoFinalExpedRecepType destinoFinalExpedRecepField;

        private OtraInfTrascendenciaTributariaType otraInformacionTrascendenciaTributariaField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InfoExpedicionRecepcionType InfoExpedicionRecepcion {
            get {
                return this.infoExpedicionRecepcionField;
            }
            set {
                this.infoExpedicionRecepcionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDRegistroExpInicialType IdRegistroExpInicial {
            get {
                return this.idRegistroExpInicialField;
            }
            set {
                this.idRegistroExpInicialField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DestinoFinalExpedRecepType DestinoFinalExpedRecep {
            get {
                return this.destinoFinalExpedRecepField;
            }
            set {
                this.destinoFinalExpedRecepField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OtraInfTrascendenciaTributariaType OtraInformacionTrascendenciaTributaria {
            get {
                return this.otraInformacionTrascendenciaTributariaField;
            }
            set {
                this.otraInformacionTrascendenciaTributariaField = value;
            }
        }
    }

    #endregion

    #region DepositoPJType

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DepositoPJType {
        private DeclaradoIntracomunitarioType depositarioField;

        private string direccionAlmacenField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeclaradoIntracomunitarioType Depositario {
            get {
                return this.depositarioField;
            }
            set {
                this.depositarioField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DireccionAlmacen {
            get {
                return this.direccionAlmacenField;
            }
            set {
                this.direccionAlmacenField = value;
            }
        }
    }

    #endregion

    #region VentaBienEnConsignaPJType

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VentaBienEnConsignaPJType {
        private ClaveDeclaranteEnum claveDeclaranteField;

        private IDRegistroDeclaradoType idRegistroDeclaradoField;

        private TipoOperacionVentasEnConsignaEnum tipoOperacionField;

        private DeclaradoIntracomunitarioType declaradoField;

        private DeclaradoIntracomunitarioType sustitutoDestinatarioInicialField;

        private DepositoPJType depositoField;

        private OperacionIntracomunitariaPJType operacionIntracomunitariaField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClaveDeclaranteEnum ClaveDeclarante {
            get {
                return this.claveDeclaranteField;
            }
            set {
                this.claveDeclaranteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDRegistroDeclaradoType IdRegistroDeclarado {
            get {
                return this.idRegistroDeclaradoField;
            }
            set {
                this.idRegistroDeclaradoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoOperacionVentasEnConsignaEnum TipoOperacion {
            get {
                return this.tipoOperacionField;
            }
            set {
                this.tipoOperacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeclaradoIntracomunitarioType Declarado {
            get {
                return this.declaradoField;
            }
            set {
                this.declaradoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeclaradoIntracomunitarioType SustitutoDestinatarioInicial {
            get {
                return this.sustitutoDestinatarioInicialField;
            }
            set {
                this.sustitutoDestinatarioInicialField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DepositoPJType Deposito {
            get {
                return this.depositoField;
            }
            set {
                this.depositoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionIntracomunitariaPJType OperacionIntracomunitaria {
            get {
                return this.operacionIntracomunitariaField;
            }
            set {
                this.operacionIntracomunitariaField = value;
            }
        }
    }

    #endregion

    #region OperacionSeguroType

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OperacionSeguroType {
        private DocumentoPersonaType declaradoField;

        private ClaveOperacionSeguroEnum claveOperacionField;

        private string importeTotalField;

        private OtraInformacionTrascendenciaTributariaPJType otraInformacionTrascendenciaTributariaField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoPersonaType Declarado {
            get {
                return this.declaradoField;
            }
            set {
                this.declaradoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ClaveOperacionSeguroEnum ClaveOperacion {
            get {
                return this.claveOperacionField;
            }
            set {
                this.claveOperacionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OtraInformacionTrascendenciaTributariaPJType OtraInformacionTrascendenciaTributaria {
            get {
                return this.otraInformacionTrascendenciaTributariaField;
            }
            set {
                this.otraInformacionTrascendenciaTributariaField = value;
            }
        }
    }

    #endregion
}
