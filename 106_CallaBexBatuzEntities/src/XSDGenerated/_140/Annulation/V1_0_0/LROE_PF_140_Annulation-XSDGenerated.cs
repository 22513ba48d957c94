namespace CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_2_Gastos_Sinfactura_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_2_Gastos_Sinfactura_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140GastosSinFacturaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionGastoSinFacturaType[] gastosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionGastoSinFactura", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionGastoSinFacturaType[] Gastos {
            get {
                return this.gastosField;
            }
            set {
                this.gastosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_1_Ingresos_ConfacturaConSG_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_1_Ingresos_ConfacturaConSG_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140IngresosConFacturaConSGAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionFacturaConSGType[] ingresosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionFacturaConSG", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionFacturaConSGType[] Ingresos {
            get {
                return this.ingresosField;
            }
            set {
                this.ingresosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_2_Ingresos_ConfacturaSinSG_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_2_Ingresos_ConfacturaSinSG_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140IngresosConFacturaSinSGAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionIngresoSinSGTType[] ingresosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionIngresoSinSGT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionIngresoSinSGTType[] Ingresos {
            get {
                return this.ingresosField;
            }
            set {
                this.ingresosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_3_Bienes_Baja_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_3_Bienes_Baja_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140BienesBajaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionBienType[] bienesBajaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionBien", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionBienType[] BienesBaja {
            get {
                return this.bienesBajaField;
            }
            set {
                this.bienesBajaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_1_Gastos_Confactura_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_2_1_Gastos_Confactura_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140GastosConFacturaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionGastoConFacturaType[] gastosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionGastoConFactura", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionGastoConFacturaType[] Gastos {
            get {
                return this.gastosField;
            }
            set {
                this.gastosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_1_OtraInfoTrascTributaria_VariacionesExistencias_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_1_OtraInfoTrascTributaria_VariacionesExistencias_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140VariacionesExistenciasAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionVariacionExistenciasType[] variacionesExistenciasField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionVariacionExistencias", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionVariacionExistenciasType[] VariacionesExistencias {
            get {
                return this.variacionesExistenciasField;
            }
            set {
                this.variacionesExistenciasField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_5_1_CriterioCajaCriterioCobrosYPagos_Cobros_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_5_1_CriterioCajaCriterioCobrosYPagos_Cobros_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140CriterioCajaCriterioCobrosYPagosCobrosAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionCriterioCajaCobroPFType[] cobrosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionCriterioCajaCobroPF", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionCriterioCajaCobroPFType[] Cobros {
            get {
                return this.cobrosField;
            }
            set {
                this.cobrosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_6_ProvisionesYSuplidos_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_6_ProvisionesYSuplidos_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140ProvisionesFondosSuplidosAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionProvisionFondoSuplidoType[] fondosSuplidosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionProvisionFondoSuplido", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionProvisionFondoSuplidoType[] FondosSuplidos {
            get {
                return this.fondosSuplidosField;
            }
            set {
                this.fondosSuplidosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_2_Bienes_Mejora_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_2_Bienes_Mejora_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140BienesMejoraAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionBienType[] bienesMejoraField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionBien", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionBienType[] BienesMejora {
            get {
                return this.bienesMejoraField;
            }
            set {
                this.bienesMejoraField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_8_1_Agrupaciones_Alta_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_8_1_Agrupaciones_Alta_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140AgrupacionesAltaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionAgrupacionAltaType[] agrupacionesAltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionAgrupacionAlta", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionAgrupacionAltaType[] AgrupacionesAlta {
            get {
                return this.agrupacionesAltaField;
            }
            set {
                this.agrupacionesAltaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_1_Bienes_Alta_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_1_Bienes_Alta_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140BienesAltaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionBienType[] bienesAltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionBien", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionBienType[] BienesAlta {
            get {
                return this.bienesAltaField;
            }
            set {
                this.bienesAltaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_4_OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_4_OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140ImportesPercibidosMetalicoAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionImportePercibidoMetalicoPFType[] importesPercibidosMetalicoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionImportePercibidoMetalicoPF", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionImportePercibidoMetalicoPFType[] ImportesPercibidosMetalico {
            get {
                return this.importesPercibidosMetalicoField;
            }
            set {
                this.importesPercibidosMetalicoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_2_OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_2_OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140ArrendamientosLocalesNegociosAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionArrendamientoLocalNegocioType[] arrendamientosLocalesNegociosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionArrendamientoLocalNegocio", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionArrendamientoLocalNegocioType[] ArrendamientosLocalesNegocios {
            get {
                return this.arrendamientosLocalesNegociosField;
            }
            set {
                this.arrendamientosLocalesNegociosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_1_DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_1_DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140TransferenciasPericialesOtrosAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionTransferenciaPericialOtroType[] transferenciasPericialesOtrosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionTransferenciaPericialOtro", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionTransferenciaPericialOtroType[] TransferenciasPericialesOtros {
            get {
                return this.transferenciasPericialesOtrosField;
            }
            set {
                this.transferenciasPericialesOtrosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_4_Bienes_Regularizacion_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_3_4_Bienes_Regularizacion_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140BienesRegularizacionAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionBienType[] bienesRegularizacionAnualField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionBien", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionBienType[] BienesRegularizacionAnual {
            get {
                return this.bienesRegularizacionAnualField;
            }
            set {
                this.bienesRegularizacionAnualField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_2_DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_4_2_DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140VentasBienesEnConsignaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionVentaEnConsignaType[] ventasEnConsignaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionVentaEnConsigna", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionVentaEnConsignaType[] VentasEnConsigna {
            get {
                return this.ventasEnConsignaField;
            }
            set {
                this.ventasEnConsignaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_5_2_CriterioCajaCriterioCobrosYPagos_Pagos_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_5_2_CriterioCajaCriterioCobrosYPagos_Pagos_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140CriterioCajaCriterioCobrosYPagosPagosAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionCriterioCajaPagoPFType[] pagosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionCriterioCajaPagoPF", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionCriterioCajaPagoPFType[] Pagos {
            get {
                return this.pagosField;
            }
            set {
                this.pagosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_3_Ingresos_Sinfactura_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_1_3_Ingresos_Sinfactura_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140IngresosSinFacturaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionIngresoSinFacturaType[] ingresosField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionIngresoSinFactura", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionIngresoSinFacturaType[] Ingresos {
            get {
                return this.ingresosField;
            }
            set {
                this.ingresosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_8_2_Agrupaciones_Baja_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_8_2_Agrupaciones_Baja_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140AgrupacionesBajaAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionAgrupacionBajaType[] agrupacionesBajaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionAgrupacionBaja", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionAgrupacionBajaType[] AgrupacionesBaja {
            get {
                return this.agrupacionesBajaField;
            }
            set {
                this.agrupacionesBajaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_3_OtraInfoTrascTributaria_TransmisionesInmuebles_AnulacionPeticion_V1_0_0.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/LROE_PF_140_7_3_OtraInfoTrascTributaria_TransmisionesInmuebles_AnulacionPeticion_V1_0_0.xsd", IsNullable=false)]
    public partial class LROEPF140TransmisionesInmueblesAnulacionPeticion {
        
        private Cabecera140Type cabeceraField;
        
        private AnulacionTransmisionInmuebleType[] transmisionesInmueblesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Cabecera140Type Cabecera {
            get {
                return this.cabeceraField;
            }
            set {
                this.cabeceraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnulacionTransmisionInmueble", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnulacionTransmisionInmuebleType[] TransmisionesInmuebles {
            get {
                return this.transmisionesInmueblesField;
            }
            set {
                this.transmisionesInmueblesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class Cabecera140Type {
        
        private Modelo140Enum modeloField;
        
        private CapituloModelo140Enum capituloField;
        
        private SubcapituloModelo140Enum subcapituloField;
        
        private bool subcapituloSpecifiedField;
        
        private OperacionEnum operacionField;
        
        private IDVersionEnum versionField;
        
        private int ejercicioField;
        
        private NIFPersonaType obligadoTributarioField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Modelo140Enum Modelo {
            get {
                return this.modeloField;
            }
            set {
                this.modeloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CapituloModelo140Enum Capitulo {
            get {
                return this.capituloField;
            }
            set {
                this.capituloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SubcapituloModelo140Enum Subcapitulo {
            get {
                return this.subcapituloField;
            }
            set {
                this.subcapituloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubcapituloSpecified {
            get {
                return this.subcapituloSpecifiedField;
            }
            set {
                this.subcapituloSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionEnum Operacion {
            get {
                return this.operacionField;
            }
            set {
                this.operacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDVersionEnum Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Ejercicio {
            get {
                return this.ejercicioField;
            }
            set {
                this.ejercicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NIFPersonaType ObligadoTributario {
            get {
                return this.obligadoTributarioField;
            }
            set {
                this.obligadoTributarioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionGastoSinFacturaType {
        
        private IDGastoSinFacturaType iDGastoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDGastoSinFacturaType IDGasto {
            get {
                return this.iDGastoField;
            }
            set {
                this.iDGastoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionFacturaConSGType {
        
        private string anulacionTicketBaiField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AnulacionTicketBai {
            get {
                return this.anulacionTicketBaiField;
            }
            set {
                this.anulacionTicketBaiField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionIngresoSinSGTType {
        
        private IDFacturaType iDIngresoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDFacturaType IDIngreso {
            get {
                return this.iDIngresoField;
            }
            set {
                this.iDIngresoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionBienType {
        
        private IDBienInversionModelo140Type iDBienField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDBienInversionModelo140Type IDBien {
            get {
                return this.iDBienField;
            }
            set {
                this.iDBienField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionGastoConFacturaType {
        
        private IDFacturaConEmisorType iDGastoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDFacturaConEmisorType IDGasto {
            get {
                return this.iDGastoField;
            }
            set {
                this.iDGastoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionVariacionExistenciasType {
        
        private IDVariacionExistenciasType iDVariacionExistenciasField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDVariacionExistenciasType IDVariacionExistencias {
            get {
                return this.iDVariacionExistenciasField;
            }
            set {
                this.iDVariacionExistenciasField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionCriterioCajaCobroPFType {
        
        private IDCriterioCajaCobroPFType iDCobroField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDCriterioCajaCobroPFType IDCobro {
            get {
                return this.iDCobroField;
            }
            set {
                this.iDCobroField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionProvisionFondoSuplidoType {
        
        private IDFondoSuplidoType iDFondoSuplidoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDFondoSuplidoType IDFondoSuplido {
            get {
                return this.iDFondoSuplidoField;
            }
            set {
                this.iDFondoSuplidoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionAgrupacionAltaType {
        
        private IDAgrupacionType iDAgrupacionAltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDAgrupacionType IDAgrupacionAlta {
            get {
                return this.iDAgrupacionAltaField;
            }
            set {
                this.iDAgrupacionAltaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionImportePercibidoMetalicoPFType {
        
        private IDImportePercibidoMetalicoPFType iDImportePercibidoMetalicoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDImportePercibidoMetalicoPFType IDImportePercibidoMetalico {
            get {
                return this.iDImportePercibidoMetalicoField;
            }
            set {
                this.iDImportePercibidoMetalicoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionArrendamientoLocalNegocioType {
        
        private IDArrendamientoLocalNegocioType iDArrendamientoLocalNegocioField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDArrendamientoLocalNegocioType IDArrendamientoLocalNegocio {
            get {
                return this.iDArrendamientoLocalNegocioField;
            }
            set {
                this.iDArrendamientoLocalNegocioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionTransferenciaPericialOtroType {
        
        private IDTransferenciaPericialOtroType iDTransferenciaPericialOtroField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDTransferenciaPericialOtroType IDTransferenciaPericialOtro {
            get {
                return this.iDTransferenciaPericialOtroField;
            }
            set {
                this.iDTransferenciaPericialOtroField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionVentaEnConsignaType {
        
        private IDVentaEnConsignaType iDVentaEnConsignaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDVentaEnConsignaType IDVentaEnConsigna {
            get {
                return this.iDVentaEnConsignaField;
            }
            set {
                this.iDVentaEnConsignaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionCriterioCajaPagoPFType {
        
        private IDCriterioCajaPagoPFType iDPagoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDCriterioCajaPagoPFType IDPago {
            get {
                return this.iDPagoField;
            }
            set {
                this.iDPagoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionIngresoSinFacturaType {
        
        private IDIngresoSinFacturaType iDIngresoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDIngresoSinFacturaType IDIngreso {
            get {
                return this.iDIngresoField;
            }
            set {
                this.iDIngresoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionAgrupacionBajaType {
        
        private IDAgrupacionType iDAgrupacionBajaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDAgrupacionType IDAgrupacionBaja {
            get {
                return this.iDAgrupacionBajaField;
            }
            set {
                this.iDAgrupacionBajaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class AnulacionTransmisionInmuebleType {
        
        private IDTransmisionInmuebleType iDTransmisionInmuebleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDTransmisionInmuebleType IDTransmisionInmueble {
            get {
                return this.iDTransmisionInmuebleField;
            }
            set {
                this.iDTransmisionInmuebleField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum Modelo140Enum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("140")]
        Item140,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum SubcapituloModelo140Enum {
        
        /// <remarks/>
        Cap1tem3,
        
        /// <remarks/>
        CRITERIO_CAJA_COBROS_PAGOS_COBROS,
        
        /// <remarks/>
        Sc20,
        
        /// <remarks/>
        Sc30,
        
        /// <remarks/>
        Sc40,
        
        /// <remarks/>
        RecibidasConFactura,
        
        /// <remarks/>
        ARRENDAMIENTO_LOCALES_NEGOCIO,
        
        /// <remarks/>
        IngresosSinFactura,
        
        /// <remarks/>
        BienesConRegistro,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        
        /// <remarks/>
        GastosSinFactura,
        
        /// <remarks/>
        NROperacionesSuperiores6000Euros,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum OperacionEnum {
        
        /// <remarks/>
        Venta,
        
        /// <remarks/>
        Correccion,
        
        /// <remarks/>
        Borrar,
        
        /// <remarks/>
        Compra,
        
        /// <remarks/>
        CorreccionCompra,
        
        /// <remarks/>
        BorrarCompra,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum IDVersionEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1.0")]
        Item10,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class NIFPersonaType {
        
        private string nIFField;
        
        private string apellidosNombreRazonSocialField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NIF {
            get {
                return this.nIFField;
            }
            set {
                this.nIFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ApellidosNombreRazonSocial {
            get {
                return this.apellidosNombreRazonSocialField;
            }
            set {
                this.apellidosNombreRazonSocialField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDGastoSinFacturaType {
        
        private string fechaOperacionField;
        
        private string epigrafeField;
        
        private ConceptoEnum conceptoField;
        
        private int lineaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConceptoEnum Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Linea {
            get {
                return this.lineaField;
            }
            set {
                this.lineaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDFacturaType {
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerieFactura {
            get {
                return this.serieFacturaField;
            }
            set {
                this.serieFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFactura {
            get {
                return this.numFacturaField;
            }
            set {
                this.numFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDBienInversionModelo140Type {
        
        private string referenciaBienField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenciaBien {
            get {
                return this.referenciaBienField;
            }
            set {
                this.referenciaBienField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDFacturaConEmisorType {
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        private DocumentoType emisorFacturaRecibidaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerieFactura {
            get {
                return this.serieFacturaField;
            }
            set {
                this.serieFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFactura {
            get {
                return this.numFacturaField;
            }
            set {
                this.numFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoType EmisorFacturaRecibida {
            get {
                return this.emisorFacturaRecibidaField;
            }
            set {
                this.emisorFacturaRecibidaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDVariacionExistenciasType {
        
        private string epigrafeField;
        
        private MetodoEstimacionEnum metodoEstimacionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MetodoEstimacionEnum MetodoEstimacion {
            get {
                return this.metodoEstimacionField;
            }
            set {
                this.metodoEstimacionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDCriterioCajaCobroPFType {
        
        private string epigrafeField;
        
        private OperacionOriginalCobroType operacionOriginalField;
        
        private string fechaCobroField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OperacionOriginalCobroType OperacionOriginal {
            get {
                return this.operacionOriginalField;
            }
            set {
                this.operacionOriginalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaCobro {
            get {
                return this.fechaCobroField;
            }
            set {
                this.fechaCobroField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDFondoSuplidoType {
        
        private TipoOperacionProvisionSuplidoEnum tipoOperacionField;
        
        private string fechaOperacionField;
        
        private DocumentoType declaradoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoOperacionProvisionSuplidoEnum TipoOperacion {
            get {
                return this.tipoOperacionField;
            }
            set {
                this.tipoOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoType Declarado {
            get {
                return this.declaradoField;
            }
            set {
                this.declaradoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDAgrupacionType {
        
        private string referenciaAgrupacionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenciaAgrupacion {
            get {
                return this.referenciaAgrupacionField;
            }
            set {
                this.referenciaAgrupacionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDImportePercibidoMetalicoPFType {
        
        private DocumentoType declaradoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoType Declarado {
            get {
                return this.declaradoField;
            }
            set {
                this.declaradoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDArrendamientoLocalNegocioType {
        
        private DocumentoType declaradoField;
        
        private DatosInmuebleType datosInmuebleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoType Declarado {
            get {
                return this.declaradoField;
            }
            set {
                this.declaradoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DatosInmuebleType DatosInmueble {
            get {
                return this.datosInmuebleField;
            }
            set {
                this.datosInmuebleField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDTransferenciaPericialOtroType {
        
        private NIFNIFIVAType emisorFacturaField;
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        private string fechaOperacionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NIFNIFIVAType EmisorFactura {
            get {
                return this.emisorFacturaField;
            }
            set {
                this.emisorFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerieFactura {
            get {
                return this.serieFacturaField;
            }
            set {
                this.serieFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFactura {
            get {
                return this.numFacturaField;
            }
            set {
                this.numFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDVentaEnConsignaType {
        
        private IDRegistroDeclaradoType idRegistroDeclaradoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDRegistroDeclaradoType IdRegistroDeclarado {
            get {
                return this.idRegistroDeclaradoField;
            }
            set {
                this.idRegistroDeclaradoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDCriterioCajaPagoPFType {
        
        private string epigrafeField;
        
        private IDOperacionOriginalPagoType operacionOriginalField;
        
        private string fechaPagoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IDOperacionOriginalPagoType OperacionOriginal {
            get {
                return this.operacionOriginalField;
            }
            set {
                this.operacionOriginalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaPago {
            get {
                return this.fechaPagoField;
            }
            set {
                this.fechaPagoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDIngresoSinFacturaType {
        
        private TipoIngresoEnum tipoIngresoField;
        
        private string fechaOperacionField;
        
        private string epigrafeField;
        
        private int lineaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoIngresoEnum TipoIngreso {
            get {
                return this.tipoIngresoField;
            }
            set {
                this.tipoIngresoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Epigrafe {
            get {
                return this.epigrafeField;
            }
            set {
                this.epigrafeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Linea {
            get {
                return this.lineaField;
            }
            set {
                this.lineaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDTransmisionInmuebleType {
        
        private DocumentoType declaradoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoType Declarado {
            get {
                return this.declaradoField;
            }
            set {
                this.declaradoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DocumentoType {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(IDOtroType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum MetodoEstimacionEnum {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class OperacionOriginalCobroType {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ConFactura", typeof(IDFacturaType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("SinFactura", typeof(CobroSinFacturaType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum TipoOperacionProvisionSuplidoEnum {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class DatosInmuebleType {
        
        private string itemField;
        
        private SituacionInmuebleEnum situacionInmuebleField;
        
        private ItemChoiceType itemElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DireccionInmueble", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ReferenciaCatastral", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SituacionInmuebleEnum SituacionInmueble {
            get {
                return this.situacionInmuebleField;
            }
            set {
                this.situacionInmuebleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class NIFNIFIVAType {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NIF", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("IDOtro", typeof(NIFIVAType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDRegistroDeclaradoType {
        
        private int ejercicioField;
        
        private PeriodoEnum periodoField;
        
        private string idRegistroField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Ejercicio {
            get {
                return this.ejercicioField;
            }
            set {
                this.ejercicioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PeriodoEnum Periodo {
            get {
                return this.periodoField;
            }
            set {
                this.periodoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IdRegistro {
            get {
                return this.idRegistroField;
            }
            set {
                this.idRegistroField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDOperacionOriginalPagoType {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ConFactura", typeof(IDPagoConFacturaType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("SinFactura", typeof(PagoSinFacturaType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum TipoIngresoEnum {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDOtroType {
        
        private CountryType codigoPaisField;
        
        private bool codigoPaisSpecifiedField;
        
        private TipoDocumentoIdentificativoEnum iDTypeField;
        
        private string iDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryType CodigoPais {
            get {
                return this.codigoPaisField;
            }
            set {
                this.codigoPaisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoPaisSpecified {
            get {
                return this.codigoPaisSpecifiedField;
            }
            set {
                this.codigoPaisSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoDocumentoIdentificativoEnum IDType {
            get {
                return this.iDTypeField;
            }
            set {
                this.iDTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class CobroSinFacturaType {
        
        private TipoIngresoEnum tipoIngresoField;
        
        private string fechaOperacionField;
        
        private int lineaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TipoIngresoEnum TipoIngreso {
            get {
                return this.tipoIngresoField;
            }
            set {
                this.tipoIngresoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Linea {
            get {
                return this.lineaField;
            }
            set {
                this.lineaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum SituacionInmuebleEnum {
        
        /// <remarks/>
        OtroCualquierTitulo,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum ItemChoiceType {
        
        /// <remarks/>
        ReferenciaCatastral,
        
        /// <remarks/>
        DireccionInmueble,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class NIFIVAType {
        
        private CountryMiembroType codigoPaisField;
        
        private bool codigoPaisSpecifiedField;
        
        private NIF_IVAEnum iDTypeField;
        
        private string iDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CountryMiembroType CodigoPais {
            get {
                return this.codigoPaisField;
            }
            set {
                this.codigoPaisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CodigoPaisSpecified {
            get {
                return this.codigoPaisSpecifiedField;
            }
            set {
                this.codigoPaisSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NIF_IVAEnum IDType {
            get {
                return this.iDTypeField;
            }
            set {
                this.iDTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum PeriodoEnum {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class IDPagoConFacturaType {
        
        private string serieFacturaField;
        
        private string numFacturaField;
        
        private string fechaExpedicionFacturaField;
        
        private DocumentoType emisorFacturaRecibidaField;
        
        private ConceptoEnum conceptoField;
        
        private bool conceptoSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SerieFactura {
            get {
                return this.serieFacturaField;
            }
            set {
                this.serieFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NumFactura {
            get {
                return this.numFacturaField;
            }
            set {
                this.numFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaExpedicionFactura {
            get {
                return this.fechaExpedicionFacturaField;
            }
            set {
                this.fechaExpedicionFacturaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DocumentoType EmisorFacturaRecibida {
            get {
                return this.emisorFacturaRecibidaField;
            }
            set {
                this.emisorFacturaRecibidaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConceptoEnum Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConceptoSpecified {
            get {
                return this.conceptoSpecifiedField;
            }
            set {
                this.conceptoSpecifiedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_TiposComplejos.xsd")]
    public partial class PagoSinFacturaType {
        
        private string fechaOperacionField;
        
        private ConceptoEnum conceptoField;
        
        private int lineaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FechaOperacion {
            get {
                return this.fechaOperacionField;
            }
            set {
                this.fechaOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConceptoEnum Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Linea {
            get {
                return this.lineaField;
            }
            set {
                this.lineaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum CountryType {
        
        /// <remarks/>
        ES,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum TipoDocumentoIdentificativoEnum {
        
        /// <remarks/>
        NIF,
        
        /// <remarks/>
        NIFa16,
        
        /// <remarks/>
        Pasaporte,
        
        /// <remarks/>
        DocumentoOficialPais,
        
        /// <remarks/>
        DocumentoCertificadoPaisResidencia,
        
        /// <remarks/>
        NifConPrefijoPais,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum CountryMiembroType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/batuz_Enumerados.xsd")]
    public enum NIF_IVAEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02_NIFIVAOtro")]
        Item02_NIFIVAOtro,
        
        /// <remarks/>
        NIF,
    }
}
