using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Properties
{
    // The settings of this assembly: the address of each web reference's service.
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
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactFEV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_factemitidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_factemitidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fr/SiiFactFRV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_factrecibidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_factrecibidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactCOBV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_cobrosemitidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_cobrosemitidas_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/oi/SiiFactOIV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_opintracomunitarias_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_opintracomunitarias_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/pm/SiiFactCMV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_optrascendtribu_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_optrascendtribu_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/bi/SiiFactBIV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_bienesinversion_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_bienesinversion_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactINMV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_inmueblesadicionales_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_inmueblesadicionales_siiService"]));
            }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fr/SiiFactPAGV1SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_pagosrecibidas_siiService
        {
            get
            {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_V_1_1_Gipuzkoa_eus_gipuzkoa_egoitza_pagosrecibidas_siiService"]));
            }
        }
    }
}
