namespace CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public class FacturaRecibidaType
    {

        private DocumentoPersonaType emisorFacturaRecibidaField;

        private CabeceraFacturaGastosRecibidasType cabeceraFacturaField;

        private DatosFacturaRecibidaType datosFacturaField;

        private DetalleIVAFacturaRecibidaType[] iVAField;

        private OtraInformacionTrascendenciaTributariaRecibidaType otraInformacionTrascendenciaTributariaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoPersonaType EmisorFacturaRecibida
        {
            get
            {
                return this.emisorFacturaRecibidaField;
            }
            set
            {
                this.emisorFacturaRecibidaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CabeceraFacturaGastosRecibidasType CabeceraFactura
        {
            get
            {
                return this.cabeceraFacturaField;
            }
            set
            {
                this.cabeceraFacturaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatosFacturaRecibidaType DatosFactura
        {
            get
            {
                return this.datosFacturaField;
            }
            set
            {
                this.datosFacturaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DetalleIVA", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public DetalleIVAFacturaRecibidaType[] IVA
        {
            get
            {
                return this.iVAField;
            }
            set
            {
                this.iVAField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OtraInformacionTrascendenciaTributariaRecibidaType OtraInformacionTrascendenciaTributaria
        {
            get
            {
                return this.otraInformacionTrascendenciaTributariaField;
            }
            set
            {
                this.otraInformacionTrascendenciaTributariaField = value;
            }
        }
    }
}
