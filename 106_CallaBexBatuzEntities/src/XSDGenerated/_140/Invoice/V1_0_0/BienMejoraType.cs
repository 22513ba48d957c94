namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class BienMejoraType {
        
        private string referenciaBienField;
        
        private string referenciaBienOriginalField;
        
        private string fechaOperacionField;
        
        private string fechaInicioUtilizacionField;
        
        private TituloEnum tituloField;
        
        private decimal porcentajeAfectacionField;
        
        private bool porcentajeAfectacionFieldSpecified;
        
        private string valorAmortizableInicialField;
        
        private SistemaAmortizacionEnum sistemaAmortizacionField;
        
        private bool sistemaAmortizacionFieldSpecified;
        
        private string amortizacionAcumulada31DiciEjercicioAntField;
        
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
        public string ReferenciaBienOriginal {
            get {
                return this.referenciaBienOriginalField;
            }
            set {
                this.referenciaBienOriginalField = value;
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
        public string FechaInicioUtilizacion {
            get {
                return this.fechaInicioUtilizacionField;
            }
            set {
                this.fechaInicioUtilizacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TituloEnum Titulo {
            get {
                return this.tituloField;
            }
            set {
                this.tituloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal PorcentajeAfectacion {
            get {
                return this.porcentajeAfectacionField;
            }
            set {
                this.porcentajeAfectacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PorcentajeAfectacionSpecified {
            get {
                return this.porcentajeAfectacionFieldSpecified;
            }
            set {
                this.porcentajeAfectacionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ValorAmortizableInicial {
            get {
                return this.valorAmortizableInicialField;
            }
            set {
                this.valorAmortizableInicialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SistemaAmortizacionEnum SistemaAmortizacion {
            get {
                return this.sistemaAmortizacionField;
            }
            set {
                this.sistemaAmortizacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SistemaAmortizacionSpecified {
            get {
                return this.sistemaAmortizacionFieldSpecified;
            }
            set {
                this.sistemaAmortizacionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AmortizacionAcumulada31DiciEjercicioAnt {
            get {
                return this.amortizacionAcumulada31DiciEjercicioAntField;
            }
            set {
                this.amortizacionAcumulada31DiciEjercicioAntField = value;
            }
        }
    }
}
