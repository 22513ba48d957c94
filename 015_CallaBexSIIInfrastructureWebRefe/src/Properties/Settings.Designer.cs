namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/fe/SiiFactFEV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_factemitidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_factemitidas_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/fr/SiiFactFRV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_factrecibidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_factrecibidas_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/bi/SiiFactBIV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_bienesinversion_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_bienesinversion_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/oi/SiiFactOIV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_opintracomunitarias_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_opintracomunitarias_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/fe/SiiFactCOBV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_cobrosemitidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_cobrosemitidas_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/pm/SiiFactCMV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_optrascendtribu_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_optrascendtribu_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://pruebas_sii.araba.eus/SSII-FACT/ws/fr/SiiFactPAGV1SOAP")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_pagosrecibidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Araba_eus_araba_sii_pagosrecibidas_siiService"]));
            }
        }
    }
}
