namespace CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_0
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public class CriterioCajaCobroPJType
    {

        private IDFacturaType operacionOriginalField;

        private string fechaCobroField;

        private string importeCobradoField;

        private string cuotaIVADevengadaField;

        private MedioDeCobroPagoEnum medioDeCobroField;

        private string descripcionMedioField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDFacturaType OperacionOriginal
        {
            get
            {
                return this.operacionOriginalField;
            }
            set
            {
                this.operacionOriginalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaCobro
        {
            get
            {
                return this.fechaCobroField;
            }
            set
            {
                this.fechaCobroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteCobrado
        {
            get
            {
                return this.importeCobradoField;
            }
            set
            {
                this.importeCobradoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVADevengada
        {
            get
            {
                return this.cuotaIVADevengadaField;
            }
            set
            {
                this.cuotaIVADevengadaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MedioDeCobroPagoEnum MedioDeCobro
        {
            get
            {
                return this.medioDeCobroField;
            }
            set
            {
                this.medioDeCobroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DescripcionMedio
        {
            get
            {
                return this.descripcionMedioField;
            }
            set
            {
                this.descripcionMedioField = value;
            }
        }
    }
}
