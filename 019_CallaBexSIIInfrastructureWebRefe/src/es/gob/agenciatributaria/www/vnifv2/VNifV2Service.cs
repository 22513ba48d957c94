#region Resto de espacios de nombres

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.VNif.Properties;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.VNif.es.gob.agenciatributaria.www.vnifv2 {
    // The SOAP client of the tax agency's bulk tax ID check (VNifV2), with the request and reply
    // entries it carries; the address comes from the settings unless the repository sets one.

    [GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="VNifV2SoapBinding", Namespace="http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/VNifV2.wsdl")]
    public partial class VNifV2Service : SoapHttpClientProtocol {
        
        public VNifV2Service() {
            this.Url = Settings.Default.CallaBex_SII_Infrastructure_WebReferences_VNif_es_gob_agenciatributaria_www_vnifv2_VNifV2Service;
        }
        
        [SoapDocumentMethodAttribute("", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlArrayAttribute("VNifV2Sal", Namespace="http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/VNifV2Sal.xsd")]
        [return: XmlArrayItemAttribute("Contribuyente", IsNullable=false)]
        public VNifV2SalContribuyente[] VNifV2([XmlArrayAttribute(Namespace="http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/VNifV2Ent.xsd")] [XmlArrayItemAttribute("Contribuyente", IsNullable=false)] VNifV2EntContribuyente[] VNifV2Ent) {
            object[] results = this.Invoke("VNifV2", new object[] {
                        VNifV2Ent});
            return ((VNifV2SalContribuyente[])(results[0]));
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.6.1087.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/VNifV2Ent.xsd")]
    public partial class VNifV2EntContribuyente {
        
        private string nifField;
        
        private string nombreField;
        
        public string Nif {
            get {
                return this.nifField;
            }
            set {
                this.nifField = value;
            }
        }
        
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.6.1087.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/burt/jdit/ws/VNifV2Sal.xsd")]
    public partial class VNifV2SalContribuyente {
        
        private string nifField;
        
        private string nombreField;
        
        private string resultadoField;
        
        public string Nif {
            get {
                return this.nifField;
            }
            set {
                this.nifField = value;
            }
        }
        
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
    }
}
