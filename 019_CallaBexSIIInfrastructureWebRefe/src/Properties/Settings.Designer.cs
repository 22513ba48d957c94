#region Resto de espacios de nombres

using System.CodeDom.Compiler;
using System.Configuration;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.VNif.Properties
{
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

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www1.agenciatributaria.gob.es/wlpl/BURT-JDIT/ws/VNifV2SOAP")]
        public string CallaBex_SII_Infrastructure_WebReferences_VNif_es_gob_agenciatributaria_www_vnifv2_VNifV2Service {
            get {
                return ((string)(this["CallaBex_SII_Infrastructure_WebReferences_VNif_es_gob_agenciatributaria_www_vnifv2_VNifV2Service"]));
            }
        }
    }
}
