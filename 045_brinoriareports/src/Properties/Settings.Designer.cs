// Written from its callers (ReportPath, TemplateReportPath): the application settings of the
// report library, the report folders under the server path, in the form of the settings classes
// of the other parts (027's Properties/Settings.Designer.cs).
namespace brinoria.reports.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"reports\brinoria.reports\base")]
        public string DirectorioReportsMaster {
            get {
                return ((string)(this["DirectorioReportsMaster"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"reports\brinoria.reports\personalizados")]
        public string DirectorioReportsPersonalizado {
            get {
                return ((string)(this["DirectorioReportsPersonalizado"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"reports\brinoria.reports\templates")]
        public string DirectorioTemplateReportsMaster {
            get {
                return ((string)(this["DirectorioTemplateReportsMaster"]));
            }
        }
    }
}
