namespace CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Properties {
    
    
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
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/fe/SiiFactFEV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_factemitidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_factemitidas_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/fr/SiiFactFRV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_factrecibidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_factrecibidas_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/bi/SiiFactBIV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_bienesinversion_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_bienesinversion_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/oi/SiiFactOIV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_opintracomunitarias_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_opintracomunitarias_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/fe/SiiFactCOBV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_cobrosemitidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_cobrosemitidas_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/pm/SiiFactCMV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_optrascendtribu_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_optrascendtribu_siiService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://apps.bizkaia.eus/SSII-FACT/ws/fr/SiiFactPAGV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_pagosrecibidas_siiService {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_Bizkaia_eus_bizkaia_www_pagosrecibidas_siiService"]));
            }
        }
    }
}
