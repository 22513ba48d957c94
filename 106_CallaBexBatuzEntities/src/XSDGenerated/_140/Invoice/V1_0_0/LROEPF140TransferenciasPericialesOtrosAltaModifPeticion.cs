namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_1_DeterminadasO" +
        "pIntracomunitarias_TransfPericialesOtros_AltaModifPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_1_DeterminadasO" +
        "pIntracomunitarias_TransfPericialesOtros_AltaModifPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140TransferenciasPericialesOtrosAltaModifPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private TransferenciaPericialOtroPFType[] transferenciasPericialesOtrosField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TransferenciaPericialOtro", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public TransferenciaPericialOtroPFType[] TransferenciasPericialesOtros {
            get {
                return this.transferenciasPericialesOtrosField;
            }
            set {
                this.transferenciasPericialesOtrosField = value;
            }
        }
    }
}
