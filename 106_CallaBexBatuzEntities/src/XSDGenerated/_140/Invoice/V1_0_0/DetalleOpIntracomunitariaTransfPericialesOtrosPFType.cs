namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DetalleOpIntracomunitariaTransfPericialesOtrosPFType {
        
        private TipoOperacionIntracomunitariaEnum tipoOperacionField;
        
        private TipoDeclaradoEnum claveDeclaradoField;
        
        private CountryMiembroType codigoEstadoMiembroOrigenODestinoField;
        
        private int plazoOperacionField;
        
        private bool plazoOperacionFieldSpecified;
        
        private string descripcionBienesField;
        
        private string direccionOperadorField;
        
        private string otrasFacturasDocumentacionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoOperacionIntracomunitariaEnum TipoOperacion {
            get {
                return this.tipoOperacionField;
            }
            set {
                this.tipoOperacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoDeclaradoEnum ClaveDeclarado {
            get {
                return this.claveDeclaradoField;
            }
            set {
                this.claveDeclaradoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryMiembroType CodigoEstadoMiembroOrigenODestino {
            get {
                return this.codigoEstadoMiembroOrigenODestinoField;
            }
            set {
                this.codigoEstadoMiembroOrigenODestinoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int PlazoOperacion {
            get {
                return this.plazoOperacionField;
            }
            set {
                this.plazoOperacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlazoOperacionSpecified {
            get {
                return this.plazoOperacionFieldSpecified;
            }
            set {
                this.plazoOperacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripcionBienes {
            get {
                return this.descripcionBienesField;
            }
            set {
                this.descripcionBienesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DireccionOperador {
            get {
                return this.direccionOperadorField;
            }
            set {
                this.direccionOperadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OtrasFacturasDocumentacion {
            get {
                return this.otrasFacturasDocumentacionField;
            }
            set {
                this.otrasFacturasDocumentacionField = value;
            }
        }
    }
}
