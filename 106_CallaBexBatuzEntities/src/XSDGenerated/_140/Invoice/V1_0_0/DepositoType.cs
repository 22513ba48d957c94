namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DepositoType {
        
        private DocumentoPersonaType depositarioField;
        
        private string direccionAlmacenField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoPersonaType Depositario {
            get {
                return this.depositarioField;
            }
            set {
                this.depositarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DireccionAlmacen {
            get {
                return this.direccionAlmacenField;
            }
            set {
                this.direccionAlmacenField = value;
            }
        }
    }
}
