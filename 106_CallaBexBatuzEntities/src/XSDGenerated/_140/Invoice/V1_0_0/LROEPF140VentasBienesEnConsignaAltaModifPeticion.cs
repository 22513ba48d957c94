namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_2_DeterminadasO" +
        "pIntracomunitarias_VentasBienesEnConsigna_AltaModifPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_2_DeterminadasO" +
        "pIntracomunitarias_VentasBienesEnConsigna_AltaModifPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140VentasBienesEnConsignaAltaModifPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private VentaBienEnConsignaPFType[] ventasEnConsignaField;
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute("VentaEnConsigna", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public VentaBienEnConsignaPFType[] VentasEnConsigna {
            get {
                return this.ventasEnConsignaField;
            }
            set {
                this.ventasEnConsignaField = value;
            }
        }
    }
}
