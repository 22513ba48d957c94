namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class ImportesTrimestresType {
        
        private string importeTrimestre1Field;
        
        private string importeTrimestre2Field;
        
        private string importeTrimestre3Field;
        
        private string importeTrimestre4Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteTrimestre1 {
            get {
                return this.importeTrimestre1Field;
            }
            set {
                this.importeTrimestre1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteTrimestre2 {
            get {
                return this.importeTrimestre2Field;
            }
            set {
                this.importeTrimestre2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteTrimestre3 {
            get {
                return this.importeTrimestre3Field;
            }
            set {
                this.importeTrimestre3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteTrimestre4 {
            get {
                return this.importeTrimestre4Field;
            }
            set {
                this.importeTrimestre4Field = value;
            }
        }
    }
}
