namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/" +
        "es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class RegistroFacturacionAltaType {
        
        private VersionType iDVersionField;
        
        private IDFacturaExpedidaType iDFacturaField;
        
        private string refExternaField;
        
        private string nombreRazonEmisorField;
        
        private SubsanacionType subsanacionField;
        
        private bool subsanacionFieldSpecified;
        
        private RechazoPrevioType rechazoPrevioField;
        
        private bool rechazoPrevioFieldSpecified;
        
        private ClaveTipoFacturaType tipoFacturaField;
        
        private ClaveTipoRectificativaType tipoRectificativaField;
        
        private bool tipoRectificativaFieldSpecified;
        
        private IDFacturaARType[] facturasRectificadasField;
        
        private IDFacturaARType[] facturasSustituidasField;
        
        private DesgloseRectificacionType importeRectificacionField;
        
        private string fechaOperacionField;
        
        private string descripcionOperacionField;
        
        private SimplificadaCualificadaType facturaSimplificadaArt7273Field;
        
        private bool facturaSimplificadaArt7273FieldSpecified;
        
        private CompletaSinDestinatarioType facturaSinIdentifDestinatarioArt61dField;
        
        private bool facturaSinIdentifDestinatarioArt61dFieldSpecified;
        
        private MacrodatoType macrodatoField;
        
        private bool macrodatoFieldSpecified;
        
        private TercerosODestinatarioType emitidaPorTerceroODestinatarioField;
        
        private bool emitidaPorTerceroODestinatarioFieldSpecified;
        
        private PersonaFisicaJuridicaType terceroField;
        
        private PersonaFisicaJuridicaType[] destinatariosField;
        
        private CuponType cuponField;
        
        private bool cuponFieldSpecified;
        
        private DetalleType[] desgloseField;
        
        private string cuotaTotalField;
        
        private string importeTotalField;
        
        private RegistroFacturacionAltaTypeEncadenamiento encadenamientoField;
        
        private SistemaInformaticoType sistemaInformaticoField;
        
        private System.DateTime fechaHoraHusoGenRegistroField;
        
        private string numRegistroAcuerdoFacturacionField;
        
        private string idAcuerdoSistemaInformaticoField;
        
        private TipoHuellaType tipoHuellaField;
        
        private string huellaField;
        
        private SignatureType signatureField;

        /// <remarks/>
        public VersionType IDVersion
        {
            get
            {
                return this.iDVersionField;
            }
            set
            {
                this.iDVersionField = value;
            }
        }

        /// <remarks/>
        public IDFacturaExpedidaType IDFactura
        {
            get
            {
                return this.iDFacturaField;
            }
            set
            {
                this.iDFacturaField = value;
            }
        }

        /// <remarks/>
        public string RefExterna
        {
            get
            {
                return this.refExternaField;
            }
            set
            {
                this.refExternaField = value;
            }
        }

        /// <remarks/>
        public string NombreRazonEmisor
        {
            get
            {
                return this.nombreRazonEmisorField;
            }
            set
            {
                this.nombreRazonEmisorField = value;
            }
        }

        /// <remarks/>
        public SubsanacionType Subsanacion
        {
            get
            {
                return this.subsanacionField;
            }
            set
            {
                this.subsanacionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubsanacionSpecified
        {
            get
            {
                return this.subsanacionFieldSpecified;
            }
            set
            {
                this.subsanacionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public RechazoPrevioType RechazoPrevio
        {
            get
            {
                return this.rechazoPrevioField;
            }
            set
            {
                this.rechazoPrevioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RechazoPrevioSpecified
        {
            get
            {
                return this.rechazoPrevioFieldSpecified;
            }
            set
            {
                this.rechazoPrevioFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ClaveTipoFacturaType TipoFactura
        {
            get
            {
                return this.tipoFacturaField;
            }
            set
            {
                this.tipoFacturaField = value;
            }
        }

        /// <remarks/>
        public ClaveTipoRectificativaType TipoRectificativa
        {
            get
            {
                return this.tipoRectificativaField;
            }
            set
            {
                this.tipoRectificativaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoRectificativaSpecified
        {
            get
            {
                return this.tipoRectificativaFieldSpecified;
            }
            set
            {
                this.tipoRectificativaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaRectificada", IsNullable=false)]
        public IDFacturaARType[] FacturasRectificadas
        {
            get
            {
                return this.facturasRectificadasField;
            }
            set
            {
                this.facturasRectificadasField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaSustituida", IsNullable=false)]
        public IDFacturaARType[] FacturasSustituidas
        {
            get
            {
                return this.facturasSustituidasField;
            }
            set
            {
                this.facturasSustituidasField = value;
            }
        }

        /// <remarks/>
        public DesgloseRectificacionType ImporteRectificacion
        {
            get
            {
                return this.importeRectificacionField;
            }
            set
            {
                this.importeRectificacionField = value;
            }
        }

        /// <remarks/>
        public string FechaOperacion
        {
            get
            {
                return this.fechaOperacionField;
            }
            set
            {
                this.fechaOperacionField = value;
            }
        }

        /// <remarks/>
        public string DescripcionOperacion
        {
            get
            {
                return this.descripcionOperacionField;
            }
            set
            {
                this.descripcionOperacionField = value;
            }
        }

        /// <remarks/>
        public SimplificadaCualificadaType FacturaSimplificadaArt7273
        {
            get
            {
                return this.facturaSimplificadaArt7273Field;
            }
            set
            {
                this.facturaSimplificadaArt7273Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSimplificadaArt7273Specified
        {
            get
            {
                return this.facturaSimplificadaArt7273FieldSpecified;
            }
            set
            {
                this.facturaSimplificadaArt7273FieldSpecified = value;
            }
        }

        /// <remarks/>
        public CompletaSinDestinatarioType FacturaSinIdentifDestinatarioArt61d
        {
            get
            {
                return this.facturaSinIdentifDestinatarioArt61dField;
            }
            set
            {
                this.facturaSinIdentifDestinatarioArt61dField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSinIdentifDestinatarioArt61dSpecified
        {
            get
            {
                return this.facturaSinIdentifDestinatarioArt61dFieldSpecified;
            }
            set
            {
                this.facturaSinIdentifDestinatarioArt61dFieldSpecified = value;
            }
        }

        /// <remarks/>
        public MacrodatoType Macrodato
        {
            get
            {
                return this.macrodatoField;
            }
            set
            {
                this.macrodatoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MacrodatoSpecified
        {
            get
            {
                return this.macrodatoFieldSpecified;
            }
            set
            {
                this.macrodatoFieldSpecified = value;
            }
        }

        /// <remarks/>
        public TercerosODestinatarioType EmitidaPorTerceroODestinatario
        {
            get
            {
                return this.emitidaPorTerceroODestinatarioField;
            }
            set
            {
                this.emitidaPorTerceroODestinatarioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmitidaPorTerceroODestinatarioSpecified
        {
            get
            {
                return this.emitidaPorTerceroODestinatarioFieldSpecified;
            }
            set
            {
                this.emitidaPorTerceroODestinatarioFieldSpecified = value;
            }
        }

        /// <remarks/>
        public PersonaFisicaJuridicaType Tercero
        {
            get
            {
                return this.terceroField;
            }
            set
            {
                this.terceroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("IDDestinatario", IsNullable=false)]
        public PersonaFisicaJuridicaType[] Destinatarios
        {
            get
            {
                return this.destinatariosField;
            }
            set
            {
                this.destinatariosField = value;
            }
        }

        /// <remarks/>
        public CuponType Cupon
        {
            get
            {
                return this.cuponField;
            }
            set
            {
                this.cuponField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CuponSpecified
        {
            get
            {
                return this.cuponFieldSpecified;
            }
            set
            {
                this.cuponFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleDesglose", IsNullable=false)]
        public DetalleType[] Desglose
        {
            get
            {
                return this.desgloseField;
            }
            set
            {
                this.desgloseField = value;
            }
        }

        /// <remarks/>
        public string CuotaTotal
        {
            get
            {
                return this.cuotaTotalField;
            }
            set
            {
                this.cuotaTotalField = value;
            }
        }

        /// <remarks/>
        public string ImporteTotal
        {
            get
            {
                return this.importeTotalField;
            }
            set
            {
                this.importeTotalField = value;
            }
        }

        /// <remarks/>
        public RegistroFacturacionAltaTypeEncadenamiento Encadenamiento
        {
            get
            {
                return this.encadenamientoField;
            }
            set
            {
                this.encadenamientoField = value;
            }
        }

        /// <remarks/>
        public SistemaInformaticoType SistemaInformatico
        {
            get
            {
                return this.sistemaInformaticoField;
            }
            set
            {
                this.sistemaInformaticoField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaHoraHusoGenRegistro
        {
            get
            {
                return this.fechaHoraHusoGenRegistroField;
            }
            set
            {
                this.fechaHoraHusoGenRegistroField = value;
            }
        }

        /// <remarks/>
        public string NumRegistroAcuerdoFacturacion
        {
            get
            {
                return this.numRegistroAcuerdoFacturacionField;
            }
            set
            {
                this.numRegistroAcuerdoFacturacionField = value;
            }
        }

        /// <remarks/>
        public string IdAcuerdoSistemaInformatico
        {
            get
            {
                return this.idAcuerdoSistemaInformaticoField;
            }
            set
            {
                this.idAcuerdoSistemaInformaticoField = value;
            }
        }

        /// <remarks/>
        public TipoHuellaType TipoHuella
        {
            get
            {
                return this.tipoHuellaField;
            }
            set
            {
                this.tipoHuellaField = value;
            }
        }

        /// <remarks/>
        public string Huella
        {
            get
            {
                return this.huellaField;
            }
            set
            {
                this.huellaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature
        {
            get
            {
                return this.signatureField;
            }
            set
            {
                this.signatureField = value;
            }
        }
    }
}
