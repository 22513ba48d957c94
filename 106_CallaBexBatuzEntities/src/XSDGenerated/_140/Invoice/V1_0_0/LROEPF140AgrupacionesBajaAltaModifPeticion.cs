namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_8_2_Agrupaciones" +
        "_Baja_AltaModifPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_8_2_Agrupaciones" +
        "_Baja_AltaModifPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140AgrupacionesBajaAltaModifPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AgrupacionBajaType[] agrupacionesBajaField;
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute("AgrupacionBaja", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AgrupacionBajaType[] AgrupacionesBaja {
            get {
                return this.agrupacionesBajaField;
            }
            set {
                this.agrupacionesBajaField = value;
            }
        }
    }
}
