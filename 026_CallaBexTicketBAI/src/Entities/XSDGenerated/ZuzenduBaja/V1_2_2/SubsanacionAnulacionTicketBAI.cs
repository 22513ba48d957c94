namespace CallaBex.TicketBAI.Entities.XSDGenerated.ZuzenduBaja.V1_2_2 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ticketbai:zuzendu-baja")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:ticketbai:zuzendu-baja", IsNullable=false)]
    public class SubsanacionAnulacionTicketBAI {
        
        private Cabecera cabeceraField;
        
        private IDFactura iDFacturaField;
        
        private HuellaTBAI1 huellaTBAIField;
        
        private string signatureValueFirmaAnulacionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDFactura IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public HuellaTBAI1 HuellaTBAI {
            get {
                return this.huellaTBAIField;
            }
            set {
                this.huellaTBAIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SignatureValueFirmaAnulacion {
            get {
                return this.signatureValueFirmaAnulacionField;
            }
            set {
                this.signatureValueFirmaAnulacionField = value;
            }
        }
    }
}
