#pragma warning disable 1591

namespace CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplica" +
        "ciones/es/aeat/tike/cont/ws/EventosSIF.xsd")]
    public partial class PersonaFisicaJuridicaType {
        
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
