using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRConsultaLROperacionesSegurosType : ConsultaInformacion {
        
        private LRFiltroOperacionesSegurosType filtroConsultaField;
        
        public LRFiltroOperacionesSegurosType FiltroConsulta {
            get {
                return this.filtroConsultaField;
            }
            set {
                this.filtroConsultaField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroOperacionesSegurosType : RegistroSii {
        
        private ContraparteConsultaType contraparteField;
        
        private ClaveOperacionType claveOperacionField;
        
        private bool claveOperacionFieldSpecified;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType operacionModificadaField;
        
        private bool operacionModificadaFieldSpecified;
        
        private LRFiltroOperacionesSegurosTypeClavePaginacion clavePaginacionField;
        
        public ContraparteConsultaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public ClaveOperacionType ClaveOperacion {
            get {
                return this.claveOperacionField;
            }
            set {
                this.claveOperacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClaveOperacionSpecified {
            get {
                return this.claveOperacionFieldSpecified;
            }
            set {
                this.claveOperacionFieldSpecified = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType OperacionModificada {
            get {
                return this.operacionModificadaField;
            }
            set {
                this.operacionModificadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperacionModificadaSpecified {
            get {
                return this.operacionModificadaFieldSpecified;
            }
            set {
                this.operacionModificadaFieldSpecified = value;
            }
        }
        
        public LRFiltroOperacionesSegurosTypeClavePaginacion ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class ContraparteConsultaType {
        
        private string nombreRazonField;
        
        private object itemField;
        
        public string NombreRazon {
            get {
                return this.nombreRazonField;
            }
            set {
                this.nombreRazonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class RangoFechaPresentacionType {
        
        private string desdeField;
        
        private string hastaField;
        
        public string Desde {
            get {
                return this.desdeField;
            }
            set {
                this.desdeField = value;
            }
        }
        
        public string Hasta {
            get {
                return this.hastaField;
            }
            set {
                this.hastaField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroOperacionesSegurosTypeClavePaginacion {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private ClaveOperacionType claveOperacionField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public ClaveOperacionType ClaveOperacion {
            get {
                return this.claveOperacionField;
            }
            set {
                this.claveOperacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroAgenciasViajesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroCobrosMetalicoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroOperacionesSegurosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroDetOperIntracomunitariasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroBienInversionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroRecibidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFiltroEmitidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaOperacionIntracomunitariaType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LROperacionIntracomunitariaType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaRegistroLROperacionesSegurosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LROperacionesSegurosType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaCobrosMetalicoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRCobrosMetalicoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaAgenciasViajesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRAgenciasViajesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaBienesInversionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBienesInversionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaRecibidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRFacturasRecibidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRBajaExpedidasType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LRfacturasEmitidasType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class RegistroSii {
        
        private RegistroSiiPeriodoImpositivo periodoImpositivoField;
        
        public RegistroSiiPeriodoImpositivo PeriodoImpositivo {
            get {
                return this.periodoImpositivoField;
            }
            set {
                this.periodoImpositivoField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class RegistroSiiPeriodoImpositivo {
        
        private string ejercicioField;
        
        private TipoPeriodoType periodoField;
        
        public string Ejercicio {
            get {
                return this.ejercicioField;
            }
            set {
                this.ejercicioField = value;
            }
        }
        
        public TipoPeriodoType Periodo {
            get {
                return this.periodoField;
            }
            set {
                this.periodoField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroAgenciasViajesType : RegistroSii {
        
        private ContraparteConsultaType contraparteField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType registroModificadoField;
        
        private bool registroModificadoFieldSpecified;
        
        private LRFiltroAgenciasViajesTypeClavePaginacion clavePaginacionField;
        
        public ContraparteConsultaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType RegistroModificado {
            get {
                return this.registroModificadoField;
            }
            set {
                this.registroModificadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegistroModificadoSpecified {
            get {
                return this.registroModificadoFieldSpecified;
            }
            set {
                this.registroModificadoFieldSpecified = value;
            }
        }
        
        public LRFiltroAgenciasViajesTypeClavePaginacion ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroAgenciasViajesTypeClavePaginacion {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroCobrosMetalicoType : RegistroSii {
        
        private ContraparteConsultaType contraparteField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType cobroModificadoField;
        
        private bool cobroModificadoFieldSpecified;
        
        private LRFiltroCobrosMetalicoTypeClavePaginacion clavePaginacionField;
        
        public ContraparteConsultaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType CobroModificado {
            get {
                return this.cobroModificadoField;
            }
            set {
                this.cobroModificadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CobroModificadoSpecified {
            get {
                return this.cobroModificadoFieldSpecified;
            }
            set {
                this.cobroModificadoFieldSpecified = value;
            }
        }
        
        public LRFiltroCobrosMetalicoTypeClavePaginacion ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroCobrosMetalicoTypeClavePaginacion {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroDetOperIntracomunitariasType : RegistroSii {
        
        private IDFacturaConsulta1Type iDFacturaField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType facturaModificadaField;
        
        private bool facturaModificadaFieldSpecified;
        
        private IDFacturaComunitariaType clavePaginacionField;
        
        public IDFacturaConsulta1Type IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType FacturaModificada {
            get {
                return this.facturaModificadaField;
            }
            set {
                this.facturaModificadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaModificadaSpecified {
            get {
                return this.facturaModificadaFieldSpecified;
            }
            set {
                this.facturaModificadaFieldSpecified = value;
            }
        }
        
        public IDFacturaComunitariaType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class IDFacturaConsulta1Type {
        
        private IDFacturaConsulta1TypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        public IDFacturaConsulta1TypeIDEmisorFactura IDEmisorFactura {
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
        
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class IDFacturaConsulta1TypeIDEmisorFactura {
        
        private string nombreRazonField;
        
        private object itemField;
        
        public string NombreRazon {
            get {
                return this.nombreRazonField;
            }
            set {
                this.nombreRazonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroBienInversionType : RegistroSii {
        
        private IDFacturaConsulta1Type iDFacturaField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType facturaModificadaField;
        
        private bool facturaModificadaFieldSpecified;
        
        private string identificacionBienField;
        
        private ClavePaginacionBienType clavePaginacionField;
        
        public IDFacturaConsulta1Type IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType FacturaModificada {
            get {
                return this.facturaModificadaField;
            }
            set {
                this.facturaModificadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaModificadaSpecified {
            get {
                return this.facturaModificadaFieldSpecified;
            }
            set {
                this.facturaModificadaFieldSpecified = value;
            }
        }
        
        public string IdentificacionBien {
            get {
                return this.identificacionBienField;
            }
            set {
                this.identificacionBienField = value;
            }
        }
        
        public ClavePaginacionBienType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class ClavePaginacionBienType {
        
        private ClavePaginacionBienTypeIDEmisorFactura iDEmisorFacturaField;
        
        private string numSerieFacturaEmisorField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        private string identificacionBienField;
        
        public ClavePaginacionBienTypeIDEmisorFactura IDEmisorFactura {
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
        
        public string FechaExpedicionFacturaEmisor {
            get {
                return this.fechaExpedicionFacturaEmisorField;
            }
            set {
                this.fechaExpedicionFacturaEmisorField = value;
            }
        }
        
        public string IdentificacionBien {
            get {
                return this.identificacionBienField;
            }
            set {
                this.identificacionBienField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class ClavePaginacionBienTypeIDEmisorFactura {
        
        private string nombreRazonField;
        
        private object itemField;
        
        public string NombreRazon {
            get {
                return this.nombreRazonField;
            }
            set {
                this.nombreRazonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType))]
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroRecibidasType : RegistroSii {
        
        private IDFacturaConsulta1Type iDFacturaField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType facturaModificadaField;
        
        private bool facturaModificadaFieldSpecified;
        
        private EstadoCuadreType estadoCuadreField;
        
        private bool estadoCuadreFieldSpecified;
        
        private IDFacturaRecibidaNombreBCType clavePaginacionField;
        
        public IDFacturaConsulta1Type IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType FacturaModificada {
            get {
                return this.facturaModificadaField;
            }
            set {
                this.facturaModificadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaModificadaSpecified {
            get {
                return this.facturaModificadaFieldSpecified;
            }
            set {
                this.facturaModificadaFieldSpecified = value;
            }
        }
        
        public EstadoCuadreType EstadoCuadre {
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
        
        public IDFacturaRecibidaNombreBCType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/ConsultaLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRFiltroEmitidasType : RegistroSii {
        
        private IDFacturaConsulta2Type iDFacturaField;
        
        private ContraparteConsultaType contraparteField;
        
        private RangoFechaPresentacionType fechaPresentacionField;
        
        private FacturaModificadaType facturaModificadaField;
        
        private bool facturaModificadaFieldSpecified;
        
        private EstadoCuadreType estadoCuadreField;
        
        private bool estadoCuadreFieldSpecified;
        
        private IDFacturaExpedidaBCType clavePaginacionField;
        
        public IDFacturaConsulta2Type IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
        
        public ContraparteConsultaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public RangoFechaPresentacionType FechaPresentacion {
            get {
                return this.fechaPresentacionField;
            }
            set {
                this.fechaPresentacionField = value;
            }
        }
        
        public FacturaModificadaType FacturaModificada {
            get {
                return this.facturaModificadaField;
            }
            set {
                this.facturaModificadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FacturaModificadaSpecified {
            get {
                return this.facturaModificadaFieldSpecified;
            }
            set {
                this.facturaModificadaFieldSpecified = value;
            }
        }
        
        public EstadoCuadreType EstadoCuadre {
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
        
        public IDFacturaExpedidaBCType ClavePaginacion {
            get {
                return this.clavePaginacionField;
            }
            set {
                this.clavePaginacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroInformacion.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class IDFacturaConsulta2Type {
        
        private string numSerieFacturaEmisorField;
        
        private string fechaExpedicionFacturaEmisorField;
        
        public string NumSerieFacturaEmisor {
            get {
                return this.numSerieFacturaEmisorField;
            }
            set {
                this.numSerieFacturaEmisorField = value;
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
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRBajaOperacionIntracomunitariaType : RegistroSii {
        
        private IDFacturaComunitariaType iDFacturaField;
        
        public IDFacturaComunitariaType IDFactura {
            get {
                return this.iDFacturaField;
            }
            set {
                this.iDFacturaField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRBajaRegistroLROperacionesSegurosType : RegistroSii {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private ClaveOperacionType claveOperacionField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public ClaveOperacionType ClaveOperacion {
            get {
                return this.claveOperacionField;
            }
            set {
                this.claveOperacionField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LROperacionesSegurosType : RegistroSii {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private ClaveOperacionType claveOperacionField;
        
        private string importeTotalField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public ClaveOperacionType ClaveOperacion {
            get {
                return this.claveOperacionField;
            }
            set {
                this.claveOperacionField = value;
            }
        }
        
        public string ImporteTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRBajaCobrosMetalicoType : RegistroSii {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRCobrosMetalicoType : RegistroSii {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        private string importeTotalField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
        
        public string ImporteTotal {
            get {
                return this.importeTotalField;
            }
            set {
                this.importeTotalField = value;
            }
        }
    }
}

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.opintracomunitarias {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://sii.araba.eus/documentos/SuministroLR.xsd")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    public partial class LRBajaAgenciasViajesType : RegistroSii {
        
        private PersonaFisicaJuridicaType contraparteField;
        
        public PersonaFisicaJuridicaType Contraparte {
            get {
                return this.contraparteField;
            }
            set {
                this.contraparteField = value;
            }
        }
    }
}
