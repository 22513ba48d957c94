namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_2 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_1_Gastos_Confact" +
        "ura_AltaModifPeticion_V1_0_2.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_1_Gastos_Confact" +
        "ura_AltaModifPeticion_V1_0_2.xsd", IsNullable=false)]
    public partial class LROEPF140GastosConFacturaAltaModifPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private GastoConFacturaType[] gastosField;
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute("Gasto", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public GastoConFacturaType[] Gastos {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DetalleRentaIVAGastoType {
        
        private string epigrafeField;
        
        private BienAfectoIRPFYOIVAEnum bienAfectoIRPFYOIVAField;
        
        private bool bienAfectoIRPFYOIVAFieldSpecified;
        
        private ConceptoEnum conceptoField;
        
        private bool conceptoFieldSpecified;
        
        private string referenciaBienField;
        
        private SiNoEnum inversionSujetoPasivoField;

        private OperacionRecargoEquivalenciaORegimenSimplificadoEnum operacionEnRecargoDeEquivalenciaORegimenSimplificadoField;
        
        private bool operacionEnRecargoDeEquivalenciaORegimenSimplificadoFieldSpecified;
        
        private string baseImponibleField;
        
        private string tipoImpositivoField;
        
        private string cuotaIVASoportadaField;
        
        private string cuotaIVADeducibleField;
        
        private string tipoRecargoEquivalenciaField;
        
        private string cuotaRecargoEquivalenciaField;
        
        private string porcentajeCompensacionREAGYPField;
        
        private string importeCompensacionREAGYPField;
        
        private string importeGastoIRPFField;
        
        private SiNoEnum criterioCobrosYPagosField;
        
        private bool criterioCobrosYPagosFieldSpecified;
        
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
        public BienAfectoIRPFYOIVAEnum BienAfectoIRPFYOIVA {
            get {
                return this.bienAfectoIRPFYOIVAField;
            }
            set {
                this.bienAfectoIRPFYOIVAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BienAfectoIRPFYOIVASpecified {
            get {
                return this.bienAfectoIRPFYOIVAFieldSpecified;
            }
            set {
                this.bienAfectoIRPFYOIVAFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConceptoSpecified {
            get {
                return this.conceptoFieldSpecified;
            }
            set {
                this.conceptoFieldSpecified = value;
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
        public SiNoEnum InversionSujetoPasivo {
            get {
                return this.inversionSujetoPasivoField;
            }
            set {
                this.inversionSujetoPasivoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionRecargoEquivalenciaORegimenSimplificadoEnum OperacionEnRecargoDeEquivalenciaORegimenSimplificado {
            get {
                return this.operacionEnRecargoDeEquivalenciaORegimenSimplificadoField;
            }
            set {
                this.operacionEnRecargoDeEquivalenciaORegimenSimplificadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified {
            get {
                return this.operacionEnRecargoDeEquivalenciaORegimenSimplificadoFieldSpecified;
            }
            set {
                this.operacionEnRecargoDeEquivalenciaORegimenSimplificadoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BaseImponible {
            get {
                return this.baseImponibleField;
            }
            set {
                this.baseImponibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TipoImpositivo {
            get {
                return this.tipoImpositivoField;
            }
            set {
                this.tipoImpositivoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVASoportada {
            get {
                return this.cuotaIVASoportadaField;
            }
            set {
                this.cuotaIVASoportadaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVADeducible {
            get {
                return this.cuotaIVADeducibleField;
            }
            set {
                this.cuotaIVADeducibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TipoRecargoEquivalencia {
            get {
                return this.tipoRecargoEquivalenciaField;
            }
            set {
                this.tipoRecargoEquivalenciaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaRecargoEquivalencia {
            get {
                return this.cuotaRecargoEquivalenciaField;
            }
            set {
                this.cuotaRecargoEquivalenciaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PorcentajeCompensacionREAGYP {
            get {
                return this.porcentajeCompensacionREAGYPField;
            }
            set {
                this.porcentajeCompensacionREAGYPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteCompensacionREAGYP {
            get {
                return this.importeCompensacionREAGYPField;
            }
            set {
                this.importeCompensacionREAGYPField = value;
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
                return this.criterioCobrosYPagosFieldSpecified;
            }
            set {
                this.criterioCobrosYPagosFieldSpecified = value;
            }
        }
    }
}
