using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

// 
// Auto-generated code.
//

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaRecibidaType {
        
        private IDFacturaRecibidaTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string numSerieFacturaEmisorResumenFinField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        public IDFacturaRecibidaTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
            }
        }

        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
            }
        }
        
        public string NumSerieFacturaEmisorResumenFin {
            get {
                return this.numSerieFacturaEmisorResumenFinField;
            }
            set {
                this.numSerieFacturaEmisorResumenFinField = value;
            }
        }

        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public class IDFacturaImputacionType {
        
        private IDFacturaImputacionTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string numSerieFacturaEmisorResumenFinField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        public IDFacturaImputacionTypeIDEmisorFactura IDEmisorFactura {
            get {
                return this.iDEmisorFacturaField;
            }
            set {
                this.iDEmisorFacturaField = value;
            }
        }
        
        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
            }
        }

        public string NumSerieFacturaEmisorResumenFin {
            get {
                return this.numSerieFacturaEmisorResumenFinField;
            }
            set {
                this.numSerieFacturaEmisorResumenFinField = value;
            }
        }

        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public class RegistroRespuestaConsultaFactInformadasProveedorType {
        
        private IDFacturaImputacionType iDFacturaField;
        
        private RegistroRespuestaConsultaFactInformadasProveedorTypePeriodoLiquidacion periodoLiquidacionField;
        
        private FacturaRespuestaInformadaProveedorType datosFacturaInformadaProveedorField;
        
        private PersonaFisicaJuridicaUnicaESType proveedorField;
        
        private EstadoFacturaImputacionType estadoFacturaField;
        
        public IDFacturaImputacionType IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public RegistroRespuestaConsultaFactInformadasProveedorTypePeriodoLiquidacion PeriodoLiquidacion {
            get {
                return this.periodoLiquidacionField;
            }
            set {
                this.periodoLiquidacionField = value;
            }
        }
        
        public FacturaRespuestaInformadaProveedorType DatosFacturaInformadaProveedor {
            get {
                return this.datosFacturaInformadaProveedorField;
            }
            set {
                this.datosFacturaInformadaProveedorField = value;
            }
        }
        
        public PersonaFisicaJuridicaUnicaESType Proveedor {
            get {
                return this.proveedorField;
            }
            set {
                this.proveedorField = value;
            }
        }
        
        public EstadoFacturaImputacionType EstadoFactura {
            get {
                return this.estadoFacturaField;
            }
            set {
                this.estadoFacturaField = value;
            }
        }
    }
}
