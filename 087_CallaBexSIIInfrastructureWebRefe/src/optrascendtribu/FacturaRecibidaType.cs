namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat" +
        "/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class FacturaRecibidaType : FacturaRType {
        
        private DesgloseFacturaRecibidasType desgloseFacturaField;
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private string fechaRegContableField;
        
        private string cuotaDeducibleField;
        
        /// <remarks/>
        public DesgloseFacturaRecibidasType DesgloseFactura {
            get {
                return this.desgloseFacturaField;
            }
            set {
                this.desgloseFacturaField = value;
            }
        }
        
        /// <remarks/>
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        /// <remarks/>
        public string FechaRegContable {
            get {
                return this.fechaRegContableField;
            }
            set {
                this.fechaRegContableField = value;
            }
        }
        
        /// <remarks/>
        public string CuotaDeducible {
            get {
                return this.cuotaDeducibleField;
            }
            set {
                this.cuotaDeducibleField = value;
            }
        }
    }
}
