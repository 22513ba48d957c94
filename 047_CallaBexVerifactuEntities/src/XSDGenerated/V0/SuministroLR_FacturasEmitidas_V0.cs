namespace CallaBex.Verifactu.Entities.XSDGenerated.V0 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class DetalleType {
        
        private IdOperacionesTrascendenciaTributariaType claveRegimenField;
        
        private CalificacionOperacionType calificacionOperacionField;
        
        private bool calificacionOperacionFieldSpecified;
        
        private OperacionExentaType operacionExentaField;
        
        private bool operacionExentaFieldSpecified;
        
        private string tipoImpositivoField;
        
        private string baseImponibleOimporteNoSujetoField;
        
        private string baseImponibleACosteField;
        
        private string cuotaRepercutidaField;
        
        private string tipoRecargoEquivalenciaField;
        
        private string cuotaRecargoEquivalenciaField;
        
        /// <remarks/>
        public IdOperacionesTrascendenciaTributariaType ClaveRegimen {
            get {
                return this.claveRegimenField;
            }
            set {
                this.claveRegimenField = value;
            }
        }
        
        /// <remarks/>
        public CalificacionOperacionType CalificacionOperacion {
            get {
                return this.calificacionOperacionField;
            }
            set {
                this.calificacionOperacionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CalificacionOperacionSpecified {
            get {
                return this.calificacionOperacionFieldSpecified;
            }
            set {
                this.calificacionOperacionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public OperacionExentaType OperacionExenta {
            get {
                return this.operacionExentaField;
            }
            set {
                this.operacionExentaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperacionExentaSpecified {
            get {
                return this.operacionExentaFieldSpecified;
            }
            set {
                this.operacionExentaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string TipoImpositivo {
            get {
                return this.tipoImpositivoField;
            }
            set {
                this.tipoImpositivoField = value;
            }
        }
        
        /// <remarks/>
        public string BaseImponibleOimporteNoSujeto {
            get {
                return this.baseImponibleOimporteNoSujetoField;
            }
            set {
                this.baseImponibleOimporteNoSujetoField = value;
            }
        }
        
        /// <remarks/>
        public string BaseImponibleACoste {
            get {
                return this.baseImponibleACosteField;
            }
            set {
                this.baseImponibleACosteField = value;
            }
        }
        
        /// <remarks/>
        public string CuotaRepercutida {
            get {
                return this.cuotaRepercutidaField;
            }
            set {
                this.cuotaRepercutidaField = value;
            }
        }
        
        /// <remarks/>
        public string TipoRecargoEquivalencia {
            get {
                return this.tipoRecargoEquivalenciaField;
            }
            set {
                this.tipoRecargoEquivalenciaField = value;
            }
        }
        
        /// <remarks/>
        public string CuotaRecargoEquivalencia {
            get {
                return this.cuotaRecargoEquivalenciaField;
            }
            set {
                this.cuotaRecargoEquivalenciaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicacione" +
        "s/es/aeat/tike/cont/ws/SuministroInformacion.xsd")]
    public partial class PersonaFisicaJuridicaType {
		
		private string nombreRazonField;
        
        private object itemField;
        
        private string nIFRepresentanteField;
        
        /// <remarks/>
        public string NombreRazon {
            get {
                return this.nombreRazonField;
            }
            set {
                this.nombreRazonField = value;
            }
        }

        /// <remarks/>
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
        
        /// <remarks/>
        public string NIFRepresentante {
            get {
                return this.nIFRepresentanteField;
            }
            set {
                this.nIFRepresentanteField = value;
            }
        }
    }
}
