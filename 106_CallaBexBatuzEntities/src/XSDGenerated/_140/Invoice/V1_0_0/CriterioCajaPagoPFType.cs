namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class CriterioCajaPagoPFType {
        
        private string epigrafeField;
        
        private OperacionOriginalPagoType operacionOriginalField;
        
        private string fechaPagoField;
        
        private string importePagadoField;
        
        private string cuotaIVASoportadaField;
        
        private string cuotaIVADeducibleField;
        
        private string importeGastoIRPFField;
        
        private MedioDeCobroPagoEnum medioDePagoField;
        
        private bool medioDePagoFieldSpecified;
        
        private string descripcionMedioField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionOriginalPagoType OperacionOriginal {
            get {
                return this.operacionOriginalField;
            }
            set {
                this.operacionOriginalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaPago {
            get {
                return this.fechaPagoField;
            }
            set {
                this.fechaPagoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImportePagado {
            get {
                return this.importePagadoField;
            }
            set {
                this.importePagadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVASoportada {
            get {
                return this.cuotaIVASoportadaField;
            }
            set {
                this.cuotaIVASoportadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVADeducible {
            get {
                return this.cuotaIVADeducibleField;
            }
            set {
                this.cuotaIVADeducibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteGastoIRPF {
            get {
                return this.importeGastoIRPFField;
            }
            set {
                this.importeGastoIRPFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MedioDeCobroPagoEnum MedioDePago {
            get {
                return this.medioDePagoField;
            }
            set {
                this.medioDePagoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MedioDePagoSpecified {
            get {
                return this.medioDePagoFieldSpecified;
            }
            set {
                this.medioDePagoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripcionMedio {
            get {
                return this.descripcionMedioField;
            }
            set {
                this.descripcionMedioField = value;
            }
        }
    }
}
