namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_3 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class CabeceraFacturaType {
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        private SiNoEnum facturaSimplificadaField;
        
        private bool facturaSimplificadaFieldSpecified;
        
        private SiNoEnum facturaEmitidaSustitucionSimplificadaField;
        
        private bool facturaEmitidaSustitucionSimplificadaFieldSpecified;
        
        private SiNoEnum asientoResumenField;
        
        private bool asientoResumenFieldSpecified;
        
        private string numFacturaFinField;
        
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
        public SiNoEnum FacturaSimplificada {
            get {
                return this.facturaSimplificadaField;
            }
            set {
                this.facturaSimplificadaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaSimplificadaSpecified {
            get {
                return this.facturaSimplificadaFieldSpecified;
            }
            set {
                this.facturaSimplificadaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum FacturaEmitidaSustitucionSimplificada {
            get {
                return this.facturaEmitidaSustitucionSimplificadaField;
            }
            set {
                this.facturaEmitidaSustitucionSimplificadaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaEmitidaSustitucionSimplificadaSpecified {
            get {
                return this.facturaEmitidaSustitucionSimplificadaFieldSpecified;
            }
            set {
                this.facturaEmitidaSustitucionSimplificadaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum AsientoResumen {
            get {
                return this.asientoResumenField;
            }
            set {
                this.asientoResumenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AsientoResumenSpecified {
            get {
                return this.asientoResumenFieldSpecified;
            }
            set {
                this.asientoResumenFieldSpecified = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("IDFacturaRectificadaSustituida", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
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
    public partial class FacturaSinSGType {
        
        private DocumentoPersonaCodigoPostalType[] destinatariosField;
        
        private SiNoEnum variosDestinatariosField;
        
        private bool variosDestinatariosFieldSpecified;
        
        private EmitidaPorTercerosEnum emitidaPorTercerosODestinatarioField;
        
        private bool emitidaPorTercerosODestinatarioFieldSpecified;
        
        private CabeceraFacturaType cabeceraFacturaField;
        
        private DatosFacturaIngresoType datosFacturaField;
        
        private TipoDesgloseType tipoDesgloseField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("IDDestinatario", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DocumentoPersonaCodigoPostalType[] Destinatarios {
            get {
                return this.destinatariosField;
            }
            set {
                this.destinatariosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum VariosDestinatarios {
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
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EmitidaPorTercerosEnum EmitidaPorTercerosODestinatario {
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
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CabeceraFacturaType CabeceraFactura {
            get {
                return this.cabeceraFacturaField;
            }
            set {
                this.cabeceraFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatosFacturaIngresoType DatosFactura {
            get {
                return this.datosFacturaField;
            }
            set {
                this.datosFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoDesgloseType TipoDesglose {
            get {
                return this.tipoDesgloseField;
            }
            set {
                this.tipoDesgloseField = value;
            }
        }
    }
}
