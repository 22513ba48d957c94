// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Properties/Settings.Designer.cs, with this web reference's namespaces.
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Properties
{
    // The settings of this assembly: the address of each web reference's service.
    // (The Canarias tax agency's live addresses, as 108 names them for Canarias.)
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactFEV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_factemitidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_factemitidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactFRV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_factrecibidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_factrecibidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactCOBV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_cobrosemitidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_cobrosemitidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactPAGV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_pagosrecibidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_pagosrecibidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactCMV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_optrascendtribu_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_optrascendtribu_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactBIV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_bienesinversion_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_bienesinversion_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactINMV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_inmueblesadicionales_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Canarias_es_agenciatributaria_www_inmueblesadicionales_siiService"]));
            }
        }
    }
}
