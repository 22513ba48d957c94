namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DestinoFinalExpedRecepType {
        
        private string descripBienesField;
        
        private string cantidadField;
        
        private string fechaOpDeclaradaField;
        
        private DeclaradoIntracomunitarioType destinatarioFinalField;
        
        private string baseImponibleValorField;
        
        private string precioUnitarioField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripBienes {
            get {
                return this.descripBienesField;
            }
            set {
                this.descripBienesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOpDeclarada {
            get {
                return this.fechaOpDeclaradaField;
            }
            set {
                this.fechaOpDeclaradaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DeclaradoIntracomunitarioType DestinatarioFinal {
            get {
                return this.destinatarioFinalField;
            }
            set {
                this.destinatarioFinalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BaseImponibleValor {
            get {
                return this.baseImponibleValorField;
            }
            set {
                this.baseImponibleValorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PrecioUnitario {
            get {
                return this.precioUnitarioField;
            }
            set {
                this.precioUnitarioField = value;
            }
        }
    }
}
