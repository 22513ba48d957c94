namespace CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_0
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class InfoExpedicionRecepcionType {
        
        private string valorBienesField;
        
        private CountryMiembroType emPartidaField;
        
        private bool emPartidaFieldSpecified;
        
        private CountryMiembroType emLlegadaField;
        
        private bool emLlegadaFieldSpecified;
        
        private string fechaExpedicionField;
        
        private string fechaLlegadaField;
        
        private string cantidadField;
        
        private string descripBienesField;
        
        private string fechaSustitucionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ValorBienes {
            get {
                return this.valorBienesField;
            }
            set {
                this.valorBienesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryMiembroType EmPartida {
            get {
                return this.emPartidaField;
            }
            set {
                this.emPartidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmPartidaSpecified {
            get {
                return this.emPartidaFieldSpecified;
            }
            set {
                this.emPartidaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryMiembroType EmLlegada {
            get {
                return this.emLlegadaField;
            }
            set {
                this.emLlegadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmLlegadaSpecified {
            get {
                return this.emLlegadaFieldSpecified;
            }
            set {
                this.emLlegadaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicion {
            get {
                return this.fechaExpedicionField;
            }
            set {
                this.fechaExpedicionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaLlegada {
            get {
                return this.fechaLlegadaField;
            }
            set {
                this.fechaLlegadaField = value;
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
        public string DescripBienes {
            get {
                return this.descripBienesField;
            }
            set {
                this.descripBienesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaSustitucion {
            get {
                return this.fechaSustitucionField;
            }
            set {
                this.fechaSustitucionField = value;
            }
        }
    }
}
