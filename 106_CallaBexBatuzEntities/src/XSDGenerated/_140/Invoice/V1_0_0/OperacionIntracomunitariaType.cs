namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class OperacionIntracomunitariaType {
        
        private InfoExpedicionRecepcionType infoExpedicionRecepcionField;
        
        private IDRegistroExpInicialType idRegistroExpInicialField;
        
        private DestinoFinalExpedRecepType destinoFinalExpedRecepField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InfoExpedicionRecepcionType InfoExpedicionRecepcion {
            get {
                return this.infoExpedicionRecepcionField;
            }
            set {
                this.infoExpedicionRecepcionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDRegistroExpInicialType IdRegistroExpInicial {
            get {
                return this.idRegistroExpInicialField;
            }
            set {
                this.idRegistroExpInicialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DestinoFinalExpedRecepType DestinoFinalExpedRecep {
            get {
                return this.destinoFinalExpedRecepField;
            }
            set {
                this.destinoFinalExpedRecepField = value;
            }
        }
    }
}
