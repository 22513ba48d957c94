namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es" +
        "/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaEmitidasType {
        
        private IDFacturaExpedidaType iDFacturaField;
        
        private FacturaRespuestaExpedidaType datosFacturaEmitidaField;
        
        private DatosPresentacion2Type datosPresentacionField;
        
        private EstadoFacturaType estadoFacturaField;
        
        private DatosDescuadreContraparteType datosDescuadreContraparteField;
        
        public IDFacturaExpedidaType IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public FacturaRespuestaExpedidaType DatosFacturaEmitida {
            get {
                return this.datosFacturaEmitidaField;
            }
            set {
                this.datosFacturaEmitidaField = value;
            }
        }
        
        public DatosPresentacion2Type DatosPresentacion {
            get {
                return this.datosPresentacionField;
            }
            set {
                this.datosPresentacionField = value;
            }
        }
        
        public EstadoFacturaType EstadoFactura {
            get {
                return this.estadoFacturaField;
            }
            set {
                this.estadoFacturaField = value;
            }
        }
        
        public DatosDescuadreContraparteType DatosDescuadreContraparte {
            get {
                return this.datosDescuadreContraparteField;
            }
            set {
                this.datosDescuadreContraparteField = value;
            }
        }
    }
}
