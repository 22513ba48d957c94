namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/ss" +
        "ii/igic/ws/SuministroInformacion.xsd")]
    public class ClavePaginacionClienteType {
        
        private ClavePaginacionClienteTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        private PersonaFisicaJuridicaUnicaESType clienteField;

        /// <remarks/>
        public ClavePaginacionClienteTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
            }
        }
        
        /// <remarks/>
        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
            }
        }
        
        /// <remarks/>
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
        
        /// <remarks/>
        public PersonaFisicaJuridicaUnicaESType Cliente {
            get {
                return this.clienteField;
            }
            set {
                this.clienteField = value;
            }
        }
    }
}
