using CallaBex.SII.Interfaces.Enum;
using EstadoRegistroSIIType1 = CallaBex.SII.Interfaces.Enum.EstadoRegistroSIIType;
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacion" +
        "es/aeat/ssii/igic/ws/ConsultaLR.xsd")]
    public partial class LRFiltroFactInformadasClienteType : RegistroSiiImputacion {
        
        private PersonaFisicaJuridicaUnicaESType clienteField;
        
        private string numSerieFacturaEmisorField;
        
        private EstadoCuadreImputacionType estadoCuadreField;
        
        private bool estadoCuadreFieldSpecified;
        
        private RangoFechaType fechaExpedicionField;
        
        private RangoFechaType fechaOperacionField;
        
        private ClavePaginacionClienteType clavePaginacionField;
        
        public PersonaFisicaJuridicaUnicaESType Cliente {
            get {
                return this.clienteField;
            }
            set {
                this.clienteField = value;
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
        
        public EstadoCuadreImputacionType EstadoCuadre {
            get {
                return this.estadoCuadreField;
            }
            set {
                this.estadoCuadreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstadoCuadreSpecified {
            get {
                return this.estadoCuadreFieldSpecified;
            }
            set {
                this.estadoCuadreFieldSpecified = value;
            }
        }
        
        public RangoFechaType FechaExpedicion {
            get {
                return this.fechaExpedicionField;
            }
            set {
                this.fechaExpedicionField = value;
            }
        }
        
        public RangoFechaType FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        public ClavePaginacionClienteType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFacturasAgrupadasProveedorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFactInformadasAgrupadasProveedorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFacturasProveedorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RespuestaConsultaLRFactInformadasProveedorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConsultaLRFactInformadasAgrupadasProveedorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConsultaLRFactInformadasProveedorType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacion" +
        "es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class ConsultaInformacionProveedor {
        
        private CabeceraConsultaSiiProveedor cabeceraField;
        
        public CabeceraConsultaSiiProveedor Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacion" +
        "es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class DatosPagoCobroType {
        
        private string fechaField;
        
        private string importeField;
        
        private MedioPagoType medioField;
        
        private string cuenta_O_MedioField;
        
        public string Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        public string Importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
        
        public MedioPagoType Medio {
            get {
                return this.medioField;
            }
            set {
                this.medioField = value;
            }
        }
        
        public string Cuenta_O_Medio {
            get {
                return this.cuenta_O_MedioField;
            }
            set {
                this.cuenta_O_MedioField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacion" +
        "es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public partial class EstadoFactura2Type {
        
        private string timestampUltimaModificacionField;
        
        private EstadoRegistroSIIType1 estadoRegistroField;
        
        private string codigoErrorRegistroField;
        
        private string descripcionErrorRegistroField;
        
        public string TimestampUltimaModificacion {
            get {
                return this.timestampUltimaModificacionField;
            }
            set {
                this.timestampUltimaModificacionField = value;
            }
        }
        
        public EstadoRegistroSIIType1 EstadoRegistro {
            get {
                return this.estadoRegistroField;
            }
            set {
                this.estadoRegistroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CodigoErrorRegistro {
            get {
                return this.codigoErrorRegistroField;
            }
            set {
                this.codigoErrorRegistroField = value;
            }
        }
        
        public string DescripcionErrorRegistro {
            get {
                return this.descripcionErrorRegistroField;
            }
            set {
                this.descripcionErrorRegistroField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacion" +
        "es/aeat/ssii/igic/ws/RespuestaConsultaLR.xsd")]
    public partial class RegistroRespuestaConsultaBienesType {
        
        private IDFacturaComunitariaType iDFacturaField;
        
        private BienDeInversionType datosBienInversionField;
        
        private DatosPresentacion2Type datosPresentacionField;
        
        private EstadoFactura2Type estadoFacturaField;
        
        public IDFacturaComunitariaType IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public BienDeInversionType DatosBienInversion {
            get {
                return this.datosBienInversionField;
            }
            set {
                this.datosBienInversionField = value;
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
        
        public EstadoFactura2Type EstadoFactura {
            get {
                return this.estadoFacturaField;
            }
            set {
                this.estadoFacturaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacion" +
        "es/aeat/ssii/igic/ws/SuministroInformacion.xsd")]
    public partial class BienDeInversionType {
        
        private string identificacionBienField;
        
        private string fechaInicioUtilizacionField;
        
        private string prorrataAnualDefinitivaField;
        
        private string regularizacionAnualDeduccionField;
        
        private string identificacionEntregaField;
        
        private string regularizacionDeduccionEfectuadaField;
        
        private string refExternaField;
        
        private string numRegistroAutorizacionFacturacionField;
        
        private PersonaFisicaJuridicaUnicaESType entidadSucedidaField;
        
        public string IdentificacionBien {
            get {
                return this.identificacionBienField;
            }
            set {
                this.identificacionBienField = value;
            }
        }
        
        public string FechaInicioUtilizacion {
            get {
                return this.fechaInicioUtilizacionField;
            }
            set {
                this.fechaInicioUtilizacionField = value;
            }
        }
        
        public string ProrrataAnualDefinitiva {
            get {
                return this.prorrataAnualDefinitivaField;
            }
            set {
                this.prorrataAnualDefinitivaField = value;
            }
        }
        
        public string RegularizacionAnualDeduccion {
            get {
                return this.regularizacionAnualDeduccionField;
            }
            set {
                this.regularizacionAnualDeduccionField = value;
            }
        }
        
        public string IdentificacionEntrega {
            get {
                return this.identificacionEntregaField;
            }
            set {
                this.identificacionEntregaField = value;
            }
        }
        
        public string RegularizacionDeduccionEfectuada {
            get {
                return this.regularizacionDeduccionEfectuadaField;
            }
            set {
                this.regularizacionDeduccionEfectuadaField = value;
            }
        }
        
        public string RefExterna {
            get {
                return this.refExternaField;
            }
            set {
                this.refExternaField = value;
            }
        }
        
        public string NumRegistroAutorizacionFacturacion {
            get {
                return this.numRegistroAutorizacionFacturacionField;
            }
            set {
                this.numRegistroAutorizacionFacturacionField = value;
            }
        }
        
        public PersonaFisicaJuridicaUnicaESType EntidadSucedida {
            get {
                return this.entidadSucedidaField;
            }
            set {
                this.entidadSucedidaField = value;
            }
        }
    }
}
