namespace CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public class DetalleIVAFacturaRecibidaType
    {

        private TipoCompraGastoBienEnum compraBienesCorrientesGastosBienesInversionField;

        private SiNoEnum inversionSujetoPasivoField;

        private string baseImponibleField;

        private string tipoImpositivoField;

        private string cuotaIVASoportadaField;

        private string cuotaIVADeducibleField;

        private string porcentajeCompensacionREAGYPField;

        private string importeCompensacionREAGYPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoCompraGastoBienEnum CompraBienesCorrientesGastosBienesInversion
        {
            get
            {
                return this.compraBienesCorrientesGastosBienesInversionField;
            }
            set
            {
                this.compraBienesCorrientesGastosBienesInversionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SiNoEnum InversionSujetoPasivo
        {
            get
            {
                return this.inversionSujetoPasivoField;
            }
            set
            {
                this.inversionSujetoPasivoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BaseImponible
        {
            get
            {
                return this.baseImponibleField;
            }
            set
            {
                this.baseImponibleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TipoImpositivo
        {
            get
            {
                return this.tipoImpositivoField;
            }
            set
            {
                this.tipoImpositivoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVASoportada
        {
            get
            {
                return this.cuotaIVASoportadaField;
            }
            set
            {
                this.cuotaIVASoportadaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CuotaIVADeducible
        {
            get
            {
                return this.cuotaIVADeducibleField;
            }
            set
            {
                this.cuotaIVADeducibleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PorcentajeCompensacionREAGYP
        {
            get
            {
                return this.porcentajeCompensacionREAGYPField;
            }
            set
            {
                this.porcentajeCompensacionREAGYPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ImporteCompensacionREAGYP
        {
            get
            {
                return this.importeCompensacionREAGYPField;
            }
            set
            {
                this.importeCompensacionREAGYPField = value;
            }
        }
    }
}
